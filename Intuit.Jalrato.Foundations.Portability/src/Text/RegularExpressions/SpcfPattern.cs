namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
	/// <summary>Specifies a regular expression to use when matching text.</summary>
	/// <remarks>Specifies a regular expression to use when matching text.</remarks>
	public abstract class SpcfPattern
	{
		/// <summary>
		/// Option values are single bits, so several options can be combined with a bitwise OR,
		/// e.g. CaseInsensitive | MultiLine gives 5.
		/// </summary>
		public const int None = 0;

		public const int CaseInsensitive = 1;

		public const int SingleLine = 2;

		public const int MultiLine = 4;

		public const int Comments = 8;

		/// <summary>
		/// Zero means no options; this is also the value when the one-argument constructor is used.
		/// </summary>
		private int mOptions = None;

		/// <summary>
		/// Create a pattern instance
		/// </summary>
		/// <param name="regex">
		///                The regex to create the returned SpcfPattern
		///                instance from.
		/// </param>
		/// <returns>
		///         An instance of SpcfPattern created from the supplied
		///         <code>regex</code>
		/// </returns>
		/// <throws>
		/// IllegalArgumentException is <code>regex</code> is null
		/// </throws>
		/// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException
		/// 	</exception>
		/// <exception cref="Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions.SpcfPatternSyntaxException">Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions.SpcfPatternSyntaxException
		/// 	</exception>
		public static SpcfPattern CreateInstance(string regex)
		{
			// Creation is delegated to the factory, so the concrete subclass depends on what
			// SpcfFactory.Instance returns.
			return SpcfFactory.Instance.CreateRegexPattern(regex);
		}

		/// <summary>
		/// Create a pattern instance
		/// </summary>
		/// <param name="regex">
		///                The regex to create the returned SpcfPattern
		///                instance from.
		/// </param>
		/// <param name="options">the requested options for the pattern.</param>
		/// <returns>
		///         An instance of SpcfPattern created from the supplied
		///         <code>regex</code>
		/// </returns>
		/// <throws>
		/// IllegalArgumentException is <code>regex</code> is null
		/// </throws>
		/// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException
		/// 	</exception>
		/// <exception cref="Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions.SpcfPatternSyntaxException">Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions.SpcfPatternSyntaxException
		/// 	</exception>
		public static SpcfPattern CreateInstance(string regex, int options)
		{
			// Options are checked by the protected constructor of the concrete pattern, so an
			// unknown bit surfaces from this call as SpcfIllegalArgumentException.
			return SpcfFactory.Instance.CreateRegexPattern(regex, options);
		}

		/// <summary>Initialize a pattern</summary>
		/// <param name="regex">The regex</param>
		protected SpcfPattern(string regex) : this(regex, None)
		{
		}

		/// <summary>
		/// Initialize a pattern
		/// </summary>
		/// <param name="regex">
		///                a regex pattern
		/// </param>
		/// <param name="options">the requested options for this pattern.</param>
		/// <throws>
		/// SpcfIllegalArgumentException is pRegex is null or if pOptions
		///             includes options not allowed for a pattern
		/// </throws>
		/// <seealso cref="None">None</seealso>
		/// <seealso cref="CaseInsensitive">CaseInsensitive</seealso>
		/// <seealso cref="SingleLine">SingleLine</seealso>
		/// <seealso cref="MultiLine">MultiLine</seealso>
		/// <seealso cref="Comments">Comments</seealso>
		protected SpcfPattern(string regex, int options)
		{
			// The null check comes first, so a null regex is reported before any option or syntax
			// check runs.
			SpcfParamValidator.CheckIsNotNull(regex, "regex");
			// Check against the possible combinations of options. This would best be performed
			// outside the constructor using a static method but it is needed here so this package
			// private class doesn't need to have the user perform the validation.
			int newOptions = None;
			// Each known bit found in options is copied into newOptions; any bit outside the four
			// defined flags is never copied.
			bool b = ((options & CaseInsensitive) == CaseInsensitive);
			if (b)
			{
				newOptions |= CaseInsensitive;
			}
			b = ((options & SingleLine) == SingleLine);
			if (b)
			{
				newOptions |= SingleLine;
			}
			b = ((options & MultiLine) == MultiLine);
			if (b)
			{
				newOptions |= MultiLine;
			}
			b = ((options & Comments) == Comments);
			if (b)
			{
				newOptions |= Comments;
			}
			// A mismatch means options held a bit outside the known flags, e.g. 16 or 3|32; 0
			// passes as no options.
			b = (newOptions == options);
			if (!b)
			{
				throw new SpcfIllegalArgumentException();
			}
			// Options are stored before the regex syntax is validated, but a syntax failure still
			// aborts construction.
			this.mOptions = options;
			// Syntax validation runs last, after the null and option checks, so a pattern with
			// both bad options and bad syntax reports the option error.
			SpcfRegexValidator.Validate(regex);
		}

		/// <summary>Create an instance of a matcher based upon this pattern.</summary>
		/// <remarks>Create an instance of a matcher based upon this pattern.</remarks>
		/// <param name="input">The text to be matched against</param>
		/// <returns>an instantiated SpcfMatcher object</returns>
		public abstract SpcfMatcher Matcher(string input);

		/// <summary>Returns the regular expression from which this pattern was compiled.</summary>
		/// <remarks>Returns the regular expression from which this pattern was compiled.</remarks>
		/// <returns>The source of this pattern.</returns>
		public abstract string Regex
		{
			get;
		}

		/// <summary>
		/// Returns the options that were used to create this SpcfPattern instance.
		/// </summary>
		/// <remarks>
		/// Returns the options that were used to create this SpcfPattern instance.
		/// </remarks>
		/// <returns>
		/// The options available for this SpcfPattern instance
		/// </returns>
		public virtual int Options
		{
			get
			{
				return mOptions;
			}
		}

		/// <summary>Returns a string representation of this pattern.</summary>
		/// <remarks>
		/// Returns a string representation of this pattern.
		/// <p>
		/// This is implemented to simply return the complete input regular expression string.
		/// </remarks>
		/// <returns>a string representation of this pattern.</returns>
		public override string ToString()
		{
			// ToString returns the source regex, so two patterns with equal text but different
			// options print the same.
			return Regex;
		}
	}
}
