/*
 * Defines plain data carriers for values passed between the Tps side and the Cate data sources.
 * They cover a context, both as a struct and as a class, a value validation, a value that bundles
 * address, context, text and validation, and an option. No constructor or setter checks its input;
 * each property stores what it is given. DataSourceValidation reads TpsCateValueValidation, and
 * TpsCateOption's fields line up with DataSourceOption's constructor parameters.
 */
using System;
using System.Collections.Generic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Dalvevik.Wte.Kernel.WorkItems;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// A value type, so copies are independent. default(TpsCateContextStruct) has null schema, id
    /// and path, unlike the class below, whose parameterless constructor uses empty strings.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct TpsCateContextStruct
    {
        public TpsCateContextStruct(String schema, String id, String path)
        {
            mySchema = schema;
            myId = id;
            myPath = path;
        }
        private String mySchema;
        public String Schema
        {
            get { return mySchema; }
            set { mySchema = value; }
        }

        private String myId;
        public String Id
        {
            get { return myId; }
            set { myId = value; }
        }

        private String myPath;
        public String Path
        {
            get { return myPath; }
            set { myPath = value; }
        }
    }

    /// <summary>
    /// A reference type, so every holder of one instance sees changes made through its setters.
    /// </summary>
    public sealed class TpsCateContext
    {
        public TpsCateContext()
        {
            // Empty strings rather than null, so reading Length on these properties does not throw
            // on a fresh instance.
            mySchema = "";
            myId = "";
            myPath = "";
        }

        public TpsCateContext(String schema, String id, String path)
        {
            mySchema = schema;
            myId = id;
            myPath = path;
        }

        private String mySchema;
        public String Schema
        {
            get { return mySchema; }
            set { mySchema = value; }
        }

        private String myId;
        public String Id
        {
            get { return myId; }
            set { myId = value; }
        }

        private String myPath;
        public String Path
        {
            get { return myPath; }
            set { myPath = value; }
        }
    }

    public sealed class TpsCateValueValidation
    {
        private int myMaximumLength;
        private String myFormat;
        private String myMessage;
        private String myMinimum;
        private String myMaximum;

        /// <summary>
        /// Created once in the constructor and never replaced, so EnumeratedValues is never null
        /// and DataSourceValidation.HasEnumeratedValues reports true for any instance.
        /// </summary>
        private List<String> myEnumeratedValues;

        /// <summary>
        /// Only the list is set up here; MaximumLength starts at 0 and the strings at null.
        /// DataSourceValidation's HasMaximum, HasMinimum and HasMessage need those strings set
        /// before they are called.
        /// </summary>
        public TpsCateValueValidation()
        {
            myEnumeratedValues = new List<String>();
        }

        public int MaximumLength
        {
            get { return myMaximumLength; }
            set { myMaximumLength = value; }
        }

        public String Format
        {
            get { return myFormat; }
            set { myFormat = value; }
        }

        public String Message
        {
            get { return myMessage; }
            set { myMessage = value; }
        }

        public String Minimum
        {
            get { return myMinimum; }
            set { myMinimum = value; }
        }

        public String Maximum
        {
            get { return myMaximum; }
            set { myMaximum = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy. AddEnumeration appends to it and duplicates are kept.
        /// </summary>
        public ICollection<String> EnumeratedValues
        {
            get { return myEnumeratedValues; }
        }

        public void AddEnumeration(String value)
        {
            myEnumeratedValues.Add(value);
        }
    }

    public sealed class TpsCateValue
    {
        TpsCateContext myContext;
        TpsCateValueValidation myTpsCateValueValidation;
        String myDataAddress;
        String myValue;

        /// <summary>
        /// Leaves every member null.
        /// </summary>
        public TpsCateValue() { }

        public TpsCateValue(String dataAddress, TpsCateContext context, 
            String value, TpsCateValueValidation validation)
        {
            myDataAddress = dataAddress;
            myContext = context;
            myValue = value;
            myTpsCateValueValidation = validation;
        }

        public TpsCateContext Context
        {
            get { return myContext; }
            set { myContext = value; }
        }

        public TpsCateValueValidation ValueValidation
        {
            get { return myTpsCateValueValidation; }
            set { myTpsCateValueValidation = value; }
        }

        public String DataAddress
        {
            get { return myDataAddress; }
            set { myDataAddress = value; }
        }

        public String Value
        {
            get { return myValue; }
            set { myValue = value; }
        }
    }

    /// <summary>
    /// A struct whose constructor sets all three fields; default(TpsCateOption) leaves them null.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct TpsCateOption
    {
        private String myDisplayValue;

        public String DisplayValue
        {
            get { return myDisplayValue; }
            set { myDisplayValue = value; }
        }

        private String myId;

        public String Id
        {
            get { return myId; }
            set { myId = value; }
        }

        private String myStorageValue;

        public String StorageValue
        {
            get { return myStorageValue; }
            set { myStorageValue = value; }
        }

        public TpsCateOption(String displayValue, String id, String storageValue)
        {
            myDisplayValue = displayValue;
            myId = id;
            myStorageValue = storageValue;
        }
    }
}
