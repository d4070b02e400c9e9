namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// A paragraph of styled text.
	/// </summary>
	public interface CateParagraphNode : CateStyledNode
	{
	}
}
