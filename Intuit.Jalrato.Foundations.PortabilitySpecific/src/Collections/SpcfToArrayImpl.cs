using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;



namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// This method provides an array type collection of all the objects in the
    /// collection. The array is created and returned.
    /// </summary>
    public static class SpcfToArrayImpl
    {
        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is kept as an object (Should always default to this, unless a specific array type is 
        /// required). 
        /// </summary>
        /// <returns>
        /// object[] - the array collection of all the objects in the collection - of type object[]
        /// </returns>
        public static object [] ToArray( SpcfCollection<object> c )
        {
            SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");

            object[] oArray = null;
            
            // The empty case returns a fresh zero-length array and never enumerates c.
            if (c.Size == 0)
            {//return a zero length array
                return new object[0];
            }
            
            // The array is sized from Size before enumeration begins, so Size must match the
            // number of elements the enumeration yields.
            oArray = new object[c.Size];//otherwise create the amount of elements and return it

            int i = 0;
            foreach (object element in c)
            {
                    oArray[i++] = element;
                    
            }

            return oArray;
        }

        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is preprogramed prior to the call..
        /// </summary>
        /// <typeparam name="E">The object declared type that will define the array</typeparam>
        /// <param name="a">This is the array of objects that the object collection will be placed into</param>
        /// <param name="c"></param>
        /// <returns>
        /// The array type collection of all the objects in the collection - of type E[]
        /// </returns>
        public static E[] ToArray<E>( E[] a, SpcfCollection<object> c )
        {
            // Null input causes inconsistent behavior
            SpcfParamValidator.CheckIsNotNull(a, "Array Argument");
            SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");

            // if the passed array is not of the correct type and not of the correct size the expected behaviour is to create a new
            // array rather than just set the new array in. ....
            E[] oArray = InitializeArray(a, c.Size);
            // A zero-length result can only be the caller's own empty array, which happens when
            // both that array and the collection are empty.
            if (oArray.Length == 0)
                return oArray;
            
            int i = 0;
            foreach (object element in c)
            {
                E castTypeElement = default(E);
                try
                {
                    // Casting from object either unboxes or checks the reference. A mismatched
                    // element, or a null element when E is a value type, throws and is rethrown as
                    // SpcfClassCastException.
                    castTypeElement = (E)element;
                }
                catch (Exception exc)
                {
                    throw new SpcfClassCastException("Collection element type not convertable to fixed element type.", exc);
                }
                oArray[i++] = castTypeElement;
            }

            return oArray;
        }



        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is kept as an object (Should always default to this, unless a specific array type is 
        /// required). 
        /// </summary>
        /// <returns>
        /// object[] - the array collection of all the objects in the collection - of type object[]
        /// </returns>
        /// 
        public static object[] ToArray<T>( SpcfCollection<T> c )
        {
            SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");

            object[] oArray = null;
            
            if (c.Size == 0)
            {//return a zero length array
                return new object[0];
            }
            
            // The same sizing rule applies here: Size must equal the number of elements
            // enumerated.
            oArray = new object[c.Size];//otherwise create the amount of elements and return it

            int i = 0;
            foreach (T element in c)
            {
                oArray[i++] = element;
                
            }

            return oArray;
        }


        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is preprogramed prior to the call..
        /// </summary>
        /// <typeparam name="E">The object declared type that will define the array</typeparam>
        /// <param name="a">This is the array of objects that the object collection will be placed into</param>
        /// <param name="c"></param>
        /// <returns>
        /// The array type collection of all the objects in the collection - of type E[]
        /// </returns>
        public static E[] ToArray<E, T>( E[] a, SpcfCollection<T> c )
        {
            // Null input causes inconsistent behavior
            SpcfParamValidator.CheckIsNotNull(a, "Array Argument");
            SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");

            // if the passed array is not of the correct type and not of the correct size the
            // expected behavior is to create a new array rather than just set the new array in. ....
            E[] oArray = InitializeArray(a, c.Size);
            if (oArray.Length == 0)
                return oArray;
            
            int i = 0;
            foreach (T element in c)
            {
                object e = element;
                E castTypeElement = default(E);
                try
                {
                    // The cast follows the same rules as the non-generic overload, and failures
                    // surface as SpcfClassCastException.
                    castTypeElement = (E)e;
                }
                catch(Exception exc)
                {
                    throw new SpcfClassCastException("Collection element type not convertable to fixed element type.", exc);
                }
                oArray[i++] = castTypeElement;
            }

            return oArray;
        }

        #region PRIVATE helper methods
        /// <summary>
        /// Please note: this method will return the original array if it is valid (not null and 
        /// same size as requested size)
        /// if not it will return a new array populated with zeros of the requested size
        /// </summary>
        /// <typeparam name="E"></typeparam>
        /// <param name="a"></param>
        /// <param name="requestedSize"></param>
        /// <returns></returns>
        private static E[] InitializeArray<E>(E[] a, int requestedSize)
        {
            
            // if the Clear list is empty we want a empty array returned instead of a
            // zero filled array of length requestedSize
            E[] oArray = a;
            // For an empty collection the caller's array is returned with every slot reset. For
            // example, a string[3] comes back holding three nulls.
            if (requestedSize == 0)
            {
                if (oArray.Length > 0)
                {
                    Array.Clear(oArray, 0, oArray.Length);
                }
                return oArray;
            }
            if (oArray.Length < requestedSize)
            {
                // An array that is too short is replaced by a new one of exactly the needed size.
                // It uses a's runtime element type, so a string[] passed as object[] still yields
                // a string[]. For example, a length 1 array and 3 elements give a new length 3
                // array.
                oArray = (E[])Array.CreateInstance(a.GetType().GetElementType(), requestedSize);
            }
            else
            {
                // An array that is long enough is reused and cleared in full, so slots past the
                // collection's count hold default(E). For example, a length 5 array and 3 elements
                // leave indexes 3 and 4 at default.
                Array.Clear(oArray, 0, oArray.Length);
            }

            return oArray;
        }
        #endregion PRIVATE helper methods

    }
}
