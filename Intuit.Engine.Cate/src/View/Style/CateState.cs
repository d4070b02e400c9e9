namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// The properties a style takes on in one named state of its element.
	/// </summary>
	public interface CateState : Properties
	{
	}
}
