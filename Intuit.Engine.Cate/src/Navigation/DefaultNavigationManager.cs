using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.View;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation
{
	/// <summary>
	/// The flow a session started. The navigation stack holds the running flows with, above each,
	/// its current node; a sub-flow node stays on the stack below the sub-flow it started. The
	/// position a next action or a topic jump leaves is recorded in the history (as the path of the
	/// stack's keys), which BACK walks back through.
	/// </summary>
	public class DefaultNavigationManager : NavigationManager
	{
		private InternalUserSession userSession;
		private FlowDefinition rootFlow;
		private SpcfStack<NavigationPointer> pointerStack = SpcfFactory.Instance.CreateStack<NavigationPointer>();
		private SpcfStack<NavigationHistoryEntry> history = SpcfFactory.Instance.CreateStack<NavigationHistoryEntry>();
		private CateContext nextContext;
		private CateView currentView;

		public DefaultNavigationManager(InternalUserSession session, string flowId)
		{
			userSession = session;
			rootFlow = session.FlowLoader.FindFlowById(flowId);
		}

		#region Properties

		public virtual CateContext NextContext
		{
			get
			{
				return nextContext;
			}

			set
			{
				nextContext = value;
			}
		}

		/// <summary> The topics of the started flow, rebuilt on every read.</summary>
		public virtual CateTopic[] Topics
		{
			get
			{
				TopicFlowNodeVisitor visitor = new TopicFlowNodeVisitor(null, userSession);
				rootFlow.Accept(visitor);
				SpcfList<CateTopic> topics = visitor.ChildTopicInstances;
				return topics.ToArray<CateTopic>(new CateTopic[topics.Size]);
			}
		}

		#endregion

		/// <summary>
		/// With no control: the first view of the flow (again, once the flow has ended), or the
		/// current view again while it runs. With a control: what its action asks for.
		/// </summary>
		public virtual CateView ResolveView(CateControl control)
		{
			if (control == null || control.Action == null)
			{
				if (pointerStack.IsEmpty())
				{
					StartSubFlow(rootFlow);
					return ShowNext();
				}
				return Refresh();
			}

			switch (control.Action.Type)
			{
				case CateActionType.GET_NEXT_VIEW:
					RecordHistory(control);
					return ShowNext();
				case CateActionType.BACK:
					return Back();
				case CateActionType.CALLBACK:
					control.InvokeCallback();
					return Refresh();
				case CateActionType.DELETE:
					ControlInstance controlInstance = control as ControlInstance;
					if (currentView != null && controlInstance != null && controlInstance.CateRow != null)
					{
						currentView.DeleteDynamicRow(controlInstance.CateRow);
					}
					return Refresh();
				default:
					return Refresh();
			}
		}

		/// <summary>
		/// Goes to the topic's node, with the topic's context as the node's context, through the
		/// sub-flow nodes of the topic's parents.
		/// </summary>
		public virtual CateView NavigateToTopic(CateTopic topic)
		{
			SpcfList<FlowNode> path = SpcfFactory.Instance.CreateArrayList<FlowNode>();
			for (CateTopic t = topic; t != null; t = t.Parent)
			{
				FlowNode node = ((DefaultTopicDefinition) ((AbstractTopicInstance) t).TopicDefinition).FlowNode;
				if (path.Size == 0 || path.GetItem(0) != node)
				{
					path.Add(0, node);
				}
			}

			RecordHistory(null);
			ExitAll();
			foreach (FlowNode node in path)
			{
				Push(node.ParentFlow);
				if (node == path.GetItem(path.Size - 1))
				{
					nextContext = topic.Context;
				}
				Push(node);
			}
			CateView view = pointerStack.Peek().Execute(this, userSession);
			return view != null ? Shown(view) : ShowNext();
		}

		public virtual void StartSubFlow(string flowId)
		{
			StartSubFlow(userSession.FlowLoader.FindFlowById(flowId));
		}

		public virtual void StartSubFlow(FlowDefinition flow)
		{
			Push(flow);
		}

		/// <summary>
		/// Leaves the current node for the next one until a node gives a view. A node with no next
		/// node ends its flow, and the sub-flow node that started the flow moves on in turn. Null
		/// once the started flow has ended.
		/// </summary>
		private CateView ShowNext()
		{
			while (!pointerStack.IsEmpty())
			{
				NavigationPointer top = pointerStack.Peek();
				NavigationPointer next = top.ResolveNext(userSession);
				if (!(top is FlowDefinition))
				{
					Pop();
					if (next == null)
					{
						Pop();
						continue;
					}
				}
				else if (next == null)
				{
					Pop();
					continue;
				}
				Push(next);
				CateView view = next.Execute(this, userSession);
				if (view != null)
				{
					return Shown(view);
				}
			}
			currentView = null;
			return null;
		}

		private CateView Refresh()
		{
			if (pointerStack.IsEmpty())
			{
				return null;
			}
			return Shown(pointerStack.Peek().Execute(this, userSession));
		}

		/// <summary> Back to the position of the last recorded view; the current view again when
		/// there is none.
		/// </summary>
		private CateView Back()
		{
			if (history.IsEmpty())
			{
				return Refresh();
			}
			NavigationHistoryEntry entry = history.Pop();
			ExitAll();
			foreach (string key in entry.HistoryPath.Split(PathConstants.PATH_ELEMENT_SEPARATOR[0]))
			{
				int separator = key.IndexOf(PathConstants.FLOW_NODE_SEPARATOR);
				if (separator < 0)
				{
					Push(userSession.FlowLoader.FindFlowById(key));
				}
				else
				{
					Push(userSession.FlowLoader.FindFlowById(key.Substring(0, separator)).GetNode(key.Substring(separator + 1)));
				}
			}
			return Refresh();
		}

		private void RecordHistory(CateControl control)
		{
			if (pointerStack.IsEmpty() || pointerStack.Peek().NoHistory)
			{
				return;
			}
			SpcfStringBuilder path = SpcfStringBuilder.CreateInstance();
			NavigationPointer[] pointers = StackBottomUp();
			for (int i = 0; i < pointers.Length; i++)
			{
				if (i > 0)
				{
					path.Append(PathConstants.PATH_ELEMENT_SEPARATOR);
				}
				path.Append(pointers[i].Key);
			}
			NavigationHistoryEntry entry = new NavigationHistoryEntry(path.ToString(), control != null ? control.Id : null);
			entry.ViewId = currentView != null ? currentView.Id : null;
			history.Push(entry);
		}

		private NavigationPointer[] StackBottomUp()
		{
			SpcfStack<NavigationPointer> copy = pointerStack.Clone();
			NavigationPointer[] pointers = new NavigationPointer[copy.Size];
			for (int i = pointers.Length - 1; i >= 0; i--)
			{
				pointers[i] = copy.Pop();
			}
			return pointers;
		}

		private CateView Shown(CateView view)
		{
			currentView = view;
			return view;
		}

		private void Push(NavigationPointer pointer)
		{
			pointerStack.Push(pointer);
			pointer.Enter(this, userSession);
		}

		private void Pop()
		{
			pointerStack.Pop().Exit(this, userSession);
		}

		private void ExitAll()
		{
			while (!pointerStack.IsEmpty())
			{
				Pop();
			}
		}
	}
}
