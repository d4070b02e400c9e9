using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Datasource.Event
{
	/// <summary>
	/// General receiver for CATE events.
	/// </summary>
	public interface CateEventListener
	{
		/// <summary>   Method is called when event has been received by field. </summary>
		/// <param name="inEvent">Event of the field that has been changed.
		/// </param>
        void HandleEvent(CateEvent inEvent);
	}
}
