using System;
using System.Text;
using Intuit.Dalvevik.Map;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Datasource.Validation;
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// XKernel version of the TPS datasource adapter
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "TpsDataSource")]
    public class TpsDataSource : CateValueDatasource
    {
        /// <summary>
        /// the datasource schema
        /// </summary>
        private string mySchema;

        /// <summary>
        /// ctor
        /// </summary>
        public TpsDataSource()
        {
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="schema"></param>
        public TpsDataSource(string schema)
        {
            // This becomes the Schema returned to CATE; the parameterless constructor leaves it
            // null.
            mySchema = schema;
        }
        #region CateDataSource Members

        /// <summary>
        /// add a listener on an address
        /// </summary>
        /// <param name="listener"></param>
        /// <param name="context"></param>
        /// <param name="relativePath"></param>
        public void AddChangedValueListener(CateChangedValueListener listener, CateContext context, string relativePath)
        {
            // Change listeners are not supported; callers get NotImplementedException.
            throw new NotImplementedException("This method has not been implemented!");
        }
        
        /// <summary>
        /// create a context below an optional parent context
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="parentContext"></param>
        /// <returns></returns>
        public CateContext CreateContext(string relativePath, CateContext parentContext)
        {
            StringBuilder builder;
            
            // Null and empty paths are both rejected, and both report ArgumentNullException.
            if (null == relativePath || 0 == relativePath.Length)
            {
                builder = new StringBuilder();
                builder.AppendFormat("TpsDataSource:CateValueDatasource.CreateContext(relativePath=null,); Throwing ArgumentNullException exception ");
                Logger.Instance().Fatal(builder.ToString());
                throw new ArgumentNullException("relativePath");
            }
            
            TpsCateContext lContext;
            
            if (null == parentContext)
            {
                if (Logger.Instance().IsTraceEnabled())
                {
                    builder = new StringBuilder();
                    builder.AppendFormat("TpsDataSource:CateValueDatasource.CreateContext(relativePath={0},parentContext=null)", relativePath);
                    Logger.Instance().Trace(builder);
                }
                
                // A null parent creates the context at top level in the TPS data source.
                lContext = AppInteropShared.Instance.TpsDataSourceInterface.CreateContext(relativePath, null);
            }
            else
            {
                if (Logger.Instance().IsTraceEnabled())
                {
                    builder = new StringBuilder();
                    builder.AppendFormat("TpsDataSource:CateValueDatasource.CreateContext(relativePath={0},parentContext=(schema={1},id={2}))", relativePath, parentContext.DatasourceSchema, parentContext.Id);          
                    Logger.Instance().Trace(builder);                    
                }
                // Only schema and id are carried over; the path is left empty because the new
                // context is addressed by relativePath.
                TpsCateContext lParentContext = new TpsCateContext(parentContext.DatasourceSchema, parentContext.Id, "");
                lContext = AppInteropShared.Instance.TpsDataSourceInterface.CreateContext(relativePath, lParentContext); 
            }           
            // The TPS context is re-wrapped as a CATE context, so callers never hold the interop
            // type.
            return new DataSourceContext(lContext.Schema, lContext.Id);
        }

        /// <summary>
        /// delete a single instance of a context, passed in context must exist or a NullReference exception will be thrown.
        /// </summary>
        /// <param name="targetContext"></param>
        public void DeleteContext(CateContext targetContext)
        {
            // Fail fast on a null context.
            if (null == targetContext)
            {
                Logger.Instance().Fatal("TpsDataSource:CateValueDatasource.DeleteContext(targetContext=null)");
                throw new ArgumentNullException("targetContext");
            }

            // The target is rebuilt from schema and id only; whether the context exists is left to
            // the TPS interface.
            TpsCateContext lTargetContext = new TpsCateContext(targetContext.DatasourceSchema, targetContext.Id, "");
            AppInteropShared.Instance.TpsDataSourceInterface.DeleteContext(lTargetContext);
        }

        /// <summary>
        /// get a list of cate options for a list element cate, a subcontract of cate
        /// </summary>
        /// <param name="localAddress"></param>
        /// <returns></returns>
        public CateOption[] GetCateOptionList(string localAddress)
        {
            // Uses a default context rather than null, so the overload below always builds a TPS
            // context from it.
            return GetCateOptionList(localAddress, new DataSourceContext());
            
        }

        /// <summary>
        /// get a list of cate options for a list element cate, a subcontract of cate
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public CateOption[] GetCateOptionList(string relativePath, CateContext context)
        {
            TpsCateContext lInContext = null;

            // A null context is passed on as null, unlike GetField and SetValue, which pass an
            // empty TPS context.
            if (null != context)
            {
                lInContext = new TpsCateContext(context.DatasourceSchema, context.Id, "");
            }

            System.Collections.Generic.ICollection<TpsCateOption> lOptions = AppInteropShared.Instance.TpsDataSourceInterface.GetCateOptionList(relativePath, lInContext);

            // Sized from Count before enumeration, so the collection must not change during the
            // copy.
            CateOption[] resultOptions = new DataSourceOption[lOptions.Count];

            int i = 0;
            foreach (TpsCateOption lOption in lOptions)
            {
                resultOptions[i] = new DataSourceOption(lOption.DisplayValue, lOption.Id, lOption.StorageValue);
                i++;
            }
            
            return resultOptions;
        }
        
        /// <summary>
        /// returns a single Cate; a cate is a named data address
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public CateField GetField(string relativePath, CateContext context)
        {
            StringBuilder builder;
            // Same null-or-empty rule as CreateContext.
            if (null == relativePath || 0 == relativePath.Length)
            {
                builder = new StringBuilder();
                builder.AppendFormat("TpsDataSource:CateValueDatasource.GetField(relativePath=null,); Throwing ArgumentNullException exception ");
                Logger.Instance().Fatal(builder.ToString());
                throw new ArgumentNullException("relativePath");
            }
            // Stays null; fields returned from here carry no validation.
            CateValueValidation lVal = null;

            // get the value 
            TpsCateContext lInContext = new TpsCateContext();
            // Without a context an empty TPS context is sent rather than null.
            if (null != context)
            {
                lInContext.Schema = context.DatasourceSchema;
                lInContext.Id = context.Id;
                lInContext.Path = "";
            }

            // Guarded by the info level but written at trace level, so the message appears only
            // when both levels are on.
            if (Logger.Instance().IsInfoEnabled())
            {
                builder = new StringBuilder();
                builder.AppendFormat(
                    "TpsDataSource:CateValueDatasource.GetField(relativePath={0},context={1})",
                    relativePath,
                    null != context ? context.Id : "null");
                Logger.Instance().Trace(builder.ToString());
            }
            
            // The returned context, not the one passed in, is used for the field, so the address
            // may resolve to a different context.
            TpsCateValue lResult = AppInteropShared.Instance.TpsDataSourceInterface.GetCateValue(relativePath, lInContext, true);

            return new DataSourceField(new DataSourceContext(lResult.Context.Schema, lResult.Context.Id), lResult.DataAddress, this, lVal, lResult.Value);
        }

        /// <summary>
        /// return a string value for a cate, a cate is a named data element
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GetValue(string relativePath, CateContext context)
        {
            // Checked here as well as in GetField so the failure names this call without the fatal
            // log.
            if (null == relativePath || 0 == relativePath.Length)
            {
                throw new ArgumentNullException("relativePath");
            }

            return GetField(relativePath, context).Value;
        }

        /// <summary>
        /// get the value validation for a cate; always returns null
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public CateValueValidation GetValueValidation(string relativePath, CateContext context)
        {
            // The TPS validation is fetched and discarded; callers always get null.
            AppInteropShared.Instance.TpsDataSourceInterface.GetValueValidation(relativePath);
            return null;
        }

        /// <summary>
        /// returns a list of context info - context is a uniquely named and numbered instance of a collection of cates
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="parentContext"></param>
        /// <returns></returns>
        public CateContext[] ListContexts(string relativePath, CateContext parentContext)
        {
            // A null parent throws NullReferenceException here, as there is no argument check.
            TpsCateContext lInContext = new TpsCateContext(parentContext.DatasourceSchema, parentContext.Id, "");
            
            System.Collections.Generic.ICollection<TpsCateContextStruct> lContexts = AppInteropShared.Instance.TpsDataSourceInterface.ListContexts(relativePath, lInContext);
            // Same sizing rule as GetCateOptionList; an empty result yields an empty array.
            CateContext[] lResultContexts = new CateContext[lContexts.Count];
                        
            int i = 0;
            foreach(TpsCateContextStruct lContext in lContexts)
            {
                lResultContexts[i] = new DataSourceContext(lContext.Schema, lContext.Id);
                i++;
            }
            return lResultContexts;
        }

        /// <summary>
        /// remove a listener on an address
        /// </summary>
        /// <param name="listener"></param>
        /// <param name="context"></param>
        /// <param name="relativePath"></param>
        public void RemoveChangedValueListener(CateChangedValueListener listener, CateContext context, string relativePath)
        {
            // Fail-fast preconditions.
            if (null == relativePath || 0 == relativePath.Length)
            {
                // Arguments are checked first, so bad input gets ArgumentNullException before the
                // NotImplementedException below.
                throw new ArgumentNullException("relativePath");
            }

            if (null == context)
            {
                throw new ArgumentNullException("context");
            }

            throw new NotImplementedException("This method has not been implemented!");
        }

        /// <summary>
        /// return the datasource schema to CATE as a localname
        /// </summary>
        public string Schema
        {
            get
            {
                return mySchema;
            }
        }

        /// <summary>
        /// save a string value to a cate - persists to tps 
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="context"></param>
        /// <param name="inValue"></param>
        public void SetValue(string relativePath, CateContext context, string inValue)
        {
            // Fail-fast preconditions.
            if (null == relativePath || 0 == relativePath.Length)
            {
                throw new ArgumentNullException("relativePath");
            }

            // Same context mapping as GetField: with no context an empty TPS context is written
            // to.
            TpsCateContext lContext = new TpsCateContext();
            if (null != context)
            {
                lContext.Schema = context.DatasourceSchema;
                lContext.Id = context.Id;
                lContext.Path = "";
            }

            AppInteropShared.Instance.TpsDataSourceInterface.SetValue(relativePath, lContext, inValue );
        }
        
        /// <summary>
        /// terminate datasource processing
        /// </summary>
        public void Terminate()
        {
            // Termination is not supported and always throws.
            throw new NotImplementedException("This method has not been implemented!");
        }

        #endregion


        /// <summary>
        /// RunDiagnocsticCheck - added for CATE 2007.04.09.0198
        /// </summary>
        /// <param name="diagnosticId"></param>
        /// <param name="context"></param>
        /// @return Intuit.Jalrato.Foundations.Portability.Collections.SpcfList<Intuit.Engine.Cate.Datasource.CateDiagnosticError>
        public Intuit.Jalrato.Foundations.Portability.Collections.SpcfList<Intuit.Engine.Cate.Datasource.CateDiagnosticError> RunDiagnosticCheck(string diagnosticId, Intuit.Engine.Cate.Datasource.CateContext context)
        {
            // Diagnostic checks are not supported and always throw.
            throw new NotImplementedException("The method or operation is not implemented.");            
        }

        /// <summary>
        /// GetFieldValueState - added for CATE 2007.04.09.0198
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="context"></param>
        /// @return Intuit.Engine.Cate.Datasource.CateFieldValueState
        public Intuit.Engine.Cate.Datasource.CateFieldValueState GetFieldValueState(string relativePath, Intuit.Engine.Cate.Datasource.CateContext context)
        {
            // Always reports no-item-default, whatever the path or context.
            return CateFieldValueState.FVS_NO_ITEM_DEFAULT;
        }
    }
}
