namespace Intuit.Engine.Cate.View.Event
{
	/// <summary>
	/// A script a client runs on one of a control's events. The screen format defines no events,
	/// so controls report none.
	/// </summary>
	public class ClientEvent
	{
	}
}
