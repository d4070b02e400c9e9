/*
 * Routes Cate value lookups to smaller sources chosen by address. The constructor builds one map
 * from each address reported by the non-final-forms, state-table and app-value sources to that
 * source. GetValue, GetField and ListContexts look the address up in that map and delegate to the
 * source it names. GetValue keys on the text before the first dot and passes the full path on, so
 * 'statetable.name' reaches the state-table source, which parses the column itself. Validation and
 * field state are fixed answers rather than delegated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;
using Intuit.Dalvevik.Wte.Kernel.WorkItems;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public class AppDataSource : CateValueDatasource
    {
        /// <summary>
        /// Maps each address a source reports to that source, so several keys can point at one
        /// instance; the three app-value addresses all share one AppValueDataSource.
        /// </summary>
        Dictionary<String, IDataSource> myDataSourceMap;
        /// <summary>
        /// Only assigned by the schema constructor; after the parameterless one, Schema returns
        /// null.
        /// </summary>
        string mySchema;

        public AppDataSource()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so no two sources may
            // report the same address or construction fails.
            myDataSourceMap = new Dictionary<string, IDataSource>();
            IDataSource ds = new NonFinalFormsDataSource();
            foreach (String address in ds.Addresses)
            {
                myDataSourceMap.Add(address, ds);
            }
            ds = new StateTableDataSource();
            foreach (String address in ds.Addresses)
            {
                myDataSourceMap.Add(address, ds);
            }
            ds = new AppValueDataSource();
            foreach (string address in ds.Addresses)
            {
                myDataSourceMap.Add(address, ds);
            }
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the address map is built before the
        /// schema is stored.
        /// </summary>
        public AppDataSource(string schema)
            : this()
        {
            mySchema = schema;
        }
        #region CateValueDatasource interface implimentation

        public void AddChangedValueListener(CateChangedValueListener listener, CateContext context, string relativePath)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }

        public CateContext CreateContext(string relativePath, CateContext parentContext)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }

        public void DeleteContext(CateContext targetContext)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "localAddress"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public CateOption[] GetCateOptionList(string localAddress)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }

        public CateOption[] GetCateOptionList(string relativePath, CateContext context)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "localAddress"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public CateOption[] GetOptionList(String localAddress)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }
        /// <summary>
        /// Reads the value once through GetValue and stores that string in the new field, so later
        /// changes in the source are not seen by the field. An unknown or empty address throws
        /// before any field is created.
        /// </summary>
        public CateField GetField(string relativePath, CateContext context)
        {
            string sValue = GetValue(relativePath, context);
            // No validation is attached, consistent with GetValueValidation, which also returns
            // null.
            CateValueValidation cateValidation = null;

            // Given a path string and context pair, create a scalar field.
            return new DataSourceField(context, relativePath, this, cateValidation, sValue);
        }

        /// <summary>
        /// Picks the source by the address prefix and hands it the whole path unchanged, so each
        /// source decides what any text after the dot means.
        /// </summary>
        public string GetValue(string relativePath, CateContext context)
        {
            // An empty path is rejected with the same ArgumentNullException as a null one.
            if (relativePath == null || relativePath.Length == 0)
            {
                throw new ArgumentNullException("relativePath");
            }

            string sourceAddress;
            // Example: in 'nonfinalforms.status' the dot is at index 13, giving the key
            // 'nonfinalforms'. 'applicationname' has no dot and is its own key.
            int dot = relativePath.IndexOf(".");
            if (dot < 0)
            {
                sourceAddress = relativePath;
            }
            else
            {
                sourceAddress = relativePath.Substring(0, dot);
            }
            // The map uses the default, case-sensitive string comparer, so 'StateTable.name' is
            // rejected here.
            if (!myDataSourceMap.ContainsKey(sourceAddress))
            {
                throw new ArgumentException("Unsupported address: " + relativePath);
            }

            return (myDataSourceMap[sourceAddress]).GetValue(relativePath, context);
        }
        public CateValueValidation GetValueValidation(string relativePath, CateContext context)
        {
            return null;
        }

        /// <summary>
        /// Unlike GetValue, the whole path is the key here. Only an exact address such as
        /// 'statetable' is accepted, and 'statetable.name' throws.
        /// </summary>
        public CateContext[] ListContexts(string relativePath, CateContext parentContext)
        {
            if (relativePath == null || relativePath.Length == 0)
            {
                throw new ArgumentNullException("relativePath");
            }

            if (!myDataSourceMap.ContainsKey(relativePath))
            {
                throw new ArgumentException("Unsupported address: " + relativePath);
            }

            // For the app-value addresses the chosen source returns null rather than an array.
            return myDataSourceMap[relativePath].ListContexts(relativePath, parentContext);
        }

        public void RemoveChangedValueListener(CateChangedValueListener listener, CateContext context, string relativePath)
        {
            if (relativePath == null || relativePath.Length == 0)
            {
                throw new ArgumentNullException("relativePath");
            }
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            throw new NotImplementedException("This method has not been implemented!");
        }
        /// <summary>
        /// Null unless the schema constructor was used.
        /// </summary>
        public string Schema
        {
            get { return mySchema; }
        }

        public void SetValue(string relativePath, CateContext context, string inValue)
        {
            throw new NotImplementedException("This method has not been implemented!");
        }

        public void Terminate()
        {
            throw new NotImplementedException("This method has not been implemented!");
        }

        public SpcfList<CateDiagnosticError> RunDiagnosticCheck(string diagnosticId, CateContext context)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the same constant for every path without consulting any source;
        /// DataSourceField.FieldValueState reports the same value.
        /// </summary>
        public CateFieldValueState GetFieldValueState(string relativePath, CateContext context)
        {
            return CateFieldValueState.CATE_VALUE_EXTERNAL_ERROR_SET;
        }

        #endregion
    }
}
