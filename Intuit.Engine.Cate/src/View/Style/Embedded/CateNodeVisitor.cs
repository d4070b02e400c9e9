namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// Provides a mechanism to visit all the nodes in the tree and perform
	/// an activity.
	/// </summary>
	public interface CateNodeVisitor
	{
		/// <summary>
		/// The bool results let a visitor prune the tree. Each Enter call is matched by an Exit
		/// call.
		/// </summary>
		bool EnterParagraph(CateParagraphNode paragraph);
		bool ExitParagraph(CateParagraphNode paragraph);
		bool EnterHyper(CateHyperNode hyper);
		bool ExitHyper(CateHyperNode hyper);
		bool EnterStyle(CateStyledNode style);
		bool ExitStyle(CateStyledNode style);
		bool VisitTextNode(CateTextNode text);
	}
}
