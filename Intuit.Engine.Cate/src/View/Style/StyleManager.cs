using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// The styles of the style sheets loaded for one product and view type, by name; a sheet
	/// added later replaces styles of the same name.
	/// </summary>
	public class StyleManager
	{
		private SpcfMap<string, CateStyle> mStyles = SpcfFactory.Instance.CreateHashMap<string, CateStyle>();

		public virtual void AddStyles(SpcfMap<string, CateStyle> styles)
		{
			foreach (string name in styles.KeyList)
			{
				mStyles.Add(name, styles.GetItem(name));
			}
		}

		/// <summary>
		/// Returns null for an unknown name.
		/// </summary>
		public virtual CateStyle GetStyle(string name)
		{
			return (name != null && mStyles.ContainsKey(name)) ? mStyles.GetItem(name) : null;
		}
	}
}
