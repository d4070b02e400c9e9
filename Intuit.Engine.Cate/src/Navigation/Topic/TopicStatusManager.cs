/*
 * Records and reports whether a topic, identified by its id, has been visited.
 */
namespace Intuit.Engine.Cate.Navigation.Topic
{
    public interface TopicStatusManager
    {
        bool IsVisited(string topicId);
        void SetVisited(string topicId, bool visited);
   }
}
