/*
 * Abstract mutable string type. Every static CreateInstance overload forwards its arguments to
 * SpcfFactory.Instance, and every instance member is abstract. Bounds handling, regex syntax,
 * encodings and capacity growth therefore all come from the implementation the factory supplies.
 * The editing methods are declared to return SpcfStringBuilder, so calls can be chained on the
 * returned value.
 */
using System;

using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability
{
    public abstract class SpcfStringBuilder : IComparable {
        public static SpcfStringBuilder CreateInstance() {
            return SpcfFactory.Instance.CreateStringBuilder();
        }

        public static SpcfStringBuilder CreateInstance(String str) {
            return SpcfFactory.Instance.CreateStringBuilder(str);
        }

        public static SpcfStringBuilder CreateInstance(SpcfStringBuilder sb) {
            return SpcfFactory.Instance.CreateStringBuilder(sb);
        }

        public static SpcfStringBuilder CreateInstance(char[] buffer) {
            return SpcfFactory.Instance.CreateStringBuilder(buffer);
        }

        public static SpcfStringBuilder CreateInstance(int capacity) {
            return SpcfFactory.Instance.CreateStringBuilder(capacity);
        }

        /// <summary>
        /// The byte-array overloads take a slice given by offset and length; this one leaves the
        /// character encoding to the implementation, and the next one names it with an
        /// SpcfEncoding.
        /// </summary>
        public static SpcfStringBuilder CreateInstance(byte[] buffer, int offset, int length) {
            return SpcfFactory.Instance.CreateStringBuilder(buffer, offset, length);
        }

        public static SpcfStringBuilder CreateInstance(byte[] buffer, int offset, int length, SpcfEncoding encoding) {
            return SpcfFactory.Instance.CreateStringBuilder(buffer, offset, length, encoding);
        }

        /// <summary>
        /// CompareTo(Object) satisfies IComparable, while CompareToString takes a plain string
        /// directly.
        /// </summary>
        public abstract int CompareTo(Object o);
        public abstract int CompareToString(String s);
        public abstract char CharAt(int index);
        public abstract SpcfStringBuilder SetCharAt(int index, char ch);
        public abstract SpcfStringBuilder SetToUpperCase();
        public abstract SpcfStringBuilder SetToUpperCase(SpcfLocaleInfo locale);
        public abstract SpcfStringBuilder SetToLowerCase();
        public abstract SpcfStringBuilder SetToLowerCase(SpcfLocaleInfo locale);
        /// <summary>
        /// In each ReplaceAll and ReplaceFirst pair, the second overload adds an
        /// escapeMetaCharacters flag; how the shorter overload treats metacharacters is left to the
        /// implementation.
        /// </summary>
        public abstract SpcfStringBuilder ReplaceAll(String regex, String replacement);
        public abstract SpcfStringBuilder ReplaceAll(String regex, String replacement, Boolean escapeMetaCharacters);
        public abstract SpcfStringBuilder ReplaceFirst(String regex, String replacement);
        public abstract SpcfStringBuilder ReplaceFirst(String regex, String replacement, Boolean escapeMetaCharacters);
        public abstract SpcfStringBuilder Append(bool b);

        public abstract SpcfStringBuilder Append(char c);

        public abstract SpcfStringBuilder Append(int i);

        public abstract SpcfStringBuilder Append(long l);

        public abstract SpcfStringBuilder Append(float f);

        public abstract SpcfStringBuilder Append(double d);

        public abstract SpcfStringBuilder Append(Object o);

        public abstract SpcfStringBuilder Append(String f);

        public abstract SpcfStringBuilder Append(SpcfStringBuilder sb);

        public abstract SpcfStringBuilder Append(char[] str);

        public abstract SpcfStringBuilder Append(char[] str, int offset, int len);

        public abstract SpcfStringBuilder Insert(int offset, bool b);

        public abstract SpcfStringBuilder Insert(int offset, char c);

        public abstract SpcfStringBuilder Insert(int offset, int i);

        public abstract SpcfStringBuilder Insert(int offset, long l);

        public abstract SpcfStringBuilder Insert(int offset, float f);

        public abstract SpcfStringBuilder Insert(int offset, double d);

        public abstract SpcfStringBuilder Insert(int offset, Object o);

        public abstract SpcfStringBuilder Insert(int offset, String f);

        public abstract SpcfStringBuilder Insert(int offset, SpcfStringBuilder sb);

        public abstract SpcfStringBuilder Insert(int offset, char[] str);

        /// <summary>
        /// Here index is the position in this builder, and offset and len select the part of str to
        /// insert; the other Insert overloads use offset as the builder position.
        /// </summary>
        public abstract SpcfStringBuilder Insert(int index, char[] str, int offset, int len);

        public abstract SpcfStringBuilder DeleteCharAt(int index);

        /// <summary>
        /// Takes a start position and an end position, unlike the array overloads above, which take
        /// an offset and a length.
        /// </summary>
        public abstract SpcfStringBuilder Delete(int start, int end);

        public abstract SpcfStringBuilder Replace(int start, int end, String str);

        /// <summary>
        /// Length has a setter as well as a getter, so callers can change the length directly, not
        /// only by deleting characters.
        /// </summary>
        public abstract int Length { get; set; }

        /// <summary>
        /// These take oldValue and newValue strings, unlike the regex parameter of ReplaceAll and
        /// ReplaceFirst.
        /// </summary>
        public abstract SpcfStringBuilder ReplaceAllStrings(String oldValue, String newValue);

        public abstract SpcfStringBuilder ReplaceFirstString(String oldValue, String newValue);

        /// <summary>
        /// Asks for room of at least minimumCapacity; the Capacity property reports the current
        /// figure.
        /// </summary>
        public abstract void EnsureCapacity(int minimumCapacity);

        public abstract byte[] Bytes { get; }

        public abstract int Capacity { get; }
    }
}
