/*
 * Serves the app's list of states as Cate contexts, one per state record, and reads a state's name
 * or form set id from a context. ListContexts fetches the records through AppInteropShared and
 * copies each into a StateTableContext. GetValue picks the column named after the last dot of the
 * address and reads it from the record in the context. The source answers only the 'statetable'
 * address.
 */
using System;
using System.Collections.Generic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Dalvevik.Wte.Kernel.WorkItems;
namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// A value type, so each StateTableContext keeps its own copy of the record.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct StateTableItem
    {
        String myStateName;
        public String StateName
        {
            get { return myStateName; }
            set { myStateName = value; }
        }

        String myFsid;
        public String FormSetId
        {
            get { return myFsid; }
            set { myFsid = value; }
        }
    }

    /// <summary>
    /// A datasource context that represents a statetable.
    /// </summary>
    public class StateTableContext : CateContext
    {
        private String myDatasourceSchema;
        private String myId;
        private String myPath;
        private StateTableItem myItem;

        public StateTableItem Item
        {
            get { return myItem; }
            set { myItem = value; }
        }

        public StateTableContext()
        {
        }

        /// <param name="schema">Must not be null or empty.</param>
        public StateTableContext(String schema, String id, String path, StateTableItem item)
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

    public class StateTableDataSource : IDataSource
    {
        private String myAddress = "statetable";
        /// <summary>
        /// Returns a new list on each read, holding only 'statetable'.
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
            // Fetched fresh on every call, so the contexts reflect the list at this moment; an
            // empty list yields an empty array.
            System.Collections.Generic.ICollection<StateTableItem> states = AppInteropShared.Instance.AppDataSourceInterface.GetStateList();

            CateContext[] retVal = new CateContext[states.Count];
            int i = 0;

            foreach (StateTableItem state in states)
            {
                retVal[i] = new StateTableContext("app", "", localAddress, state);
                i++;
            }

            return retVal;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public string GetValue(string localAddress, CateContext context)
        {
            String retVal = "";
            String column;
            int dot = localAddress.LastIndexOf(".");
            // Example: 'statetable.fsid' yields 'fsid', which returns FormSetId. 'statetable'
            // alone yields the whole address and so returns ''.
            column = localAddress.Substring(dot + 1);
            StateTableContext STContext = context as StateTableContext;
            // Reached for null and for a context of any other type.
            if (STContext == null) 
            {
                throw new ArgumentNullException("context"); // should have cast into StateTableContext.
            }
            // Only 'name' and 'fsid' are recognised, case-sensitively; any other column returns
            // the empty string.
            switch (column)
            {
            case "name":
                retVal = STContext.Item.StateName;
                break;
            case "fsid":
                retVal = STContext.Item.FormSetId;
                break;
            }
            return retVal;
        }
    }
}
