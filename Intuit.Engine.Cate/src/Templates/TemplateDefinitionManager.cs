using Intuit.Engine.Cate.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Templates
{
	/// <summary>
	/// The control and element templates, per product; lookups go to the default product.
	/// A null product key stands for the default product.
	/// </summary>
	public class TemplateDefinitionManager
	{
		private static TemplateDefinitionManager sInstance = new TemplateDefinitionManager();

		private SpcfMap<string, SpcfMap<string, AbstractTemplate>> mControls = SpcfFactory.Instance.CreateHashMap<string, SpcfMap<string, AbstractTemplate>>();
		private SpcfMap<string, SpcfMap<string, AbstractTemplate>> mElements = SpcfFactory.Instance.CreateHashMap<string, SpcfMap<string, AbstractTemplate>>();
		private string mDefaultProduct = "";

		private TemplateDefinitionManager()
		{
		}

		public static TemplateDefinitionManager Instance
		{
			get
			{
				return sInstance;
			}
		}

		/// <summary>
		/// Reads the templates of the file into the product's templates; a template already
		/// known under the same id or name is replaced.
		/// </summary>
		public static void AddTemplates(string productKey, string file, bool setAsDefault)
		{
			TemplatesSaxHandler handler = new TemplatesSaxHandler();
			new ContentFileLoader().LoadContent(file, handler, false);
			sInstance.Add(productKey, handler, setAsDefault);
		}

		/// <summary>
		/// Looks in the controls, then in the elements, of the default product; null when neither
		/// holds the name.
		/// </summary>
		public virtual AbstractTemplate GetTemplate(string name)
		{
			AbstractTemplate template = Find(mControls, name);
			return template != null ? template : Find(mElements, name);
		}

		private void Add(string productKey, TemplatesSaxHandler handler, bool setAsDefault)
		{
			string product = productKey == null ? mDefaultProduct : productKey;
			SpcfMap<string, AbstractTemplate> controls = GetProductMap(mControls, product);
			foreach (string id in handler.Controls.KeyList)
			{
				controls.Add(id, handler.Controls.GetItem(id));
			}
			SpcfMap<string, AbstractTemplate> elements = GetProductMap(mElements, product);
			foreach (string name in handler.Elements.KeyList)
			{
				elements.Add(name, handler.Elements.GetItem(name));
			}
			if (setAsDefault)
			{
				mDefaultProduct = product;
			}
		}

		private AbstractTemplate Find(SpcfMap<string, SpcfMap<string, AbstractTemplate>> products, string name)
		{
			if (name == null || !products.ContainsKey(mDefaultProduct))
			{
				return null;
			}
			SpcfMap<string, AbstractTemplate> templates = products.GetItem(mDefaultProduct);
			return templates.ContainsKey(name) ? templates.GetItem(name) : null;
		}

		private static SpcfMap<string, AbstractTemplate> GetProductMap(SpcfMap<string, SpcfMap<string, AbstractTemplate>> products, string product)
		{
			if (!products.ContainsKey(product))
			{
				products.Add(product, SpcfFactory.Instance.CreateHashMap<string, AbstractTemplate>());
			}
			return products.GetItem(product);
		}
	}
}
