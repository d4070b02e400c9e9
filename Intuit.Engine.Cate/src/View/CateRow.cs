/*
 * A styled row that holds regions. It finds elements by id and has a dynamic flag, a context and a
 * limit on prototype display rows.
 */
using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.View
{
	public interface CateRow : CateStyleCapable
	{
		CateElement FindById(string elementId);

		bool Accept(CateElementVisitor visitor);
		CateRegion[] Regions {get;}
		
		
		bool IsDynamic();
		
		int PrototypeMaxDisplayRows {get;}
		CateContext Context {get;}
	
	}
}
