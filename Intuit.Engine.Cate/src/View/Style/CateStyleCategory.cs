/*
 * The style category kinds and the contract every category shares: its kind, an inherit flag and
 * visitor acceptance.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public enum CateStyleCategoryType 
	{
		FONT,
		BACKGROUND,
		BORDERS,
		MARGINS,
		PADDING,
		ALIGNMENT,
		KEY_VALUES
	}
	
	public interface CateStyleCategory
	{
		bool AutoInherits();
		CateStyleCategoryType Category {get;}
		bool Accept(CateStyleVisitor visitor);
	}
}
