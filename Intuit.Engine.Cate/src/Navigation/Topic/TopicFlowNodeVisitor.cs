namespace Intuit.Engine.Cate.Navigation.Topic
{
    using Intuit.Engine.Cate.Catepublic;
    using Intuit.Engine.Cate.Navigation.Flow;
    using Intuit.Jalrato.Foundations.Portability;
    using Intuit.Jalrato.Foundations.Portability.Collections;

    /// <summary>
    /// Collects one topic instance for each node of a flow that carries a topic: a prototype
    /// topic for a prototype definition, otherwise a static topic whose children come from the
    /// node's sub-flow.
    /// </summary>
    public class TopicFlowNodeVisitor : FlowNodeVisitor
    {
        private CateTopic parentTopic;
        private InternalUserSession userSession;
        private SpcfList<CateTopic> childTopicInstances = SpcfFactory.Instance.CreateArrayList<CateTopic>();

        public TopicFlowNodeVisitor(CateTopic parent, InternalUserSession session)
        {
            parentTopic = parent;
            userSession = session;
        }

        public virtual SpcfList<CateTopic> ChildTopicInstances
        {
            get
            {
                return childTopicInstances;
            }
        }

        public virtual void Visit(StartNode node)
        {
            AddTopic(node, null);
        }

        public virtual void Visit(ViewNode node)
        {
            AddTopic(node, null);
        }

        public virtual void Visit(SubFlowNode node)
        {
            AddTopic(node, node.TopicDefinition != null ? userSession.FlowLoader.FindFlowById(node.FlowId) : null);
        }

        public virtual void Visit(ExpressionNode node)
        {
            AddTopic(node, null);
        }

        public virtual void Visit(CallbackNode node)
        {
            AddTopic(node, null);
        }

        public virtual void Visit(EmptyNode node)
        {
            AddTopic(node, null);
        }

        public virtual void Visit(DiagnosticNode node)
        {
            AddTopic(node, null);
        }

        /// <summary>
        /// The topic id is the node's key (flowId:nodeId), the same id the node marks visited when
        /// it is entered.
        /// </summary>
        private void AddTopic(FlowNode node, FlowDefinition subFlow)
        {
            TopicDefinition definition = node.TopicDefinition;
            if (definition == null)
            {
                return;
            }
            if (definition.IsPrototype())
            {
                childTopicInstances.Add(new PrototypeTopicInstance(node.Key, definition, parentTopic, userSession));
            }
            else
            {
                childTopicInstances.Add(new StaticTopicInstance(node.Key, definition, parentTopic, userSession, subFlow));
            }
        }
    }
}
