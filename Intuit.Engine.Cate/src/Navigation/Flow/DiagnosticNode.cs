using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Util;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node implementation for Diagnostic Nodes in a flow: runs the DiagnosticId check
	/// on the datasource named by the Schema attribute, and shows the diagnostic view (the
	/// "Diagnostic" configuration module's ScreenName) when it finds errors.
	/// </summary>
	public class DiagnosticNode:AbstractNode
	{
		private const string ATTR_DIAGNOSTIC_ID = "DiagnosticId";
		private const string ATTR_SCHEMA = "Schema";

		#region Constructor

		public DiagnosticNode()
		{
		}

		#endregion

		// @see FlowNode#execute(NavigationManager, UserSession)
		public override View.CateView Execute(NavigationManager navigationManager, InternalUserSession userSession)
		{
			string schema = GetAttribute(ATTR_SCHEMA);
			CateValueDatasource datasource = userSession.DatasourceList.FindDatasource(schema);
			if (datasource == null)
			{
				datasource = userSession.Runtime.DatasourceList.FindDatasource(schema);
			}
			if (datasource == null)
			{
				throw new CateRuntimeException("The datasource you specified does not exist: " + schema);
			}

			SpcfList<CateDiagnosticError> errors = datasource.RunDiagnosticCheck(GetAttribute(ATTR_DIAGNOSTIC_ID), userSession.ContextRegistry.GetCurrentContext(schema));
			if (errors == null || errors.Size == 0)
			{
				return null;
			}
			string viewId = (string) CateConfiguration.Instance.GetSpcfConfiguration("Diagnostic").GetEntry("ScreenName");
			return userSession.GetView(viewId);
		}

		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
