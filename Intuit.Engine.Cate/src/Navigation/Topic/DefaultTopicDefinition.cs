/*
 * Topic definition holding short and long name expressions, a prototype flag and its owning flow
 * node. FlowSaxHandler fills it from a Topic element and links it to its node in both directions.
 */
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.Navigation.Topic
{
	/// <summary> Basic topic definition defers to the backing flow node
	/// </summary>
	public class DefaultTopicDefinition:TopicDefinition
	{
		public virtual CateNode ShortNameExpression
		{
			get
			{
				return shortNameExpression;
			}
			
			set
			{
				shortNameExpression = value;
			}
			
		}
		public virtual CateNode LongNameExpression
		{
			get
			{
				return longNameExpression;
			}
			
			set
			{
				longNameExpression = value;
			}
			
		}
		/// <summary>
		/// This property is write-only; the value is read back through IsPrototype().
		/// </summary>
		public virtual bool Prototype
		{
			set
			{
				prototype = value;
			}
		}
		public virtual FlowNode FlowNode
		{
			get
			{
				return flowNode;
			}
			
			set
			{
				flowNode = value;
			}
			
		}
		/// <summary>
		/// The path is taken from the linked flow node and is null until FlowNode is set.
		/// </summary>
		public virtual string ContextPath
		{
			get
			{
				return flowNode != null?flowNode.ContextPath:null;
			}
		}

		private CateNode shortNameExpression;
		private CateNode longNameExpression;
		private FlowNode flowNode;
		private bool prototype;

		public DefaultTopicDefinition(): base() {}

		public virtual bool IsPrototype()
        {
            return prototype;
        }
    }
}
