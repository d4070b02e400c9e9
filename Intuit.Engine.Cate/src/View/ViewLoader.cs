/*
 * Holds all loaded views and the top views, finds a view by id, and reports version problems keyed
 * by string.
 */
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	public interface ViewLoader
	{
		SpcfCollection<CateView> Views { get;}
		SpcfCollection<CateView> TopViews { get;}
		CateView FindViewById(string viewId);
		
		SpcfHashMap<string, SpcfList<string>> VersionProblems {get;}
	}
}
