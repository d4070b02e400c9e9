using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Xunit;

namespace Client.Tests.CateDatasource
{
	public class ValidationTests
	{
		/// <summary>
		/// Validation rules as a datasource would supply them.
		/// </summary>
		private class Rules : AbstractValueValidation
		{
			/// <summary>
			/// A null Min or Max and a negative MaxLength each mean that rule is absent.
			/// </summary>
			public string Min, Max;
			public int MaxLength = -1;
			public string[] Tainted = new string[0];

			public Rules(string mask, params string[] enumerated)
			{
				format = CateAbstractFormat.CreateInstance(mask);
				validValues = SpcfFactory.Instance.CreateArrayList<string>();
				foreach (string value in enumerated)
				{
					validValues.Add(value);
				}
				ranges = SpcfFactory.Instance.CreateArrayList<CateValueRange>();
			}

			public void AddRange(string min, string max)
			{
				ranges.Add(new CateValueRange(min, max));
			}

			public override string[] TaintedValues { get { return Tainted; } }
			public override bool HasMaximumLength() { return MaxLength >= 0; }
			public override bool HasTaintedValues() { return Tainted.Length > 0; }
			public override bool HasMaximum() { return Max != null; }
			public override bool HasMinimum() { return Min != null; }
			public override string Minimum { get { return Min; } }
			public override string Maximum { get { return Max; } }
			public override int MaximumLength { get { return MaxLength; } }
		}

		[Fact]
		public void MinimumMaximumAndRangesBoundNumbers()
		{
			Rules bounded = new Rules("Numeric[0]") { Min = "1", Max = "10" };
			Assert.True(bounded.IsValid("10"));
			Assert.False(bounded.IsValid("11"));
			Assert.False(bounded.IsValid("abc"));
			// An empty value passes even with bounds.
			Assert.True(bounded.IsValid(""));
			// The test depends on this exact wording, including the trailing space.
			Assert.Contains("Value must be at most 10. ", bounded.Message);
			Rules ranged = new Rules("Numeric[0]");
			ranged.AddRange("1", "5");
			ranged.AddRange("20", "30");
			Assert.True(ranged.IsValid("25"));
			// A value must fall inside one of the ranges: 25 lies in 20–30, while 10 falls between
			// them.
			Assert.False(ranged.IsValid("10"));
		}

		[Fact]
		public void EnumeratedTaintedAndLengthRulesForText()
		{
			Rules states = new Rules("Text[L]", "CA", "NY");
			Assert.True(states.IsValid("NY"));
			// With enumerated values, only those values are accepted.
			Assert.False(states.IsValid("TX"));
			states.Tainted = new[] { "X1" };
			// A tainted value passes although it is not enumerated.
			Assert.True(states.IsValid("X1"));
			Rules name = new Rules("Text[L]") { MaxLength = 5 };
			Assert.True(name.IsValid("abcde"));
			// MaxLength 5 allows five characters and refuses six.
			Assert.False(name.IsValid("abcdef"));
		}
	}
}
