using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Event;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// The majority of CATE elements which are interactive with the user are
	/// represented by a CateControl.
	/// </summary>
	public interface CateControl : ControlDefinition, CateElement, CateStyleCapable
	{
		/// <summary>
		/// Returns the stored value if it varies from the current value.
		/// </summary>
		string GetValue(CateContext context);

		/// <summary>
		/// Updates the value in the control DescriptiveValue and 
		/// NormalizedRawValue properties.  There are a series of validation
		/// checks which occur when setting the value.
		/// </summary>
		void SetValue(CateContext context, string newValue);
		/// <summary>
		/// Tells whether OptionIterator has choices to offer.
		/// </summary>
		bool HasOptionList();

		/// <summary>
		/// The value in the control's own context. GetValue and SetValue take an explicit context
		/// instead.
		/// </summary>
		string Value { get; set; }

		CateValueValidation ValueValidation { get; }
		
		CateOptionIterator OptionIterator {get;}

		CateContext Context {get;}

		CateFieldValueState FieldValueState {get;}

		/// <summary>
		/// Fires the control's callback action, which goes out through the session's
		/// CateCallbackHandler.
		/// </summary>
		void InvokeCallback();

        //Gets the client events
        ClientEvent[] Events{get;}
	}
}
