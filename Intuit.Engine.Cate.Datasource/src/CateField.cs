/*
 * A field in a context with an address, a value state and its validation rules, holding either a
 * single Value or an array of Values. It keeps changed-value and stale-value listeners that
 * callers register and unregister through matching add and remove methods.
 */
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Datasource.Event;

namespace Intuit.Engine.Cate.Datasource
{
	public interface CateField
	{
        string Value
        { 
            get; set;
        }

		/// <summary>  Specifies Multi-Value information is available. </summary>
		bool IsMultiValue();

        string[] Values
        { 
            get; set;
        }

        string Address
        {
            get;
        }

        CateContext Context
        {
            get;
        }

        CateFieldValueState FieldValueState
        {
            get;
        }

        CateValueValidation Validation
        {
            get;
        }

		/// <summary>
		/// Each add method has a matching remove method; detach a listener through the remove
		/// method of the same kind.
		/// </summary>
		void AddChangedValueListener(CateChangedValueListener listener);

		void RemoveChangedValueListener(CateChangedValueListener listener);
		
		void AddStaleValueListener(CateStaleValueListener listener);
		
		void RemoveStaleValueListener(CateStaleValueListener listener);
		
		void Terminate();
    }
}
