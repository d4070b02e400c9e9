using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Util
{
	// exclude
	/// <summary>mscorlib wrapper class for the Math ADT</summary>
	/// <remarks>
	///   This class created a wrapper around the corresponding 'Math' ADT in target 
	///   platform, like for example in Java
	/// </remarks>
	public abstract class SpcfMath
	{

		/// <summary>
		///   <para>Gets the double value of PI.</para>
		/// </summary>
		public static readonly double Pi;

		/// <summary>
    /// <para>
    /// Gets the double value of E.
    /// </para>
    /// </summary>
		public static readonly double E;

		/// <summary>
		/// <para>
		/// Singleton instance of the main class.
		/// </para>
		/// </summary>
		protected static SpcfMath sMath;
		/// <summary>
		/// The platform instance is created first, because E and Pi are read from it; swapping the
		/// order would call methods on null.
		/// </summary>
		static SpcfMath ()
		{
			// Created when the class is first used.
			sMath = SpcfFactory.Instance.CreateMath ();
			// Fixed once per process, from the platform.
			E = sMath.DoGetE ();
			// Fixed once per process, from the platform.
			Pi = sMath.DoGetPI ();
		}

		/// <summary>
		/// The platform value of e.
		/// </summary>
		protected abstract double DoGetE ();

		/// <summary>
		/// <para>
		/// Returns the Pi constant.
		/// </para>
		/// </summary>
		protected abstract double DoGetPI ();

		/// <summary>
		/// <para>The mathematically absolute value of the operand.</para>
		/// <param name="a">
		/// <para>Operand, of any supported numeric type</para>
		/// </param>
		/// </summary>
		protected abstract double GetAbs (double a);

		/// <summary>
		/// <para>
		/// The mathematically absolute value of the operand.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// Operand, of any supported numeric type
		/// </para>
		/// </param>
		protected abstract float GetAbs (float a);


		/// <summary>
		/// The mathematically absolute value of the operand.
		/// </summary>
		/// <param name="a">
		/// <para>Operand, of any supported numeric type</para>
		/// </param>
		protected abstract int GetAbs (int a);


		/// <summary>
		/// <para>
		/// The mathematically absolute value of the operand.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// Operand, of any supported type
		/// </para>
		/// </param>
		protected abstract long GetAbs (long a);

		/// <summary>
		/// <para>
		/// Returns the arc cosine of an angle in the range of 0.0 through pi
		/// </para>
		/// </summary>
		/// <param name="a"> 
		/// <para>The value whose arc cosine is to be returned.</para>
		/// </param>
		protected abstract double GetAcos (double a);

		/// <summary>
		/// <para>
		/// Returns the  arc sine of an angle in the range of -pi/2 through pi/2
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// The value whose arc sine is to be returned.
		/// </para>
		/// </param>
		protected abstract double GetAsin (double a);

		/// <summary>
		/// <para>
		/// Returns the value of the arc tan of an angle, in the range of -pi/2 through pi/2.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// The angle, in radians.
		/// </para>
		/// </param>
		protected abstract double GetAtan (double a);

		/// <summary>
		/// Returns the angle theta from the conversion of rectangular coordinared (x,y) to polar coordinates (r,theta)
		/// </summary>
		/// <param name="y">The ordinate coordinate</param>
		/// <param name="x">His abscissa coordinate</param>
		protected abstract double GetAtan2 (double y, double x);

		/// <summary>Returns the smallest double value that is not less dan teh argument and is equal to a mathematicals integer.</summary>
		/// <param name="a"> 
		/// <para>The value whose ceiling is to be returned.</para>
		/// </param>
		protected abstract double GetCeil (double a);

		/// <summary>
		/// Calculates the cosine of the given angle.
		/// </summary>
		/// <param name="a"> 
		/// <para>
		/// An angle, specified in radians.
		/// </para>
		/// </param>
		protected abstract double GetCos (double a);

		/// <summary>
		/// Returns the exponential number e (i.e 2.71828...) raised to the power.
		/// </summary>
		/// <param name="a"> 
		/// <para>The exponential.</para>
		/// </param>
		protected abstract double GetExp (double a);

		/// <summary>
		/// <para>
		/// Returns the largest double value that is not greater then the opearand and equal to
		/// a mathematical integer.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// The value whose floor is to be returned.
		/// </para>
		/// </param>
		protected abstract double GetFloor (double a);

		/// <summary>
		/// Returns the remainder operation on two numbers 
		/// int he same way IEEE 754 requires.
		/// </summary>
		protected abstract double DoGetIEEERemainder (double f1, double f2);

		/// <summary>
		/// <para>
		/// Returns the natural logarithm of an angle.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// The value whose logarithm is to the returned
		/// </para>
		/// </param>
		protected abstract double GetLog (double a);

		/// <summary>
		/// Returns the greater number of two double numbers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract double GetMax (double a, double b);

		/// <summary>
		/// Returns the greater number of two float numbers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract float GetMax (float a, float b);


		/// <summary>
		/// Returns the greater number of two integers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract int GetMax (int a, int b);


		/// <summary>
		/// Returns the greater number of two long numbers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract long GetMax (long a, long b);


		/// <summary>
		/// Returns the smaller number of two double numbers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract double GetMin (double a, double b);

		/// <summary>
		/// Returns the smaller number of two float numbers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract float GetMin (float a, float b);


		/// <summary>
		/// Returns the smaller number of two integers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract int GetMin (int a, int b);

		/// <summary>
		/// Returns the smaller number of two long numbers
		/// </summary>
		/// <param name="a">first number.</param>
		/// <param name="b">second number.</param>
		protected abstract long GetMin (long a, long b);

		/// <summary>
		/// Returns the value of the first argument raised to the power of the second
		/// argument.
		/// </summary>
		/// <param name="b">the exponent.</param>
		/// <param name="a">the base.</param>
		protected abstract double GetPow (double a, double b);

		/// <summary>
		/// Returns the 'long' value closes to the argument.
		/// </summary>
		/// <param name="a">The value to the rounded.</param>
		protected abstract long GetRound (double a);
		/// <summary>
		/// <para>
		/// Calculates the sine of the given angle.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// An angle, specified in radians.
		/// </para>
		/// </param>
		protected abstract double GetSin (double a);
		/// <summary>
		/// <para>
		/// Returns the correctly rounded positive square root of doubler value.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// The value whose square root is to be returned.
		/// </para>
		/// </param>
		protected abstract double GetSqrt (double a);


		/// <summary>
		/// <para>
		/// Calculates the tangent of the given angle.
		/// </para>
		/// </summary>
		/// <param name="a">
		/// <para>
		/// An angle, specified in radians.
		/// </para>
		/// </param>
		protected abstract double GetTan (double a);

		/// <summary>
		/// Generates and returns a random in the range specified 'lbound' and
		/// 'ubound'. If both 'lbound' and 'ubound' are negative 'JalratoIllegal
		/// ArgumentExceptions'.
		/// </summary>
		/// <param name="lbound">
		/// Lower bound for the range
		/// </param>
		/// <param name="ubound">
		/// Upper bound for the range
		/// </param>
		protected abstract int GetRandomInt (int lbound, int ubound);

		/// <summary>
		/// Every public method here hands the call to the single platform instance; the overloads
		/// for double, float, int and long keep the argument's type.
		/// </summary>
		public static double Abs (double a)
		{
			return sMath.GetAbs (a);
		}

		/// <summary>
		/// Hands the float case to the platform.
		/// </summary>
		public static float Abs (float a)
		{
			return sMath.GetAbs (a);
		}

		/// <summary>
		/// Hands the int case to the platform.
		/// </summary>
		public static int Abs (int a)
		{
			return sMath.GetAbs (a);
		}

		/// <summary>
		/// Hands the long case to the platform.
		/// </summary>
		public static long Abs (long a)
		{
			return sMath.GetAbs (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Acos (double a)
		{
			return sMath.GetAcos (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Asin (double a)
		{
			return sMath.GetAsin (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Atan (double a)
		{
			return sMath.GetAtan (a);
		}

		/// <summary>
		/// The arguments are passed as (y, x), in that order.
		/// </summary>
		public static double Atan2 (double y, double x)
		{
			return sMath.GetAtan2 (y, x);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Ceil (double a)
		{
			return sMath.GetCeil (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Cos (double a)
		{
			return sMath.GetCos (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Exp (double a)
		{
			return sMath.GetExp (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Floor (double a)
		{
			return sMath.GetFloor (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double GetIEEERemainder (double f1, double f2)
		{
			return sMath.DoGetIEEERemainder (f1, f2);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Log (double a)
		{
			return sMath.GetLog (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Max (double a, double b)
		{
			return sMath.GetMax (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static float Max (float a, float b)
		{
			return sMath.GetMax (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static int Max (int a, int b)
		{
			return sMath.GetMax (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static long Max (long a, long b)
		{
			return sMath.GetMax (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Min (double a, double b)
		{
			return sMath.GetMin (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static float Min (float a, float b)
		{
			return sMath.GetMin (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static int Min (int a, int b)
		{
			return sMath.GetMin (a, b);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static long Min (long a, long b)
		{
			return sMath.GetMin (a, b);
		}

		/// <summary>
		/// The arguments are passed as (base, exponent).
		/// </summary>
		public static double Pow (double a, double b)
		{
			return sMath.GetPow (a, b);
		}

		/// <summary>
		/// The result is a long.
		/// </summary>
		public static long Round (double a)
		{
			return sMath.GetRound (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Sin (double a)
		{
			return sMath.GetSin (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Sqrt (double a)
		{
			return sMath.GetSqrt (a);
		}

		/// <summary>
		/// Hands the call to the platform.
		/// </summary>
		public static double Tan (double a)
		{
			return sMath.GetTan (a);
		}

		public static int RandomInt (int lbound, int ubound)
		{
			// The bounds are checked here, so every platform sees only 0 <= lbound <= ubound.
			if (lbound < 0)
				// lbound
				throw new SpcfIllegalArgumentException ("SpcfMath.randomInt() " + lbound + " < 0");
			// lbound equal to ubound is allowed, for example (5, 5).
			if (lbound > ubound)
				// range
				throw new SpcfIllegalArgumentException ("SpcfMath.randomInt() " + lbound + " > " + ubound);
			// Whether ubound itself can be returned is up to the platform implementation.
			return sMath.GetRandomInt (lbound, ubound);
		}

    /// <summary>
    /// A negative ubound fails the range check inside the two-bound overload.
    /// </summary>
    public static int RandomInt (int ubound)
		{
			// The lower bound is always 0.
			return RandomInt (0, ubound);
		}

		/// <summary>
		/// Gives back a new platform instance, separate from the shared one.
		/// </summary>
		public static SpcfMath CreateInstance ()
		{
			return SpcfFactory.Instance.CreateMath ();
		}
	}
}
