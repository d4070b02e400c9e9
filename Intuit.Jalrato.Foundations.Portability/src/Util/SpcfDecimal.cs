using System;

using Intuit.Jalrato.Foundations.Portability;


namespace Intuit.Jalrato.Foundations.Portability.Util {

    /// <summary>
    /// Portable DecimalFormat replacement.
    /// </summary>
    [System.Serializable()]
    public abstract class SpcfDecimal : System.IComparable {
        /// <summary>
        /// Field kept for serialization compatibility; changing the value may break reading data
        /// written by other builds.
        /// </summary>
        private const long serialVersionUID = 3161650585897546850L;
        /// <summary>
        /// Sign rounding methods.
        /// </summary>
        [System.Serializable()]
        public class SpcfRoundingType {
            private const long serialVersionUID = 3218171342263505831L;

            /// <summary>
            /// Rounding modes are compared by reference identity: each is a distinct singleton with
            /// no state, so only these static instances are meaningful.
            /// </summary>
            public static readonly SpcfRoundingType HalfUp = new SpcfRoundingType();
            public static readonly SpcfRoundingType HalfEven = new SpcfRoundingType();
            public static readonly SpcfRoundingType HalfDown = new SpcfRoundingType();
            public static readonly SpcfRoundingType Up = new SpcfRoundingType();
            public static readonly SpcfRoundingType Down = new SpcfRoundingType();
            public static readonly SpcfRoundingType Floor = new SpcfRoundingType();
            public static readonly SpcfRoundingType Ceiling = new SpcfRoundingType();
        }

        /// <summary>
        /// provide a way for application to hook up with the class to respond to
        /// signal from the class.
        /// </summary>
        public interface ISpcfSignalError {
            /// <summary>
            /// Callers register a single handler through SetSignalError; only one is held at a
            /// time.
            /// </summary>
            void Signal(int type);
        }

        //===============================================
        // Constants
        //===============================================
        
        public const string PositiveInfinityString = "Infinity";
        /// <summary>
        /// These strings are the textual forms used for the special non-numeric values.
        /// </summary>
        public const string NegativeInfinityString = "-Infinity";
        public const string NanString = "NAN";

        /// <summary>
        /// Integer part used to mark positive infinity; the negative infinity counterpart is
        /// obtained from the platform implementation rather than fixed here.
        /// </summary>
        public const long PositiveInfinityIntegerPart = 9218868437227405312L;
        /// <summary>
        /// Evaluated during static initialization, so a factory must already be available when this
        /// type is first touched, or type initialization fails.
        /// </summary>
        public static readonly long NegativeInfinityIntegerPart = SpcfDecimal.CreateInstance(0L).DoGetPlatformSpecificNegativeInfinityIntegerPart();
        public const long NanIntegerPart = 9221120237041090560L;

        /// <summary>
        /// Upper bounds on digits before the decimal point and on scale that implementations are
        /// expected to keep within.
        /// </summary>
        public const int MaxIntDigits = 13;
        public const int MaxScale = 8;

        /// <summary>
        /// Shared by all instances and all threads; null means no handler is registered.
        /// </summary>
        protected static ISpcfSignalError sSignal = null;

        /// <summary>
        /// Replaces any earlier handler, and passing null clears it; the result is always true.
        /// </summary>
        public static bool SetSignalError(ISpcfSignalError signal) {
            sSignal = signal;
            return true;
        }

        public static SpcfDecimal CreateInstance(String decimalString) {
            return SpcfFactory.Instance.CreateDecimal(decimalString);
        }

        public static SpcfDecimal CreateInstance(byte[] bytes) {
            return SpcfFactory.Instance.CreateDecimal(bytes);
        }

        public static SpcfDecimal CreateInstance(double decimalVar) {
            return SpcfFactory.Instance.CreateDecimal(decimalVar);
        }

        public static SpcfDecimal CreateInstance(long decimalVar) {
            return SpcfFactory.Instance.CreateDecimal(decimalVar);
        }


        /**
         * Used to create instance from its parts: Sign, IntegerPart,
         * FractionalPart, and Scale.
         * @return {@link SpcfDecimal}.
         */
        public static SpcfDecimal CreateInstance(int sign, long integerPart, int fractionalPart, int scale) {
            // Built from separate parts, so for example sign 1, integer part 12, fractional part
            // 34 and scale 2 describe 12.34 when the fractional part holds scale digits.
            return SpcfFactory.Instance.CreateDecimal(sign, integerPart, fractionalPart, scale);
        }

