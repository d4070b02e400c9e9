using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Datasource.Event
{
	/// <summary>
	/// Receives value-change events from a field or a datasource.
	/// </summary>
	public interface CateChangedValueListener
	{
		/// <summary>   Method is called when event has been received by field. </summary>
		/// <param name="inEvent">Event of the field that has been changed.
		/// </param>
        void ReceivedChangedValue(CateEvent inEvent);
	}
}
