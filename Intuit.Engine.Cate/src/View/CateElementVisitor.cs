namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Provides a means of iterating over page elements.
	/// </summary>
	public interface CateElementVisitor
	{
		// Tells the visitor we are entering a series of children of a view.
		// The implementer returns whether it wants to visit this backing
		// element tree or not.  The visitor should take care to process the
		// visiting appropriately.
		bool EnterView(CateView view);
		/// <summary>
		/// Every Enter call is paired with an Exit call. The bool results let a visitor stop or
		/// skip part of the traversal.
		/// </summary>
		bool ExitView(CateView view);

		bool EnterRow(CateRow row);
		bool ExitRow(CateRow row);

		bool EnterRegion(CateRegion region);
		bool ExitRegion(CateRegion region);
		
		bool VisitColumn(CateColumn column);

		bool VisitControl(CateControl control);
	}
}
