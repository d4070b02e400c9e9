/*
 * Implements the portable decimal with a System.Decimal for ordinary values and a double field
 * that marks positive infinity, negative infinity or NAN. Each constructor either fills the
 * decimal or sets the special double, never both, and IsNumber tells the two apart by whether the
 * double is zero. Arithmetic works on the decimals while both operands are ordinary and the result
 * fits; otherwise it repeats the operation on doubles and builds the result from that double, so
 * overflow and division by zero turn into infinity or NAN. SetScale and the scaled overloads of
 * Multiply and Divide round through Round and then pad with trailing zeros. ToBytes and the
 * byte-array constructor form a 17-byte round trip: a tag byte and the four 32-bit words of the
 * decimal.
 */
using System;
using System.Globalization;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    /// <summary>
    /// Decimal over System.Decimal, which keeps its scale (trailing zeros) the way the portable
    /// decimal does. Infinity and NAN are kept as a separate state: they come from text, doubles,
    /// the special integer parts, values beyond the range of System.Decimal and division by zero,
    /// and arithmetic with them follows double arithmetic. IntegerPart and FractionalPart give the
    /// magnitude, so -12.34 has sign -1, integer part 12, fractional part 34 and scale 2. Equality
    /// is by value: 2.0 equals 2.00.
    /// </summary>
    [Serializable]
    public class SpcfDecimalImpl : SpcfDecimal
    {
        /// <summary>
        /// NaN, positive or negative infinity, or 0 for an ordinary value held in mValue.
        /// </summary>
        private readonly double mSpecial;
        /// <summary>
        /// Holds the value only when mSpecial is zero; its own scale is kept, so 2.50 and 2.5 are
        /// stored differently.
        /// </summary>
        private readonly decimal mValue;

        /// <summary>
        /// The bit pattern of double negative infinity, used as this platform's negative-infinity
        /// integer part in the constructor, IntegerPart and
        /// DoGetPlatformSpecificNegativeInfinityIntegerPart.
        /// </summary>
        private static readonly long NegativeInfinityBits = BitConverter.DoubleToInt64Bits(double.NegativeInfinity);

        #region Constructors

        public SpcfDecimalImpl(String decimalString)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(decimalString, "decimalString");
            // The special strings are matched exactly, before parsing, because decimal.Parse would
            // not accept them.
            if (decimalString == PositiveInfinityString)
            {
                mSpecial = double.PositiveInfinity;
            }
            else if (decimalString == NegativeInfinityString)
            {
                mSpecial = double.NegativeInfinity;
            }
            else if (decimalString == NanString)
            {
                mSpecial = double.NaN;
            }
            else
            {
                try
                {
                    // NumberStyles.Float accepts a sign, a point and an exponent, so "1.5E3" gives
                    // 1500; malformed text, or text beyond the decimal range, is rethrown as
                    // SpcfNumberFormatException.
                    mValue = decimal.Parse(decimalString, NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                catch (FormatException e)
                {
                    throw new SpcfNumberFormatException(e);
                }
                catch (OverflowException e)
                {
                    throw new SpcfNumberFormatException(e);
                }
            }
        }

        /// <summary>
        /// The value sign * (integerPart + fractionalPart / 10^scale); a negative sign gives a
        /// negative value. The special integer parts give infinity or NAN.
        /// </summary>
        public SpcfDecimalImpl(int sign, long integerPart, int fractionalPart, int scale)
        {
            // The special integer parts are checked first, so sign, fractionalPart and scale are
            // ignored for them.
            if (integerPart == PositiveInfinityIntegerPart)
            {
                mSpecial = double.PositiveInfinity;
            }
            else if (integerPart == NegativeInfinityBits)
            {
                mSpecial = double.NegativeInfinity;
            }
            else if (integerPart == NanIntegerPart)
            {
                mSpecial = double.NaN;
            }
            else
            {
                // System.Decimal allows scales 0 to 28 only.
                if (scale < 0 || scale > 28)
                {
                    throw new SpcfIllegalArgumentException("Scale out of range: " + scale);
                }
                // The fraction is built as an unscaled integer with the given scale:
                // fractionalPart 34 with scale 2 gives 0.34.
                decimal fraction = new decimal(Math.Abs(fractionalPart), 0, 0, false, (byte)scale);
                decimal magnitude = Math.Abs((decimal)integerPart) + fraction;
                // Only the sign argument decides the sign, because both parts enter as magnitudes:
                // (1, -12, 34, 2) gives 12.34 and (-1, 12, 34, 2) gives -12.34; a sign of zero
                // counts as positive.
                mValue = sign < 0 ? -magnitude : magnitude;
            }
        }

        /// <summary>
        /// Reads the 17 bytes that ToBytes writes.
        /// </summary>
        public SpcfDecimalImpl(byte[] bytes)
        {
            SpcfParamValidator.CheckIsNotNull(bytes, "bytes");
            if (bytes.Length != 17)
            {
                throw new SpcfIllegalArgumentException("A decimal is stored in 17 bytes, not " + bytes.Length);
            }
            // Tags 1 to 3 mark the special values and ignore the other 16 bytes; any other tag is
            // read as an ordinary value.
            switch (bytes[0])
            {
                case 1: mSpecial = double.PositiveInfinity; break;
                case 2: mSpecial = double.NegativeInfinity; break;
                case 3: mSpecial = double.NaN; break;
                default:
                    int[] bits = new int[4];
                    for (int i = 0; i < 4; i++)
                    {
                        // Bytes 1 to 16 hold the four words in BitConverter's byte order, the
                        // layout ToBytes writes.
                        bits[i] = BitConverter.ToInt32(bytes, 1 + 4 * i);
                    }
                    try
                    {
                        // The decimal constructor rejects words whose flag word is not a valid
                        // decimal, such as a scale above 28.
                        mValue = new decimal(bits);
                    }
                    catch (ArgumentException e)
                    {
                        throw new SpcfIllegalArgumentException(e);
                    }
                    break;
            }
        }

        /// <summary>
        /// NaN and infinities are kept; a finite double beyond the decimal range becomes infinity.
        /// </summary>
        public SpcfDecimalImpl(double decimalVar)
        {
            if (double.IsNaN(decimalVar) || double.IsInfinity(decimalVar))
            {
                mSpecial = decimalVar;
            }
            else
            {
                try
                {
                    mValue = (decimal)decimalVar;
                }
                catch (OverflowException)
                {
                    // For example 1e30 lies above the decimal maximum of about 7.9e28 and becomes
                    // positive infinity.
                    mSpecial = decimalVar > 0 ? double.PositiveInfinity : double.NegativeInfinity;
                }
            }
        }

        public SpcfDecimalImpl(long decimalVar)
        {
            mValue = decimalVar;
        }

        private SpcfDecimalImpl(decimal value)
        {
            mValue = value;
        }

        #endregion Constructors

        #region Arithmetic

        public override SpcfDecimal SetScale(int scale)
        {
            return SetScale(scale, SpcfRoundingType.HalfUp);
        }

        public override SpcfDecimal SetScale(int scale, SpcfRoundingType roundingType)
        {
            if (scale < 0 || scale > 28)
            {
                throw new SpcfIllegalArgumentException("Scale out of range: " + scale);
            }
            if (!IsNumber())
            {
                // Infinity and NAN have no digits to round and are returned unchanged.
                return this;
            }
            // Rounds to at most scale digits; for example, 2.345 with HalfUp becomes 2.35.
            decimal rounded = Round(mValue, scale, roundingType);
            // Adding a zero of the wanted scale pads the result with trailing zeros up to it.
            return new SpcfDecimalImpl(rounded + new decimal(0, 0, 0, false, (byte)scale));
        }

        public override SpcfDecimal Negate()
        {
            // Negating NAN gives NAN, and negating infinity flips its sign.
            return IsNumber() ? new SpcfDecimalImpl(-mValue) : new SpcfDecimalImpl(-mSpecial);
        }

        public override SpcfDecimal Add(SpcfDecimal val)
        {
            SpcfDecimalImpl other = Cast(val);
            // With a special operand the double operation decides, so infinity plus negative
            // infinity gives NAN and infinity plus 1 gives infinity.
            if (!IsNumber() || !other.IsNumber())
            {
                return new SpcfDecimalImpl(ToDouble() + other.ToDouble());
            }
            // The decimal operation is passed as a lambda so that its overflow is thrown inside
            // Checked's try block.
            return Checked(() => mValue + other.mValue, ToDouble() + other.ToDouble());
        }

        public override SpcfDecimal Subtract(SpcfDecimal val)
        {
            SpcfDecimalImpl other = Cast(val);
            if (!IsNumber() || !other.IsNumber())
            {
                return new SpcfDecimalImpl(ToDouble() - other.ToDouble());
            }
            return Checked(() => mValue - other.mValue, ToDouble() - other.ToDouble());
        }

        public override SpcfDecimal Multiply(SpcfDecimal val)
        {
            SpcfDecimalImpl other = Cast(val);
            if (!IsNumber() || !other.IsNumber())
            {
                return new SpcfDecimalImpl(ToDouble() * other.ToDouble());
            }
            return Checked(() => mValue * other.mValue, ToDouble() * other.ToDouble());
        }

        public override SpcfDecimal Multiply(SpcfDecimal val, int scale, SpcfRoundingType roundingType)
        {
            return Multiply(val).SetScale(scale, roundingType);
        }

        /// <summary>
        /// Division by zero gives infinity with the dividend's sign, or NAN for zero by zero.
        /// </summary>
        public override SpcfDecimal Divide(SpcfDecimal val)
        {
            SpcfDecimalImpl other = Cast(val);
            // Zero divisors go the double way: 5 / 0 gives positive infinity, -5 / 0 gives
            // negative infinity and 0 / 0 gives NAN.
            if (!IsNumber() || !other.IsNumber() || other.mValue == 0m)
            {
                return new SpcfDecimalImpl(ToDouble() / other.ToDouble());
            }
            return Checked(() => mValue / other.mValue, ToDouble() / other.ToDouble());
        }

        public override SpcfDecimal Divide(SpcfDecimal val, int scale, SpcfRoundingType roundingType)
        {
            return Divide(val).SetScale(scale, roundingType);
        }

        public override SpcfDecimal Remainder(SpcfDecimal val)
        {
            SpcfDecimalImpl other = Cast(val);
            // A remainder by zero goes the double way, where x % 0 gives NAN.
            if (!IsNumber() || !other.IsNumber() || other.mValue == 0m)
            {
                return new SpcfDecimalImpl(ToDouble() % other.ToDouble());
            }
            return new SpcfDecimalImpl(mValue % other.mValue);
        }

        public override SpcfDecimal Abs()
        {
            return IsNumber() ? new SpcfDecimalImpl(Math.Abs(mValue)) : new SpcfDecimalImpl(Math.Abs(mSpecial));
        }

        /// <summary>
        /// The middle of the interval of the given size that holds this value: with size 50,
        /// 1234 lies in [1200, 1250) and gives 1225.
        /// </summary>
        public override SpcfDecimal MidPoint(long intervalSize)
        {
            SpcfParamValidator.CheckIsPositive(intervalSize, "intervalSize");
            if (!IsNumber())
            {
                return this;
            }
            // Floor, not truncation, picks the lower bound, so negative values also move down:
            // -1234 with size 50 gives -1250 and a midpoint of -1225.
            decimal lower = Math.Floor(mValue / intervalSize) * intervalSize;
            return new SpcfDecimalImpl(lower + (decimal)intervalSize / 2);
        }

        #endregion Arithmetic

        #region Parts

        public override int Sign
        {
            // NAN has sign 0; the infinities have sign 1 or -1.
            get { return IsNumber() ? Math.Sign(mValue) : (double.IsNaN(mSpecial) ? 0 : Math.Sign(mSpecial)); }
        }

        public override int Scale
        {
            // Bits 16 to 23 of the decimal's flag word hold its scale: 12.340 gives 3.
            get { return IsNumber() ? (decimal.GetBits(mValue)[3] >> 16) & 0xFF : 0; }
        }

        public override int FractionalPart
        {
            get
            {
                if (!IsNumber())
                {
                    return 0;
                }
                decimal magnitude = Math.Abs(mValue);
                // The fraction of the magnitude: 12.34 gives 0.34.
                decimal fraction = magnitude - Math.Truncate(magnitude);
                // Shifting the fraction left by Scale digits turns its digits into an integer:
                // 0.34 times 10 twice gives 34, and 12.340 gives 340.
                for (int i = 0; i < Scale; i++)
                {
                    fraction *= 10;
                }
                return (int)fraction;
            }
        }

        public override long IntegerPart
        {
            get
            {
                if (double.IsPositiveInfinity(mSpecial)) return PositiveInfinityIntegerPart;
                if (double.IsNegativeInfinity(mSpecial)) return NegativeInfinityBits;
                if (double.IsNaN(mSpecial)) return NanIntegerPart;
                // Truncation of the magnitude, so both 12.34 and -12.34 give 12.
                return (long)Math.Truncate(Math.Abs(mValue));
            }
        }

        public override byte[] ToBytes()
        {
            byte[] bytes = new byte[17];
            // Tag 0, the array's default, marks an ordinary value.
            if (double.IsPositiveInfinity(mSpecial)) bytes[0] = 1;
            else if (double.IsNegativeInfinity(mSpecial)) bytes[0] = 2;
            else if (double.IsNaN(mSpecial)) bytes[0] = 3;
            else
            {
                int[] bits = decimal.GetBits(mValue);
                for (int i = 0; i < 4; i++)
                {
                    // Each word takes 4 bytes after the tag: word i fills bytes 1 + 4i to 4 + 4i.
                    BitConverter.GetBytes(bits[i]).CopyTo(bytes, 1 + 4 * i);
                }
            }
            return bytes;
        }

        public override bool IsPositiveInfinity() { return double.IsPositiveInfinity(mSpecial); }
        public override bool IsNegativeInfinity() { return double.IsNegativeInfinity(mSpecial); }
        public override bool IsNAN() { return double.IsNaN(mSpecial); }
        /// <summary>
        /// NaN is not equal to 0, so NAN counts as special here together with both infinities.
        /// </summary>
        public override bool IsNumber() { return mSpecial == 0; }

        /// <summary>
        /// The System.Decimal value, or the double for infinity and NAN.
        /// </summary>
        public override Object ToImpl()
        {
            return IsNumber() ? (object)mValue : (object)mSpecial;
        }

        protected override long DoGetPlatformSpecificNegativeInfinityIntegerPart()
        {
            return NegativeInfinityBits;
        }

        #endregion Parts

        #region Comparison and text

        public override String ToString()
        {
            if (IsPositiveInfinity()) return PositiveInfinityString;
            if (IsNegativeInfinity()) return NegativeInfinityString;
            if (IsNAN()) return NanString;
            return mValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NAN sorts above every other value, including positive infinity.
        /// </summary>
        public override int CompareTo(SpcfDecimal val)
        {
            SpcfDecimalImpl other = Cast(val);
            if (IsNumber() && other.IsNumber())
            {
                return decimal.Compare(mValue, other.mValue);
            }
            // double.CompareTo ranks NaN below everything, so the sign is flipped when exactly one
            // side is NAN: NAN against positive infinity gives -1 * -1 = 1, and NAN against NAN
            // gives 0.
            return ToDouble().CompareTo(other.ToDouble()) * (IsNAN() != other.IsNAN() ? -1 : 1);
        }

        public override int CompareTo(Object val)
        {
            if (!(val is SpcfDecimal))
            {
                throw new SpcfClassCastException("Cannot compare a decimal with " + (val == null ? "null" : val.GetType().FullName));
            }
            return CompareTo((SpcfDecimal)val);
        }

        public override bool Equals(Object val)
        {
            SpcfDecimalImpl other = val as SpcfDecimalImpl;
            if (other == null)
            {
                return false;
            }
            if (IsNumber() && other.IsNumber())
            {
                // Decimal equality ignores the scale, which makes 2.0 equal 2.00.
                return mValue == other.mValue;
            }
            // double.Equals treats NaN as equal to NaN, so two NAN values are equal here; an
            // ordinary value never equals a special one, since 0 never equals an infinity or NaN.
            return mSpecial.Equals(other.mSpecial);
        }

        public override int GetHashCode()
        {
            // Decimal hash codes agree for equal values of different scale, which keeps hashing
            // consistent with Equals.
            return IsNumber() ? mValue.GetHashCode() : mSpecial.GetHashCode();
        }

        #endregion Comparison and text

        #region Helpers

        private double ToDouble()
        {
            return IsNumber() ? (double)mValue : mSpecial;
        }

        private static SpcfDecimalImpl Cast(SpcfDecimal val)
        {
            SpcfParamValidator.CheckIsNotNull(val, "val");
            SpcfDecimalImpl impl = val as SpcfDecimalImpl;
            // Another SpcfDecimal implementation is converted through its text, which must be in a
            // form the string constructor parses.
            return impl != null ? impl : new SpcfDecimalImpl(val.ToString());
        }

        /// <summary>
        /// A result beyond the decimal range falls back to the double result, which is then an
        /// infinity.
        /// </summary>
        private static SpcfDecimal Checked(Func<decimal> operation, double fallback)
        {
            try
            {
                // The fallback double was already computed by the caller; it is used only when the
                // decimal operation overflows.
                return new SpcfDecimalImpl(operation());
            }
            catch (OverflowException)
            {
                return new SpcfDecimalImpl(fallback);
            }
        }

        private static decimal Round(decimal value, int scale, SpcfRoundingType roundingType)
        {
            // A null rounding type is treated as HalfUp.
            if (roundingType == null || roundingType == SpcfRoundingType.HalfUp)
                return Math.Round(value, scale, MidpointRounding.AwayFromZero);
            if (roundingType == SpcfRoundingType.HalfEven)
                return Math.Round(value, scale, MidpointRounding.ToEven);

            // 10^scale, at most 10^28, which still fits in a decimal.
            decimal factor = 1m;
            for (int i = 0; i < scale; i++)
            {
                factor *= 10;
            }
            decimal scaled = value * factor;
            decimal truncated = Math.Truncate(scaled);
            decimal rest = Math.Abs(scaled - truncated);
            // The next integer away from zero: -123.5 gives -124.
            decimal away = truncated + Math.Sign(scaled);
            decimal result;
            // Example for Up with scale 2: -1.235 scales to -123.5, the rest 0.5 is above zero, so
            // the result is -124 and then -1.24; HalfDown keeps -123 for that rest, because only a
            // rest above 0.5 rounds away.
            if (roundingType == SpcfRoundingType.HalfDown)
                result = rest > 0.5m ? away : truncated;
            else if (roundingType == SpcfRoundingType.Up)
                result = rest > 0m ? away : truncated;
            else if (roundingType == SpcfRoundingType.Down)
                result = truncated;
            else if (roundingType == SpcfRoundingType.Floor)
                result = Math.Floor(scaled);
            else
                result = Math.Ceiling(scaled);
            // Divides the rounded integer back down; SetScale then pads the quotient to the wanted
            // scale.
            return result / factor;
        }

        #endregion Helpers
    }
}
