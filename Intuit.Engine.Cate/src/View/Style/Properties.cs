/*
 * Style properties that can be queried: a name, a width, style categories by kind, and style names
 * for each field value state, each with a presence check, plus visitor acceptance.
 */
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Provides a wrapper for querying the properties component of style.
	/// </summary>
	public interface Properties
	{
		bool HasWidth();

		bool HasCategories();
		bool HasCategory(CateStyleCategoryType categoryType);

		CateStyleCategory GetCategory(CateStyleCategoryType categoryType);

		bool HasFieldValueStateStyle(CateFieldValueState state);
		bool HasFieldValueStateStyles();

		string GetFieldValueStateStyle(CateFieldValueState state);

		string Name {get;}
		string Width {get;}
		CateStyleCategory[] Categories {get;}

		bool Accept(CateStyleVisitor visitor);
	}
}
