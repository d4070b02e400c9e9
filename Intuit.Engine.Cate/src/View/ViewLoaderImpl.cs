using Intuit.Engine.Cate.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Loads the view definitions of the *.screen files of a content folder (or of one file), one
	/// top-level view per file, found by the view's id. Every file needs a Version element.
	/// </summary>
	public class ViewLoaderImpl : AbstractContentLoader, ViewLoader
	{
		private ViewSaxHandler saxHandler = new ViewSaxHandler();
		private SpcfMap<string, CateView> viewMap = SpcfFactory.Instance.CreateHashMap<string, CateView>();
		private SpcfList<CateView> views = SpcfFactory.Instance.CreateArrayList<CateView>();
		private SpcfList<CateView> topViews = SpcfFactory.Instance.CreateArrayList<CateView>();

		public ViewLoaderImpl(string path)
		{
			LoadContent(path, saxHandler, true);
		}

		/// <summary> Null when no loaded view has the id.</summary>
		public virtual CateView FindViewById(string viewId)
		{
			return viewMap.GetItem(viewId);
		}

		public virtual SpcfCollection<CateView> Views
		{
			get
			{
				return views;
			}
		}

		public virtual SpcfCollection<CateView> TopViews
		{
			get
			{
				return topViews;
			}
		}

		protected override bool AcceptFile(SpcfFileSystemEntry file)
		{
			return file.Name.EndsWith(".screen");
		}

		protected override void FinishedReading()
		{
			ViewDefinition view = saxHandler.ParsedView;
			if (view != null)
			{
				viewMap.Add(view.Id, view);
				topViews.Add(view);
				foreach (ViewDefinition parsed in saxHandler.Views)
				{
					views.Add(parsed);
				}
			}
		}
	}
}
