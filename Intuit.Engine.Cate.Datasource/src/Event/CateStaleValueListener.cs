using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Datasource.Event
{
	/// <summary>
	/// Listener object to deal with Stale CateValue.
	/// </summary>
	public interface CateStaleValueListener
	{
		/// <summary>   Method is called when a field becomes stale. </summary>
		/// <param name="staleCateValue">CateValue that just becomes stale.
		/// </param>
        void HasBecomeStale(CateField staleCateValue);
	}
}
