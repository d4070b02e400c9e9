/*
 * Adapts a display text, an id and a storage value into a Cate option, exposing the display text
 * as both the long and the short name. Children is always null, so these options form a flat list.
 */
using System;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public class DataSourceOption : CateOption
    {
        private String myDisplayValue;
        private String myId;
        private String myStorageValue;

        public DataSourceOption()
        {
        }
        /// <summary>
        /// Arguments come in the order display, id, storage, the same order as TpsCateOption's
        /// constructor.
        /// </summary>
        public DataSourceOption(String displayValue, String id, String storageValue)
        {
            myDisplayValue = displayValue;
            myId = id;
            myStorageValue = storageValue;
        }

        /// <summary>
        /// LongName and ShortName share one backing field, so setting either changes what both
        /// return.
        /// </summary>
        public String LongName
        {
            get { return myDisplayValue; }
            set { myDisplayValue = value; }
        }

        public String ShortName
        {
            get { return myDisplayValue; }
            set { myDisplayValue = value; }
        }

        public String Id
        {
            get { return myId; }
            set { myId = value; }
        }

        public String Storage
        {
            get { return myStorageValue; }
            set { myStorageValue = value; }
        }

        public String FieldAddress
        {
            get { throw new NotSupportedException("The method or operation is not implemented."); }
        }

        public bool IsSelected()
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public bool Selected
        {
            set { throw new NotSupportedException("The method or operation is not implemented."); }
        }

        public CateOption[] Children
        {
            get { return null; }
        }
    }
}