        /// <summary>
        /// Set scale.
        /// </summary>
        /// <param name="scale">int</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal SetScale(int scale);

        /// <summary>
        /// Set scale.
        /// </summary>
        /// <param name="scale">int</param>
        /// <param name="roundingType">SpcfRoundingType</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal SetScale(int scale, SpcfRoundingType roundingType);

        /// <summary>
        /// Negate the value.
        /// </summary>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Negate();

        /// <summary>
        /// Adds value.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Add(SpcfDecimal val);
        /// <summary>
        /// Subtracts value.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Subtract(SpcfDecimal val);

        /// <summary>
        /// Multiplies value.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Multiply(SpcfDecimal val);

        /// <summary>
        ///  Multiply value.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <param name="scale">int</param>
        /// <param name="roundingType">SpcfRoundingType</param>
        /// <returns></returns>
        public abstract SpcfDecimal Multiply(SpcfDecimal val, int scale, SpcfRoundingType roundingType);

        /// <summary>
        /// Divide value.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Divide(SpcfDecimal val);

        /// <summary>
        /// Divide value.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <param name="scale">int</param>
        /// <param name="roundingType">SpcfRoundingType</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Divide(SpcfDecimal val, int scale, SpcfRoundingType roundingType);


        /// <summary>
        /// remainder.
        /// </summary>
        /// <param name="val">SpcfDecimal</param>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Remainder(SpcfDecimal val);
        /// <summary>
        /// sign property.
        /// </summary>
        /// <value>int</value>
        public abstract int Sign {
            get;
        }
        /// <summary>
        /// scale property.
        /// </summary>
        /// <value>int</value>
        public abstract int Scale {
            get;
        }

        public abstract int FractionalPart {
            get;
        }

        public abstract long IntegerPart {
            get;
        }

        /// <summary>
        /// get string.
        /// </summary>
        /// <returns>String</returns>
        public abstract override String ToString();

        /// <summary>
        /// Compares Value.
        /// </summary>
        /// <returns>int</returns>
        public abstract int CompareTo(SpcfDecimal val);

        /// <summary>
        /// Implements IComparable for callers that hold the value as an object.
        /// </summary>
        public abstract int CompareTo(Object val);
        /// <summary>
        /// equals.
        /// </summary>
        /// <param name="val">Object</param>
        /// <returns>bool</returns>
        public override abstract bool Equals(Object val);

        /// <summary>
        /// returns hash code.
        /// </summary>
        /// <returns></returns>
        public abstract override int GetHashCode();

        public abstract byte[] ToBytes();

        /// <summary>
        /// Abs.
        /// </summary>
        /// <returns>SpcfDecimal</returns>
        public abstract SpcfDecimal Abs();

        /// <summary>
        /// Returns whether the value is positive infinity.
        /// </summary>
        /// <returns>Returns whether the value is positive infinity.</returns>
        /// <seealso cref="PositiveInfinityString"></seealso>
        public abstract bool IsPositiveInfinity();

        /// <summary>
        /// Returns whether the value is negative infinity.
        /// </summary>
        /// <returns>Returns whether the value is negative infinity.</returns>
        /// <seealso cref="NegativeInfinityString"></seealso>
        public abstract bool IsNegativeInfinity();

        /// <summary>
        /// Returns whether the value is NAN (Not A Number).
        /// </summary>
        /// <returns>Returns whether the value is NAN.</returns>
        /// <seealso cref="NanString"></seealso>
        public abstract bool IsNAN();

        /// <summary>
        /// Returns whether the value is a valid numbe
        /// SpcfDecimal.IsPositiveInfinity() || SpcfDecimal.IsNegativeInfinity() || SpcfDecimal.IsNAN()
        /// </summary>
        /// <returns>Returns whether the value is a valid number (not Infinity or NAN).</returns>
        public abstract bool IsNumber();

        /// <summary>
        /// Semantics of the interval are defined by the implementation.
        /// </summary>
        public abstract SpcfDecimal MidPoint(long intervalSize);

        /// <summary>
        /// Returns the platform-specific backing value; callers that use it are bound to one
        /// platform.
        /// </summary>
        public abstract Object ToImpl();

        /// <summary>
        /// Returns the platfrom spececific value of negative infinity.
        /// </summary>
        /// <returns>negative infinity integer part.</returns>
        protected abstract long DoGetPlatformSpecificNegativeInfinityIntegerPart();
    }
}
