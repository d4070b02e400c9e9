using System;

namespace Intuit.Engine.Cate.Datasource
{
    /// <summary>
    /// One entry in a field's option list; options can nest through Children.
    /// </summary>
    public interface CateOption
    {
        String Id
        {
            get;
        }

        String ShortName
        {
            get;
        }

        String LongName
        {
            get;
        }

        String Storage
        {
            get;
        }

        String FieldAddress
        {
            get;
        }

        /// <summary>
        /// Write-only; IsSelected reads selection, including the children.
        /// </summary>
        bool Selected
        {
            set;
        }

        CateOption[] Children
        {
            get;
        }

       /**
        * Recursively get selected option of the children and return TRUE if any.
        */
		bool IsSelected();
    }
}
