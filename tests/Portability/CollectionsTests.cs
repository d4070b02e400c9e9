/*
 * Exercises the portability collections: hash map replace and lookup, array list order and search,
 * and stack order. It also checks tree map key ordering, linked hash map insertion order, and
 * sorting of lists and arrays.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Xunit;

namespace Client.Tests.Portability
{
    public class CollectionsTests
    {
        /// <summary>
        /// Compares with the arguments swapped, so sorting with it gives descending ordinal order.
        /// </summary>
        private class ReverseComparator : ISpcfComparator<string>
        {
            public int Compare(string a, string b) { return string.CompareOrdinal(b, a); }
        }

        [Fact]
        public void HashMapAddReplacesAndMissingKeyGivesNull()
        {
            SpcfHashMap<string, string> map = SpcfHashMap<string, string>.CreateInstance();
            // Add returns the value it replaced, so it gives null for a new key and "1" when "a"
            // is set again.
            Assert.Null(map.Add("a", "1"));
            Assert.Equal("1", map.Add("a", "2"));
            Assert.Equal("2", map.GetItem("a"));
            Assert.Null(map.GetItem("missing"));
            // A null key is looked up without throwing and, like a missing key, gives null.
            Assert.Null(map.GetItem(null));
            Assert.Equal(1, map.Size);
            Assert.Equal("2", map.Remove("a"));
            Assert.False(map.ContainsKey("a"));
        }

        [Fact]
        public void ArrayListKeepsOrderAndFindsItems()
        {
            SpcfArrayList<string> list = SpcfArrayList<string>.CreateInstance();
            list.Add("x");
            list.Add("y");
            list.Add("x");
            Assert.Equal(3, list.Size);
            Assert.Equal("y", list.GetItem(1));
            Assert.Equal(0, list.IndexOf("x"));
            // IndexOf finds the first "x" at 0 and LastIndexOf finds the later one at 2, because
            // duplicates are kept.
            Assert.Equal(2, list.LastIndexOf("x"));
            string joined = "";
            foreach (string s in list) joined += s;
            Assert.Equal("xyx", joined);
        }

        [Fact]
        public void StackPopsLastPushedFirst()
        {
            SpcfStack<string> stack = SpcfStack<string>.CreateInstance();
            stack.Push("a");
            stack.Push("b");
            Assert.Equal("b", stack.Peek());
            Assert.Equal("b", stack.Pop());
            Assert.Equal("a", stack.Pop());
            Assert.True(stack.Empty());
        }

        [Fact]
        public void TreeMapOrdersKeys()
        {
            // Keys are added out of order to show that the map sorts them, so FirstKey is "a" and
            // iteration gives "abc".
            SpcfTreeMap<string, int> map = SpcfTreeMap<string, int>.CreateInstance<string, int>();
            map.Add("b", 2);
            map.Add("c", 3);
            map.Add("a", 1);
            Assert.Equal("a", map.FirstKey());
            Assert.Equal("c", map.LastKey());
            Assert.Equal(3, map.GetItem("c"));
            string keys = "";
            for (ISpcfIterator<string> it = map.KeyList.Iterator; it.HasNext(); ) keys += it.Next();
            Assert.Equal("abc", keys);
        }

        [Fact]
        public void LinkedHashMapKeepsInsertionOrderOnReplace()
        {
            SpcfLinkedHashMap<string, int> map = SpcfLinkedHashMap<string, int>.CreateInstance<string, int>();
            map.Add("b", 1);
            map.Add("a", 2);
            map.Add("c", 3);
            // Replacing "b" returns its old value 1 but leaves "b" at the front, so after "a" is
            // removed the keys read "bc".
            Assert.Equal(1, map.Add("b", 4));
            Assert.Equal(2, map.Remove("a"));
            string keys = "";
            for (ISpcfIterator<string> it = map.KeyList.Iterator; it.HasNext(); ) keys += it.Next();
            Assert.Equal("bc", keys);
            Assert.Equal(4, map.GetItem("b"));
            Assert.Equal(2, map.Size);
        }

        [Fact]
        public void SortsListsWithComparatorAndArrays()
        {
            SpcfArrayList<string> list = SpcfArrayList<string>.CreateInstance();
            list.Add("a");
            list.Add("c");
            list.Add("b");
            SpcfCollectionsUtil.Sort(list, new ReverseComparator());
            // Ordinal descending order turns a, c, b into c, b, a.
            Assert.Equal(new object[] { "c", "b", "a" }, list.ToArray());

            int[] numbers = { 3, 1, 2 };
            // The array overload sorts in place in ascending order.
            SpcfArraysUtil.Sort(numbers);
            Assert.Equal(new[] { 1, 2, 3 }, numbers);
        }
    }
}
