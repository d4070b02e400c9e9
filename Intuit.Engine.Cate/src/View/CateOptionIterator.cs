/*
 * Walks a control's option list and yields each display option in turn.
 */
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.View
{
	public interface CateOptionIterator
	{
		bool HasNext();
		CateDisplayOption Next();
	}
}
