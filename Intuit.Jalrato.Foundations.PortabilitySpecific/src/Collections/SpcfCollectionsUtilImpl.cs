using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
   /// 
   /// <exclude>
   /// Source configured to exclude methods with this tag from API doc.
   /// </exclude>
   ///
   public class SpcfCollectionsUtilImpl : SpcfCollectionsUtil
   {
      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override SpcfSet<T> DoEmptySet<T>()
      {
         // One shared empty instance is returned per element type.
         return SpcfEmptySetImpl<T>.Instance;
      }

      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override SpcfList<T> DoEmptyList<T>()
      {
         return SpcfEmptyListImpl<T>.Instance;
      }

      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override SpcfMap<K, V> DoEmptyMap<K, V>()
      {
         return SpcfEmptyMapImpl<K, V>.Instance;
      }

      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override void DoSort<T>(SpcfList<T> list)
      {
         SpcfParamValidator.CheckIsNotNull(list, "List Argument");

         // An empty list is left untouched. Otherwise the list is sorted through an array copy,
         // and the results are written back by index so the same list instance is reordered.
         if(list.Size > 0)
         {
            // The array is sized to Size so that ToArray fills it exactly.
            var array = list.ToArray(new T[list.Size]);
            SpcfArraysUtil.Sort(array);

            for(int i = 0; i < array.Length; i += 1)
            {
               list.SetItem(i, array[i]);
            }
         }
      }

      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override void DoSort<T>(SpcfList<T> list, ISpcfComparator<T> comparator)
      {
         SpcfParamValidator.CheckIsNotNull(list, "List Argument");
         SpcfParamValidator.CheckIsNotNull(comparator, "Comparator Argument");

         if(list.Size > 0)
         {
            var array = list.ToArray(new T[list.Size]);
            SpcfArraysUtil.Sort(array, comparator);

            for(int i = 0; i < array.Length; i += 1)
            {
               list.SetItem(i, array[i]);
            }
         }
      }

      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override int DoSearch<T>(SpcfList<T> list, T obj)
      {
         SpcfParamValidator.CheckIsNotNull(list, "List Argument");

         // A null target is found with IndexOf instead of SpcfArraysUtil.Search, so it never
         // reaches a comparator. The result is the first null's index, or whatever IndexOf returns
         // when there is none.
         if(obj == null)
            return list.IndexOf(obj);

         // An empty list gives -1. Otherwise the result is Search run on a snapshot copy of the
         // list.
         int index = -1;

         if(list.Size > 0)
         {
            var array = list.ToArray(new T[list.Size]);
            index = SpcfArraysUtil.Search(array, obj);
         }

         return index;
      }

      /// 
      /// <exclude>
      /// Source configured to exclude methods with this tag from API doc.
      /// </exclude>
      /// 
      protected override int DoSearch<T>(SpcfList<T> list, T obj, ISpcfComparator<T> c)
      {
         SpcfParamValidator.CheckIsNotNull(list, "List Argument");
         SpcfParamValidator.CheckIsNotNull(c, "Comparator Argument");

         // As in the overload above, a null target bypasses the comparator and uses IndexOf.
         if(obj == null)
            return list.IndexOf(obj);

         int index = -1;

         if(list.Size > 0)
         {
            var array = list.ToArray(new T[list.Size]);
            index = SpcfArraysUtil.Search(array, obj, c);
         }

         return index;
      }
   }
}
