/*
 * Base contract for view elements: the element kinds, the property keys, and the members every
 * element shares, such as id, template, names, field, attributes, visibility and visitor
 * acceptance.
 */
namespace Intuit.Engine.Cate.View
{
	public enum CateElementType
	{
		VIEW,
		SUB_VIEW,
		REGION,
		ROW,
		COLUMN,
		CONTROL
	}

	public enum PropertyKey
	{
		ID,
		TEMPLATE,
		LONG_NAME,
		SHORT_NAME,
		DESCRIPTION,
		VISIBLE,
		NOTE,
		FIELD_ADDRESS,
        READ_ONLY,
        ACTIVE,
        INVALID
    }

    public interface CateElement : Style.CateStyleCapable
	{
		string Id {get;}
		string TemplateName {get;}
		string TemplateType {get;}

		bool Accept(CateElementVisitor visitor);
		bool IsVisible();
		string ShortName {get;}
		string LongName {get;}
		string Description {get;}
		string Note {get;}
		string Field {get;}
		string GetAttribute(string name);
		void Terminate();
	}
}
