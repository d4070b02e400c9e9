/*
 * Stores per-topic visited flags in a value datasource, keyed by the topic ID behind a fixed
 * prefix.
 */
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Navigation.Topic
{
	/// <summary> Manages topic-related state on a per-user-session basis</summary>
	public class DefaultTopicStatusManager : TopicStatusManager
    {
        private const string VISITED_PREFIX = "Topic.Visited.";
        private const string VISITED_VALUE = "1";
        private CateValueDatasource mDatasource;

        public DefaultTopicStatusManager(CateValueDatasource datasource)
		{
            mDatasource = datasource;
        }

        public virtual bool IsVisited(string topicId)
        {
            // A topic counts as visited only when the stored value equals "1"; a missing or other
            // value reads as not visited. For example, topic "t1" uses key "Topic.Visited.t1".
            return VISITED_VALUE.Equals(mDatasource.GetValue(GetDatasourceKey(topicId), null));
        }

        public virtual void SetVisited(string topicId, bool visited)
        {
            // Unvisiting writes null under the same key instead of storing a different value.
            mDatasource.SetValue(GetDatasourceKey(topicId), null, visited ? VISITED_VALUE : null);
        }

        private string GetDatasourceKey(string topicId)
        {
            return VISITED_PREFIX + topicId;
        }
    }
}
