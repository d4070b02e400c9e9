using System;

using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    /// <summary>
    /// Math over System.Math, with the Java results where the two differ: Abs of the smallest int
    /// or long gives the value itself, Round rounds halves up, and RandomInt excludes ubound.
    /// </summary>
    public class SpcfMathImpl : SpcfMath
    {
        private static readonly Random sRandom = new Random();

        public SpcfMathImpl()
        {
        }

        /// <summary>
        /// True only for -0.0, whose bit pattern is the sign bit alone.
        /// </summary>
        public static bool IsNegativeZero(double d)
        {
            return BitConverter.DoubleToInt64Bits(d) == long.MinValue;
        }

        protected override double DoGetE() { return Math.E; }
        protected override double DoGetPI() { return Math.PI; }

        protected override double GetAbs(double a) { return Math.Abs(a); }
        protected override float GetAbs(float a) { return Math.Abs(a); }
        protected override int GetAbs(int a) { return unchecked(a < 0 ? -a : a); }
        protected override long GetAbs(long a) { return unchecked(a < 0 ? -a : a); }

        protected override double GetAcos(double a) { return Math.Acos(a); }
        protected override double GetAsin(double a) { return Math.Asin(a); }
        protected override double GetAtan(double a) { return Math.Atan(a); }
        protected override double GetAtan2(double y, double x) { return Math.Atan2(y, x); }
        protected override double GetCeil(double a) { return Math.Ceiling(a); }
        protected override double GetCos(double a) { return Math.Cos(a); }
        protected override double GetExp(double a) { return Math.Exp(a); }
        protected override double GetFloor(double a) { return Math.Floor(a); }
        protected override double DoGetIEEERemainder(double f1, double f2) { return Math.IEEERemainder(f1, f2); }
        protected override double GetLog(double a) { return Math.Log(a); }

        protected override double GetMax(double a, double b) { return Math.Max(a, b); }
        protected override float GetMax(float a, float b) { return Math.Max(a, b); }
        protected override int GetMax(int a, int b) { return Math.Max(a, b); }
        protected override long GetMax(long a, long b) { return Math.Max(a, b); }
        protected override double GetMin(double a, double b) { return Math.Min(a, b); }
        protected override float GetMin(float a, float b) { return Math.Min(a, b); }
        protected override int GetMin(int a, int b) { return Math.Min(a, b); }
        protected override long GetMin(long a, long b) { return Math.Min(a, b); }

        protected override double GetPow(double a, double b) { return Math.Pow(a, b); }

        /// <summary>
        /// Halves round up, so 2.5 gives 3 and -2.5 gives -2; NaN gives 0.
        /// </summary>
        protected override long GetRound(double a)
        {
            if (double.IsNaN(a))
            {
                return 0;
            }
            double rounded = Math.Floor(a + 0.5);
            if (rounded >= long.MaxValue)
            {
                return long.MaxValue;
            }
            if (rounded <= long.MinValue)
            {
                return long.MinValue;
            }
            return (long)rounded;
        }

        protected override double GetSin(double a) { return Math.Sin(a); }
        protected override double GetSqrt(double a) { return Math.Sqrt(a); }
        protected override double GetTan(double a) { return Math.Tan(a); }

        /// <summary>
        /// A value from lbound up to but not including ubound; lbound itself when the two are
        /// equal. SpcfList.Shuffle relies on ubound being excluded.
        /// </summary>
        protected override int GetRandomInt(int lbound, int ubound)
        {
            lock (sRandom)
            {
                return sRandom.Next(lbound, ubound);
            }
        }
    }
}
