namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Identifies the style of a given CateElement.
	/// </summary>
	public interface CateStyle : Properties
	{
		/// <summary>
		/// States hold the style variants that CateStyleVisitor walks with EnterState and
		/// ExitState.
		/// </summary>
		bool HasStates();
		CateState[] States { get; }
	}
}
