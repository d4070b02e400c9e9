using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Navigation;
using Intuit.Engine.Cate.Util;
using Intuit.Engine.Cate.Session;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Userdata;

using Intuit.Jalrato.Foundations.Portability.Debug;
using Intuit.Jalrato.Foundations.Portability.Collections;

using Intuit.Jalrato.Foundations.Primary.Xml;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Engine.Cate.Catepublic
{
	/// <summary>
	/// The CateRuntime is a singleton connection to the cate engine.
	/// </summary>
	public interface CateRuntime 
	{
		/// <summary>
		/// Create a user session.  
		/// </summary>
		/// <param name="userConfig">Cateusercfg.config file.</param>
		/// <returns></returns>
		CateUserSession CreateUserSession(ISpcfConfiguration userConfig);
		
		/// <summary>
		/// Find an existing user session.  
		/// </summary>
		/// <param name="sessionId">Identifies the user session.</param>
		/// <returns></returns>
		CateUserSession FindUserSession(string sessionId);
		
		/// <summary>
		/// Add an enterprise stylesheet file for the product.  If the stylesheet is 
		/// defined as the default stylesheet, the stylesheet will be available 
		/// to all sessions with the associated product key.
		/// </summary>
		/// <param name="productKey">Identifies the product.</param>
		/// <param name="styleSheetFile">Path to the style sheet definition file.</param>
		/// <param name="setAsDefault">Set this 'style as the default for this product.</param>
		void AddStyleSheet(string productKey, string styleSheetFile, bool setAsDefault);
		
		/// <summary>
		/// Add an enterprise stylesheet file for the product for a view type. 
		/// If the stylesheet is 
		/// defined as the default stylesheet, the stylesheet will be available 
		/// to all sessions with the associated product key.
		/// </summary>
		/// <param name="productKey">Identifies the product.</param>
		/// <param name="viewType">Identifies the view type.</param>
		/// <param name="styleSheetFile">Path to the style sheet definition file.</param>
		/// <param name="setAsDefault">Set this 'style as the default for this product.</param>
		void AddStyleSheet(string productKey, CateViewType viewType, string styleSheetFile, bool setAsDefault);
		
		/// <summary>
		/// Add the ctrltempl.xml file for the product.  
		/// </summary>
		/// <param name="productKey">The product Id</param>
		/// <param name="controlTemplatesFile">The path to the ctrltempl.xml file.</param>
		/// <param name="setAsDefault">Set this as the default for the product.</param>
		void AddControlTemplates(string productKey, string controlTemplatesFile, bool setAsDefault);

		
		/// <summary>
		/// Shuts down the runtime as a whole, as opposed to CateUserSession.Terminate, which ends a
		/// single session.
		/// </summary>
		void Terminate();

		/// <summary>
		/// A list of all the datasources which are registered with the runtime.
		/// </summary>
		CateDatasourceList DatasourceList {get;}

		
		/// <summary>
		/// Returns the base path to the root of content.  This property is used by
		/// CATE to locate and cache the developer content for a given product.
		/// </summary>
		string ContentPathRoot { get; }
		
		/// <summary>
		/// This property provides all the version warnings related to CATE content.
		/// </summary>
		SpcfList<string> ContentVersionMismatchWarnings { get; }
		
	}
}
