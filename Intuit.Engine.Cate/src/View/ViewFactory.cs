using Intuit.Engine.Cate.Catepublic;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// The views of a runtime: all screens under the content path are loaded when the factory is
	/// made, so content version warnings are known at once.
	/// </summary>
	public class ViewFactory
	{
		private ViewLoader viewLoader;

		public ViewFactory(string contentPathRoot)
		{
			viewLoader = new ViewLoaderImpl(contentPathRoot);
		}

		/// <summary> The definition of the view; throws CateContentException for an unknown id.</summary>
		public virtual CateView CreateView(string viewId)
		{
			CateView view = viewLoader.FindViewById(viewId);
			if (view == null)
			{
				throw new CateContentException("View not found: " + viewId);
			}
			return view;
		}

		/// <summary> Version warning messages, each with the files that gave it.</summary>
		public virtual SpcfHashMap<string, SpcfList<string>> ContentVersionMismatchWarnings
		{
			get
			{
				return viewLoader.VersionProblems;
			}
		}
	}
}
