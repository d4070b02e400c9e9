using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Engine.Cate.View;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> A flow read from a .flow file: its start nodes and its other nodes, in document
	/// order. On the navigation stack it stands for the flow as a whole; its next position is its
	/// first start node.
	/// </summary>
	public class DefaultFlowDefinition : AbstractFlowElement, FlowDefinition
	{
		private SpcfList<FlowNode> rootNodes = SpcfFactory.Instance.CreateArrayList<FlowNode>();
		private SpcfList<FlowNode> nodes = SpcfFactory.Instance.CreateArrayList<FlowNode>();

		#region Properties

		public virtual FlowNode RootNode
		{
			get
			{
				return rootNodes.Size > 0 ? rootNodes.GetItem(0) : null;
			}
		}

		/// <summary> Start nodes and other nodes, in the order they were added.</summary>
		public virtual SpcfCollection<FlowNode> Nodes
		{
			get
			{
				return nodes;
			}
		}

		public virtual string Key
		{
			get
			{
				return Id;
			}
		}

		public virtual bool NoHistory
		{
			get
			{
				return false;
			}
		}

		#endregion

		public virtual void AddRootNode(FlowNode node)
		{
			rootNodes.Add(node);
			nodes.Add(node);
		}

		public virtual void AddNode(FlowNode node)
		{
			nodes.Add(node);
		}

		/// <summary> Null when no node of the flow has the id.</summary>
		public virtual FlowNode GetNode(string nodeId)
		{
			foreach (FlowNode node in nodes)
			{
				if (node.Id != null && node.Id.Equals(nodeId))
				{
					return node;
				}
			}
			return null;
		}

		public virtual void Accept(FlowNodeVisitor visitor)
		{
			foreach (FlowNode node in nodes)
			{
				node.Accept(visitor);
			}
		}

		public virtual void Enter(NavigationManager navigationManager, InternalUserSession userSession)
		{
		}

		public virtual CateView Execute(NavigationManager navigationManager, InternalUserSession userSession)
		{
			return null;
		}

		public virtual void Exit(NavigationManager navigationManager, InternalUserSession userSession)
		{
		}

		public virtual NavigationPointer ResolveNext(InternalUserSession userSession)
		{
			return RootNode;
		}

		public virtual bool IsSame(NavigationPointer pointer)
		{
			return pointer != null && Key != null && Key.Equals(pointer.Key);
		}
	}
}
