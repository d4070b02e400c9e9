using System;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Datasource
{
    /// <summary>
    /// Source of field values, contexts, options and diagnostics, addressed by a path relative to a
    /// context.
    /// </summary>
    public interface CateValueDatasource
    {
		/// <summary>
		/// Paths are resolved relative to the given context; CreateContext and ListContexts resolve
		/// them relative to a parent context.
		/// </summary>
		CateValueValidation GetValueValidation(String relativePath, CateContext context);

        CateField GetField(String relativePath, CateContext context);
 
        /**
		* This is only intended to be used by the CATE framework developers.  Any code that relies on this types
		* values should allow us the ability to refactor them out of the framework and not use it to make exceptions 
		* for things going in and out of state, currently.
		*/
        CateFieldValueState GetFieldValueState(String relativePath, CateContext context);

        String GetValue(String relativePath, CateContext context);

        /// <summary>
        /// Writes a raw string.
        /// </summary>
        void SetValue(String relativePath, CateContext context, String inValue);

        /// <summary>  Create a child context per occurrence of fields in the data, under specified 
        /// parent context, according to the given relative path.
        /// </summary>
        /// <param name="relativePath">Relative path from the parent context to child context.
        /// </param>
        /// <param name="parentContext">Parent context associated with
        /// given relative path.
        /// </param>
        CateContext CreateContext(String relativePath, CateContext parentContext);

		/// <summary>  Delete child context specified by given context handle. </summary>
		void DeleteContext(CateContext targetContext);

        /// <summary>
        /// Returns the child contexts at the path under the parent.
        /// </summary>
        CateContext[] ListContexts(String relativePath, CateContext parentContext);

        /// <summary>  Registers listener to this datasource with record index, specified context and relative path
        /// parameter. According to record index set in listener, send event to all
        /// objects that are interested in getting notified that field(s) have changed.
        /// If event is sent by other object other than datasource, then receiver list gets the value
        /// from datasource if index of listener matches index of source generating event.
        /// 
        /// </summary>
        void AddChangedValueListener(CateChangedValueListener listener, CateContext context, String relativePath);

		/// <summary>  Unregisters listener from this datasource and unbinds with record index,
		/// specified context and relative path parameter. 
		/// </summary>
		void RemoveChangedValueListener(CateChangedValueListener listener, CateContext context, String relativePath);

        /// <summary>  Retrieves the list of <code>CateOption</code>s for a particular field, given context and specified path.
        /// 
        /// </summary>
        CateOption[] GetCateOptionList(String relativePath, CateContext context);

        /// <summary>
        /// Runs the named diagnostic in the given context and returns one entry per error found.
        /// </summary>
        SpcfList<CateDiagnosticError> RunDiagnosticCheck(string diagnosticId, CateContext context);
 
        /// <summary>
        /// Ends the datasource's use.
        /// </summary>
        void Terminate();

        String Schema
        {
            get;
        }

    }
}
