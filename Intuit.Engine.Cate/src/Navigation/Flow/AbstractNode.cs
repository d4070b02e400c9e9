using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.Util;
using Intuit.Engine.Cate.View;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Common base of the flow nodes. Node classes are created by reflection from the
	/// flow's node type, so each needs a parameterless constructor.
	/// </summary>
	public abstract class AbstractNode : AbstractFlowElement, FlowNode
	{
		private const string ATTR_NO_HISTORY = "NoHistory";

		private string contextPath;
		private TopicDefinition topicDefinition;
		private SpcfList<FlowTransition> transitionList = SpcfFactory.Instance.CreateArrayList<FlowTransition>();
		private FlowDefinition parentFlow;

		#region Properties

		public virtual string ContextPath
		{
			get
			{
				return contextPath;
			}

			set
			{
				contextPath = value;
			}
		}

		public virtual TopicDefinition TopicDefinition
		{
			get
			{
				return topicDefinition;
			}

			set
			{
				topicDefinition = value;
			}
		}

		public virtual SpcfList<FlowTransition> TransitionList
		{
			get
			{
				return transitionList;
			}

			set
			{
				transitionList = value;
			}
		}

		public virtual FlowDefinition ParentFlow
		{
			get
			{
				return parentFlow;
			}

			set
			{
				parentFlow = value;
			}
		}

		/// <summary> flowId:nodeId, which also names the node's topic.</summary>
		public virtual string Key
		{
			get
			{
				return (parentFlow != null ? parentFlow.Id : "") + PathConstants.FLOW_NODE_SEPARATOR + Id;
			}
		}

		public virtual bool NoHistory
		{
			get
			{
				return "true".Equals(GetAttribute(ATTR_NO_HISTORY), System.StringComparison.OrdinalIgnoreCase);
			}
		}

		#endregion

		public abstract CateView Execute(NavigationManager navigationManager, InternalUserSession userSession);

		public abstract void Accept(FlowNodeVisitor visitor);

		/// <summary> Pushes the node's context when it has a context path (the flow's next context,
		/// else the first existing one, else a new one) and marks the node's topic visited.
		/// </summary>
		public virtual void Enter(NavigationManager navigationManager, InternalUserSession userSession)
		{
			if (contextPath != null && contextPath.Length > 0)
			{
				CateContext context = navigationManager.NextContext;
				navigationManager.NextContext = null;
				if (context == null)
				{
					CateContext[] contexts = userSession.ListContexts(contextPath);
					context = contexts.Length > 0 ? contexts[0] : userSession.CreateContext(contextPath);
				}
				userSession.ContextRegistry.PushContext(new DataAddress(contextPath).Schema, context);
			}
			if (topicDefinition != null)
			{
				userSession.TopicStatusManager.SetVisited(Key, true);
			}
		}

		public virtual void Exit(NavigationManager navigationManager, InternalUserSession userSession)
		{
			if (contextPath != null && contextPath.Length > 0)
			{
				userSession.ContextRegistry.PopContext(new DataAddress(contextPath).Schema);
			}
		}

		/// <summary> The first transition, in index order, without a condition or whose condition
		/// holds gives the next node; null when none does.
		/// </summary>
		public virtual NavigationPointer ResolveNext(InternalUserSession userSession)
		{
			foreach (FlowTransition transition in transitionList)
			{
				string condition = transition.Condition;
				if (condition == null || condition.Trim().Length == 0 || userSession.ExprMgr.EvalBooleanExpression(condition))
				{
					return parentFlow.GetNode(transition.ToId);
				}
			}
			return null;
		}

		public virtual bool IsSame(NavigationPointer pointer)
		{
			return pointer != null && Key.Equals(pointer.Key);
		}
	}
}
