/*
 * Exposes a TpsCateValueValidation through the Cate validation interface. Enumerations, maximum
 * length, minimum, maximum and message are read from the wrapped object on each call. Format,
 * ranges and tainted values are fixed as absent, and InRange and IsValid accept every input.
 */
using System;
using Intuit.Engine.Cate.Datasource.Validation;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public class DataSourceValidation : CateValueValidation
    {
        /// <summary>
        /// May be null. Only HasConstraints and EnumeratedValuesArray check for null, so the other
        /// members need HasConstraints to be true or they throw NullReferenceException.
        /// </summary>
        private TpsCateValueValidation myTpsValidation;

        public DataSourceValidation(TpsCateValueValidation tpsValidation)
        {
            myTpsValidation = tpsValidation;
        }

        public String[] EnumeratedValuesArray
        {
            get
            {
                if (myTpsValidation == null)
                    return null;
                if (myTpsValidation.EnumeratedValues == null) 
                    return null;

                // Copies into a fresh array in collection order, so a caller can change the result
                // without affecting the wrapped list. An empty list gives an empty array, not
                // null.
                string[] retVal = new string[myTpsValidation.EnumeratedValues.Count];
                int i = 0;
                foreach (String val in myTpsValidation.EnumeratedValues)
                {
                    retVal[i++] = val;
                }
                return retVal;
            }
        }

        public CateAbstractFormat Format
        {
            get { return null; }
        }

        public bool HasConstraints()
        {
            return myTpsValidation != null;
        }

        public bool HasEnumeratedValues()
        {
            // TpsCateValueValidation creates its list in its constructor and never replaces it, so
            // this is true for any wrapped instance, even one with no enumerations.
            return myTpsValidation.EnumeratedValues != null;
        }

        public bool HasFormat()
        {
            return false;
        }

        public bool HasMaximum()
        {
            // Maximum must not be null here, and an empty string counts as no maximum; HasMessage
            // and HasMinimum follow the same rule.
            return myTpsValidation.Maximum.Length > 0;
        }

        public bool HasMaximumLength()
        {
            // A length of zero or less means no limit.
            return myTpsValidation.MaximumLength > 0;
        }

        public bool HasMessage()
        {
            return myTpsValidation.Message.Length > 0;
        }

        public bool HasMinimum()
        {
            return myTpsValidation.Minimum.Length > 0;
        }

        public bool HasMultipleRanges()
        {
            return false;
        }

        public bool HasTaintedValues()
        {
            return false;
        }

        public bool InRange(string enteredValue)
        {
            return true;
        }

        public bool IsValid(string testValue)
        {
            return true;
        }

        public String Maximum
        {
            get { return myTpsValidation.Maximum; }
        }

        public int MaximumLength
        {
            get { return myTpsValidation.MaximumLength; }
        }

        public String Message
        {
            get { return myTpsValidation.Message; }
        }

        public String Minimum
        {
            get { return myTpsValidation.Minimum; }
        }

        public CateValueRange[] Ranges
        {
            get { return null; }
        }

        public String[] TaintedValues
        {
            get { return null; }
        }
    }
}
