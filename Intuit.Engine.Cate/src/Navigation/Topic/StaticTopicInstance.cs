namespace Intuit.Engine.Cate.Navigation.Topic
{
    using Intuit.Engine.Cate.Catepublic;
    using Intuit.Engine.Cate.Datasource;
    using Intuit.Engine.Cate.Navigation.Flow;
    using Intuit.Jalrato.Foundations.Portability.Collections;

    /// <summary>
    /// Describes a <c>StaticTopicInstance</c>.
    /// </summary>
    public class StaticTopicInstance : AbstractTopicInstance
    {
        /// <summary>
        /// Stays null until the first ListChildren call and is then cached, so children reflect the
        /// sub-flow as visited at that first call.
        /// </summary>
        private SpcfList<CateTopic> childTopicList;
        /// <summary>
        /// Null for instances created by a prototype topic, which leaves them with no children.
        /// </summary>
        private FlowDefinition subFlowDefinition;

        /// <summary>
        /// Creates an instance of a <c>StaticTopicInstance</c> 
        /// </summary>
        /// <param name="newTopicId">the topic id</param>
        /// <param name="definition">the definition of the topic</param>
        /// <param name="parent">the parent of the topic</param>
        /// <param name="session">the session</param>
        /// <param name="subFlow">the sub flow</param>
        public StaticTopicInstance(
            string newTopicId, 
            TopicDefinition definition,
            CateTopic parent,
            InternalUserSession session,
            FlowDefinition subFlow) : this(newTopicId,definition, parent, session, subFlow, null)
        {
        }

        /// <summary>
        /// Creates an instance of a <c>StaticTopicInstance</c> 
        /// </summary>
        /// <param name="newTopicId">the topic id</param>
        /// <param name="definition">the definition of the topic</param>
        /// <param name="parent">the parent of the topic</param>
        /// <param name="session">the session</param>
        /// <param name="subFlow">the sub flow</param>
        /// <param name="context">the context</param>
        public StaticTopicInstance(
            string newTopicId, 
            TopicDefinition definition,
            CateTopic parent,
            InternalUserSession session,
            FlowDefinition subFlow, 
            CateContext context) : base( newTopicId, definition, parent, session, context) 
        { 
            // The context may be null when the five-argument constructor is used; it is passed to
            // the base unchanged.
            this.subFlowDefinition = subFlow;
        }


        /// <summary>
        /// <para>Returns <c>false</c> indicating that this is a <c>StaticTopicInstance</c>.</para>
        /// </summary>
        /// <returns><c>false</c></returns>
        ///<inheritdoc/>
        public override bool IsPrototype()
        {
            return false;
        }


        /// <summary>
        /// <para>Returns a topic instances array containing the <c>StaticTopicInstance</c> immediate child that was added to the current hierarchy of topic instances. 
        /// If the sub flow definition is null returns an empty array.</para>
        /// </summary>
        /// <returns>topics instances array containing the <c>StaticTopicInstance</c> immediate child that were added to the current hierarchy of topic instances. 
        /// If the sub flow definition is null returns an empty array.</returns>
        ///<inheritdoc/>
        public override CateTopic[] ListChildren()
        {
            // The visitor runs at most once per instance, so repeated calls return the same child
            // topic objects.
            if(childTopicList == null)
            {
                if(subFlowDefinition != null)
                {
                    TopicFlowNodeVisitor visitor;
                    visitor = new TopicFlowNodeVisitor(this, UserSession);
                    // The visitor collects the topic nodes of the sub-flow as children of this
                    // instance.
                    subFlowDefinition.Accept(visitor);

                    childTopicList = visitor.ChildTopicInstances;
                }

                // Covers both a missing sub-flow and a visitor that produced no list, so the
                // cached list is never null after this block.
                if( childTopicList == null)
                {
                    childTopicList = SpcfArrayList<object>.CreateInstance<CateTopic>();
                }
            }

            // A new array is copied from the cached list, so changes by the caller do not alter
            // the cache.
            return childTopicList.ToArray<CateTopic>(new CateTopic[childTopicList.Size]);
        }

        /// <summary>
        /// Throws a <c>CateApplicationException</c> since it is not possible to attach a new child
        /// instance to a StaticTopicInstace
        /// <para>Protoype topics represent a collection of similarly structured topic instances (sibling instances). 
        /// These topic instances aggregate data into a collection for some purpose i.e. a contact that has a collection of 
        /// phone numbers or a lead ID that has a collection of leads associated with it. In this case a topic instance is created
        /// for each member of the collection and this method can be invoked to add a new instance to the collection. </para></summary>
        /// <returns>never returns; always throws.</returns>
        ///<inheritdoc/>
        public override CateTopic AddChild()
        {
            // A fixed topic's children come from its sub-flow, so new records may only be created
            // through a prototype topic.
            throw new CateApplicationException(
                "Creating a topic instance is only allowed on prototype topics");
        }
    }
}
