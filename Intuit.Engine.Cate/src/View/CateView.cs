/*
 * View types and the view contract: a styled element made of rows and columns. It looks up
 * elements by id or by path, names a default control, and adds or deletes dynamic rows.
 */
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Engine.Cate.View
{
	public enum CateViewType
	{
		FORM,
		VIEW,
		SECTION,
		WORKSHEET,
		OTHER,
		NONE,
		Hub
	}

	public interface CateView : CateElement, CateStyleCapable
	{
	    CateElement FindById(string elementId);        
		
		CateElement FindByPath(string elementPath);
		
        CateColumn[] Columns { get; }
        CateRow[] Rows { get; }
		string DefaultControlId {get;}
		bool IsDynamic();
		CateRow AddDynamicRow();
		bool DeleteDynamicRow(CateRow deleteRow);
		
		CateViewType ViewType {get;}
	}
}
