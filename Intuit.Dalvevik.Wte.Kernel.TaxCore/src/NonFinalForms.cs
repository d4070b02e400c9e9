/*
 * Serves the app's list of non-final forms as Cate contexts and reads the columns of each form.
 * ListContexts asks the app, through AppInteropShared, for the current form records and wraps a
 * copy of each in a NonFinalFormsContext. GetValue then reads one field of the record held by the
 * given context, chosen by the text after the last dot of the address. Because the context carries
 * the data itself, values reflect the list as it was when ListContexts ran. The data source
 * answers only the 'nonfinalforms' address, which AppDataSource uses to route lookups here.
 */
using System;
using System.Collections.Generic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Dalvevik.Wte.Kernel.WorkItems;
namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// A value type, so each context holds its own copy of a form record.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct NonFinalFormItem
    {
        String myFormName;
        public String FormName
        {
            get { return myFormName; }
            set { myFormName = value; }
        }

        String myFormDesc;
        public String FormDesc
        {
            get { return myFormDesc; }
            set { myFormDesc = value; }
        }

        String myStatus;
        public String Status
        {
            get { return myStatus; }
            set { myStatus = value; }
        }

        String myReason;
        public String Reason
        {
            get { return myReason; }
            set { myReason = value; }
        }

        String myDate;
        public String Date
        {
            get { return myDate; }
            set { myDate = value; }
        }
    }

    /// <summary>
    /// A datasource context that represents a nonfinalform.
    /// </summary>
    public class NonFinalFormsContext : CateContext
    {
        private String myDatasourceSchema;
        private String myId;
        private String myPath;
        /// <summary>
        /// Assigned by value, so changes to the caller's struct after construction are not seen
        /// here.
        /// </summary>
        private NonFinalFormItem myItem;

        public NonFinalFormItem Item
        {
            get { return myItem; }
            set { myItem = value; }
        }

        public NonFinalFormsContext()
        {
        }

        /// <param name="schema">Must not be null or empty.</param>
        public NonFinalFormsContext(String schema, String id, String path, NonFinalFormItem item)
        {
            if (schema == null || schema.Length == 0)
            {
                throw new ArgumentNullException("schema");
            }
            myDatasourceSchema = schema;
            myId = id;
            myPath = path;
            myItem = item;
        }

        public String DatasourceSchema
        {
            get { return myDatasourceSchema; }
        }

        public String Id
        {
            get { return myId; }
        }

        public String Path
        {
            get { return myPath; }
        }
    }

    public class NonFinalFormsDataSource : IDataSource
    {
        private String myAddress = "nonfinalforms";
        /// <summary>
        /// Builds a new one-entry list on each read, so callers cannot alter the address this
        /// source reports.
        /// </summary>
        public IList<String> Addresses
        {
            get 
            { 
                List<String> retVal = new List<string>();
                retVal.Add(myAddress);
                return retVal;
            }
        }

        public CateContext[] ListContexts(string localAddress, CateContext parentContext)
        {
            // Fetched from the app again on every call; AppDataSourceInterface must already be
            // set. An empty collection yields an empty array.
            System.Collections.Generic.ICollection<NonFinalFormItem> forms = AppInteropShared.Instance.AppDataSourceInterface.GetNonFinalForms();

            CateContext[] retVal = new CateContext[forms.Count];
            int i = 0;

            foreach (NonFinalFormItem form in forms)
            {
                // Each context gets schema 'app', an empty id and the requested address as its
                // path.
                retVal[i] = new NonFinalFormsContext("app", "", localAddress, form);
                i++;
            }

            return retVal;

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public string GetValue(string localAddress, CateContext context)
        {
            String retVal = "";
            String column;
            // Example: 'nonfinalforms.reason' gives 'reason'. An address with no dot yields -1
            // here, so Substring(0) returns the whole address, which matches no case and gives ''.
            int dot = localAddress.LastIndexOf(".");
            column = localAddress.Substring(dot + 1);
            NonFinalFormsContext NFContext = context as NonFinalFormsContext;
            // Also thrown for a non-null context of another type, since the as-cast then gives
            // null.
            if (NFContext == null) 
            {
                throw new ArgumentNullException("context"); // should have cast into NonFinalFormsContext.
            }
            // Matching is exact and case-sensitive. An unknown column returns the empty string,
            // while a null field in the record is returned as null.
            switch (column)
            {
            case "form":
                retVal = NFContext.Item.FormName;
                break;
            case "desc":
                retVal = NFContext.Item.FormDesc;
                break;
            case "status":
                retVal = NFContext.Item.Status;
                break;
            case "reason":
                retVal = NFContext.Item.Reason;
                break;
            case "whenready":
                retVal = NFContext.Item.Date;
                break;
            }
            return retVal;
        }
    }
}
