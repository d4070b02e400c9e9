/*
 * Holds a context path and a sub path given at construction and exposes both read-only; nothing
 * here checks or joins them.
 */
namespace Intuit.Engine.Cate.Datasource
{
	public class CateDatasourcePath
	{
		private string mContextPath;
		private string mSubPath;

		/// <summary>
		/// The field argument is what SubPath returns.
		/// </summary>
		public CateDatasourcePath(string contextPath, string field)
		{
			mContextPath = contextPath;
			mSubPath = field;
		}

		public virtual string ContextPath
		{
            get { return mContextPath; }
		}
		
        public virtual string SubPath
		{
            get { return mSubPath; }
		}
	}
}
