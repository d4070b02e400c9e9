using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Represents a control default definition type.
	/// </summary>
	public interface ElementDefinition
	{
		/// <summary>
		/// Definition-side element. Nodes added with AddToBundle are stored under a key for the
		/// property expressions.
		/// </summary>
		bool Accept(InternalElementVisitor visitor);
		void AddToBundle(string key, CateNode val);
		bool HasPropertyExpressions();
		PropertyExpressions PropertyNodes { get;}
	}
}
