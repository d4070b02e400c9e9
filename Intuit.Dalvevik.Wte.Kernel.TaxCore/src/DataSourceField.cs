/*
 * Represents one scalar value as a Cate field, bundling the context, address, source, validation
 * and value that AppDataSource.GetField gathers. The value is the string read at construction:
 * reading Value never goes back to the source, and setting it only replaces the stored string.
 * Address and DataAddress return the same stored address, and the field state is a fixed constant.
 */
using System;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Datasource.Event;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public class DataSourceField : CateField
    {
        CateContext myContext;
        String myDataAddress;
        /// <summary>
        /// Kept only to answer Datasource; no member of this class calls into it.
        /// </summary>
        CateValueDatasource myDataSource;
        /// <summary>
        /// Null when the field is created by AppDataSource.GetField, which passes no validation.
        /// </summary>
        CateValueValidation myValidation;
        String myValue;

        /// <summary>
        /// Leaves every member null, so Value, Context and the other properties return null.
        /// </summary>
        public DataSourceField()
        {
        }

        public DataSourceField(CateContext context, string dataAddress,
            CateValueDatasource dataSource, CateValueValidation validation, string sValue)
        {
            myContext = context;
            myDataAddress = dataAddress;
            myDataSource = dataSource;
            myValidation = validation;
            myValue = sValue;
        }
        public void AddChangedValueListener(CateChangedValueListener listener)
        {
            throw new NotImplementedException("This method has not been implemented.");
        }

        public void AddStaleValueListener(CateStaleValueListener listener)
        {
            throw new NotImplementedException("This method has not been implemented.");
        }

        public CateContext Context
        {
            get { return myContext; }
        }

        public String DataAddress
        {
            get { return myDataAddress; }
        }

        public CateValueDatasource Datasource
        {
            get { return myDataSource; }
        }

        public void RemoveChangedValueListener(CateChangedValueListener listener)
        {
            throw new NotImplementedException("This method has not been implemented.");
        }

        public void RemoveStaleValueListener(CateStaleValueListener listener)
        {
            throw new NotImplementedException("This method has not been implemented.");
        }

        public void Terminate()
        {
            throw new NotImplementedException("This method has not been implemented.");
        }

        public CateValueValidation Validation
        {
            get { return myValidation; }
        }

        /// <summary>
        /// The setter changes only this object and writes nothing to the source, so a later
        /// GetValue on the source still returns its own value.
        /// </summary>
        public String Value
        {
            get { return myValue; }
            set { myValue = value; }
        }
        public bool IsMultiValue()
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        public string[] Values
        {
            get
            {
                throw new NotSupportedException("The method or operation is not implemented.");
            }
            set
            {
                throw new NotSupportedException("The method or operation is not implemented.");
            }
        }

        public string Address
        {
            get { return myDataAddress; }
        }

        /// <summary>
        /// Same constant as AppDataSource.GetFieldValueState, independent of the stored value.
        /// </summary>
        public CateFieldValueState FieldValueState
        {
            get { return CateFieldValueState.CATE_VALUE_EXTERNAL_ERROR_SET; }
        }
    }
}
