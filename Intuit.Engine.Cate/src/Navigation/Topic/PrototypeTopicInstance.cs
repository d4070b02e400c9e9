namespace Intuit.Engine.Cate.Navigation.Topic
{
    using Intuit.Engine.Cate.Catepublic;
    using Intuit.Engine.Cate.Datasource;
    using Intuit.Jalrato.Foundations.Portability.Collections;

    /// <summary>
    /// This class models the behavior of a Prototype TopicInstance. 
    /// </summary>
    public class PrototypeTopicInstance : AbstractTopicInstance
    {
        ///<summary>Constructs an instance of <c>PrototypeTopicInstance</c>.</summary>
        /// <param name="newTopicId">the topic id</param>
        /// <param name="definition">topic definition to this prototype topic instance</param>
        /// <param name="parent">the parent of the topic</param>
        /// <param name="session">the session associated with the topic</param>
        public PrototypeTopicInstance(string newTopicId, TopicDefinition definition, CateTopic parent, InternalUserSession session) : base( newTopicId, definition, parent, session)
        {
        }

        //
        // Inherited from interface Intuit.Engine.Cate.Navigation.Topic.TopicInstance
        //
        ///<inheritdoc/>
        public override bool IsPrototype()
        {
            return true;
        }

        //
        // Inherited from interface Intuit.Engine.Cate.Navigation.Topic.TopicInstance
        //
        ///<inheritdoc/>
        public override CateTopic[] ListChildren()
        {
            // Each stored context at the definition's context path becomes one child, so the child
            // list can grow or shrink between calls as records are created or removed.
            CateContext[] foundContexts;

            foundContexts = UserSession.ListContexts(TopicDefinition.ContextPath);

            SpcfList<CateTopic> topicInstances;
            // The list is presized to the context count; when no contexts exist the result is an
            // empty array, never null.
            topicInstances = SpcfArrayList<object>.CreateInstance<CateTopic>(foundContexts.Length);
            for (int ii = 0; ii < foundContexts.Length; ii++)
            {
                StaticTopicInstance instance;
                // Every child reuses this prototype's id and definition and passes a null
                // sub-flow, so the children's own ListChildren returns an empty array.
                instance = new StaticTopicInstance(
                                Id, 
                                TopicDefinition,
                                this,
                                UserSession,
                                null,
                                foundContexts[ii]);
                topicInstances.Add(instance);
            }

            // A fresh array is built on every call, so callers may modify it without touching any
            // shared state.
            return topicInstances.ToArray<CateTopic>(new CateTopic[topicInstances.Size]);
        }

        //
        // Inherited from interface Intuit.Engine.Cate.Navigation.Topic.TopicInstance
        //
        ///<inheritdoc/>
        public override CateTopic AddChild()
        {
            CateContext newContext;
            // Creating the context stores a new record, so a later ListChildren on this prototype
            // includes the new child.
            newContext = UserSession.CreateContext(TopicDefinition.ContextPath);

            StaticTopicInstance instance;
            // Like the children built in ListChildren, the new instance is parented to this
            // prototype.
            instance = new StaticTopicInstance(
                            Id, TopicDefinition, 
                            this, 
                            UserSession,
                            null,
                            newContext);
            
            return instance;
        }

        /// <summary>
        /// <para>Returns the name used for the short topic label. This string value can be used for such
        /// labels as in a bread crumb or select box. Prototype topic instances do not have this label. </para>
        /// </summary>
        /// <returns>Prototype topic instances do not have a short name</returns>
        public override string ShortName
        {
            // Only the child instances carry labels; callers must handle a null short name here.
            get { return null; }
        }

        /// <summary>
        /// <para>Returns the name used for the long topic label. This string value can be used for such
        /// labels as in a topic title, summary table, or side bar. Prototype topic instances do not have 
        /// this label. </para>
        /// </summary>
        /// <returns>Prototype topic instances do not have a long name</returns>
        public override string LongName
        {
            // Callers must handle a null long name for a prototype topic instance.
            get { return null; }
        }
    }
}
