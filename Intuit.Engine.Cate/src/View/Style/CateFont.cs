/*
 * Font attributes and the font style category, a map from each attribute to a string value, with
 * key listing and a count.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public enum CateFontAttribute
	{
		FAMILY,
		SIZE,
		WEIGHT,
		STYLE,
		DECORATION,
		COLOR
	}

	public interface CateFont : CateStyleCategory
	{
		string GetItem(CateFontAttribute edge);
		bool ContainsKey(CateFontAttribute edge);
		CateFontAttribute[] Keys{get;}
		int Size {get;}
	}
}
