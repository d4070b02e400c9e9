using Intuit.Engine.Cate.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// The style sheets of every product variant: per product one sheet for all views and one
	/// per view type. A null product key stands for the default product. Lookups go to the
	/// default product and never return null, so an element without styles gets an empty sheet.
	/// </summary>
	public sealed class CateStyleManager
	{
		private static CateStyleManager sInstance = new CateStyleManager();

		private SpcfMap<string, StyleManager> mDefaultSheets = SpcfFactory.Instance.CreateHashMap<string, StyleManager>();
		private SpcfMap<string, SpcfMap<CateViewType, StyleManager>> mViewTypeSheets = SpcfFactory.Instance.CreateHashMap<string, SpcfMap<CateViewType, StyleManager>>();
		private string mDefaultProduct = "";

		private CateStyleManager()
		{
			AddProductVariant(mDefaultProduct, false);
		}

		public static CateStyleManager Instance
		{
			get
			{
				return sInstance;
			}
		}

		/// <summary>
		/// Registers a product with no styles yet, unless it is known already.
		/// </summary>
		public void AddProductVariant(string productKey, bool setAsDefault)
		{
			string product = productKey == null ? mDefaultProduct : productKey;
			if (!mDefaultSheets.ContainsKey(product))
			{
				mDefaultSheets.Add(product, new StyleManager());
				mViewTypeSheets.Add(product, SpcfFactory.Instance.CreateHashMap<CateViewType, StyleManager>());
			}
			if (setAsDefault)
			{
				mDefaultProduct = product;
			}
		}

		/// <summary>
		/// Adds the styles of the file to the product's sheet for all views.
		/// </summary>
		public void AddStyleSheet(string productKey, string file, bool setAsDefault)
		{
			AddProductVariant(productKey, setAsDefault);
			string product = productKey == null ? mDefaultProduct : productKey;
			mDefaultSheets.GetItem(product).AddStyles(ReadStyles(file));
		}

		/// <summary>
		/// Adds the styles of the file to the product's sheet for one view type.
		/// </summary>
		public void AddStyleSheet(string productKey, CateViewType viewType, string file, bool setAsDefault)
		{
			AddProductVariant(productKey, setAsDefault);
			string product = productKey == null ? mDefaultProduct : productKey;
			SpcfMap<CateViewType, StyleManager> sheets = mViewTypeSheets.GetItem(product);
			if (!sheets.ContainsKey(viewType))
			{
				sheets.Add(viewType, new StyleManager());
			}
			sheets.GetItem(viewType).AddStyles(ReadStyles(file));
		}

		/// <summary>
		/// The default product's sheet for all views.
		/// </summary>
		public StyleManager StyleManagerInstance
		{
			get
			{
				return mDefaultSheets.GetItem(mDefaultProduct);
			}
		}

		/// <summary>
		/// The default product's sheet for the view type, or its sheet for all views when the type
		/// has none of its own.
		/// </summary>
		public StyleManager GetStyleManagerInstance(CateViewType viewType)
		{
			SpcfMap<CateViewType, StyleManager> sheets = mViewTypeSheets.GetItem(mDefaultProduct);
			return sheets.ContainsKey(viewType) ? sheets.GetItem(viewType) : StyleManagerInstance;
		}

		private static SpcfMap<string, CateStyle> ReadStyles(string file)
		{
			StylesSaxHandler handler = new StylesSaxHandler();
			new ContentFileLoader().LoadContent(file, handler, false);
			return handler.Styles;
		}
	}
}
