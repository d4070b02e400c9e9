using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Contentprocessing;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.Navigation.Topic
{
    /// <summary> Abstract base class for CateTopic instance implementations</summary>
    public abstract class AbstractTopicInstance : CateTopic
    {
        public virtual string Id
        {
            get
            {
                return topicId;
            }

            set
            {
                topicId = value;
            }

        }
        public virtual string ShortName
        {
            get
            {
                // Re-evaluated on every read, so the name follows current data; null when the
                // definition has no ShortName.
                return ResolveName(topicDefinition.ShortNameExpression);
            }
        }
        public virtual string LongName
        {
            get
            {
                return ResolveName(topicDefinition.LongNameExpression);
            }
        }
        public virtual TopicDefinition TopicDefinition
        {
            get
            {
                return topicDefinition;
            }
        }
        public virtual CateTopic Parent
        {
            get
            {
                return parentTopic;
            }

            set
            {
                parentTopic = value;
            }

        }
        public virtual CateContext Context
        {
            get
            {
                return context;
            }
        }

        protected virtual InternalUserSession UserSession
        {
            get
            {
                return userSession;
            }
        }

        private string topicId;
        private TopicDefinition topicDefinition;
        private CateTopic parentTopic;
        private InternalUserSession userSession;
        private CateContext context;

        /// <summary> Constructor for topics without an associated context</summary>
        /// <param name="newTopicId">the newly assigned ID of this new topic instance
        /// </param>
        /// <param name="definition">the definition that this instance is drawn from
        /// </param>
        /// <param name="parent">this instance's parent
        /// </param>
        /// <param name="session">Current browser session
        /// </param>
        protected AbstractTopicInstance(string newTopicId, TopicDefinition definition, CateTopic parent, InternalUserSession session):this(newTopicId, definition, parent, session, null)
        {
        }
		
        /// <summary> Constructor for Abstract topics</summary>
        /// <param name="newTopicId">the newly assigned ID of this new topic instance
        /// </param>
        /// <param name="definition">the definition that this instance is drawn from
        /// </param>
        /// <param name="parent">this instance's parent
        /// </param>
        /// <param name="session">Current browser session
        /// </param>
        /// <param name="ctx">CateContext to be associated with this new topic instance
        /// </param>
        protected AbstractTopicInstance(string newTopicId, TopicDefinition definition, CateTopic parent, InternalUserSession session, CateContext ctx)
        {
            topicId = newTopicId;
            topicDefinition = definition;
            parentTopic = parent;
            userSession = session;
            context = ctx;
        }

        #region Topic to Topic API

        public abstract CateTopic[] ListChildren();

        public virtual bool IsLeaf()
        {
            // Calls ListChildren every time; a leaf is a topic with zero children.
            return (ListChildren().Length == 0);
        }

        public abstract bool IsPrototype();

        public abstract CateTopic AddChild();

        #endregion

        #region TopicStatusManager to Topic API
        public virtual bool IsVisited()
        {
            // Visited state lives in the session's TopicStatusManager under this topic's Id.
            return userSession.TopicStatusManager.IsVisited(Id);
        }
		#endregion
		
        /// <summary>
        /// Evaluates a styled-text name expression against session data, returning the visitor's
        /// result.
        /// </summary>
        private string ResolveName(CateNode nameExpression)
        {
            if (nameExpression == null)
            {
                return null;
            }
            // When the topic has a context, it is pushed for the evaluation so Value-Of paths
            // resolve against it.
            if (context != null)
            {
                userSession.ContextRegistry.PushContext(context.DatasourceSchema, context);
            }
            try
            {
                ExpressionNodeVisitor resolver;
                resolver = new ExpressionNodeVisitor(userSession);
                nameExpression.Accept(resolver);
                return resolver.Result;
            }
            finally
            {
                // Popped in finally so a failing expression does not leave the context on the
                // registry.
                if (context != null)
                {
                    userSession.ContextRegistry.PopContext(context.DatasourceSchema);
                }
            }
        }
    }
}
