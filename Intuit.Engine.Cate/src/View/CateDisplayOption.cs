using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Provides a wrapper to bind a CateOption to a display view control.
	/// </summary>
	public interface CateDisplayOption
	{
		/// <summary>
		/// Returns true if the option is selected, false otherwise.
		/// </summary>
		bool IsSelected();

		/// <summary>
		/// Returns the id for the option.
		/// </summary>
		string Id{get;}

		/// <summary>
		/// Returns the storage value for the option.
		/// </summary>
		string Storage{get;}

		/// <summary>
		/// Returns the field address componenet of the Api.
		/// </summary>
		string FieldAddress {get;}

		/// <summary>
		/// Returns the display node.  This is a container which will contain
		/// formatting tags and text data.
		/// </summary>
		CateStyledNode DisplayText {get;}

		/// <summary>
		/// Returns the description for the option.
		/// </summary>
		CateStyledNode LongDisplayText {get;}

		/// <summary>
		/// Sets the option to appear selected.
		/// </summary>
		bool Selected
		{
			// Write-only. Read the current state with IsSelected.
			set;
		}
		
		
		/// <summary>
		/// Nested options, which allow hierarchical option lists.
		/// </summary>
		CateDisplayOption[] Children{get;}
	}

}
