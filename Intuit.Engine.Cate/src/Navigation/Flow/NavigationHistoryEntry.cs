/*
 * One navigation history record with a history path fixed at construction, plus a view ID and a
 * last action control ID that can be changed later.
 */
namespace Intuit.Engine.Cate.Navigation.Flow
{
    /// <summary> A class representing a single entry in the navigation history </summary>
    public class NavigationHistoryEntry
	{
		public virtual string ViewId
		{
			get
			{
				return viewId;
			}
			
			set
			{
				viewId = value;
			}
			
		}
		public virtual string LastActionControlId
		{
			get
			{
				return lastActionControlId;
			}
			
			set
			{
				lastActionControlId = value;
			}
			
		}
		public virtual string HistoryPath
		{
			get
			{
				return historyPath;
			}
		}

		private string historyPath;
		private string lastActionControlId;
		private string viewId;
		
		/// <summary>
		/// With this constructor, LastActionControlId and ViewId stay null until they are set.
		/// </summary>
		public NavigationHistoryEntry(string path)
		{
			historyPath = path;
		}
		
		public NavigationHistoryEntry(string path, string lastActionControlId)
		{
			historyPath = path;
			this.lastActionControlId = lastActionControlId;
		}
	}
}
