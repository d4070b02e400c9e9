using Intuit.Engine.Cate.Datasource.Validation;
using Xunit;

namespace Client.Tests.CateDatasource
{
	public class FormatTests
	{
		[Fact]
		public void CreateInstanceReadsTypeAndMaskAndRefusesBadSpecs()
		{
			// A mask with decimals gives DOUBLE; the same mask without decimals gives LONG.
			Assert.Equal(CateDataType.DOUBLE, CateAbstractFormat.CreateInstance("Numeric[#,##0.00]").DataType);
			Assert.Equal(CateDataType.LONG, CateAbstractFormat.CreateInstance("Numeric[#,##0]").DataType);
			Assert.Equal(CateDataType.DATE, CateAbstractFormat.CreateInstance("Date[MM/dd/yyyy]").DataType);
			// A spec needs a bracketed mask. Unknown types ("Money") and unknown Text classes
			// ("xy") are refused too.
			Assert.Throws<CateFormatException>(() => CateAbstractFormat.CreateInstance("Numeric"));
			Assert.Throws<CateFormatException>(() => CateAbstractFormat.CreateInstance("Money[0.00]"));
			Assert.Throws<CateFormatException>(() => CateAbstractFormat.CreateInstance("Text[L,xy]"));
		}

		[Fact]
		public void NumericFormatFormatsNumbersAndRefusesText()
		{
			CateAbstractFormat format = CateAbstractFormat.CreateInstance("Numeric[#,##0.00]");
			// Grouping and two decimals: 1234.5 becomes "1,234.50".
			Assert.Equal("1,234.50", format.Format("1234.5"));
			Assert.True(format.IsValid("1234.5"));
			Assert.False(format.IsValid("12x"));
			Assert.True(format.InRange("5.5", "1.0", "10.0"));
			Assert.False(format.InRange("10.5", "1.0", "10.0"));
		}

		[Fact]
		public void DateFormatAcceptsItsMaskOnly()
		{
			CateAbstractFormat format = CateAbstractFormat.CreateInstance("Date[MM/dd/yyyy]");
			Assert.True(format.IsValid("12/31/2020"));
			Assert.False(format.IsValid("2020-31-12x"));
			// Input in yyyy-MM-dd form is written in the mask's form.
			Assert.Equal("12/31/2020", format.Format("2020-12-31"));
			// Compared as dates: "01/02/2020" sorts before "12/31/2019" as text but is later.
			Assert.True(format.Compare("01/02/2020", "12/31/2019") > 0);
		}

		[Fact]
		public void TextFormatAllowsOnlyItsCharacterClasses()
		{
			CateAbstractFormat letters = CateAbstractFormat.CreateInstance("Text[L,s]");
			Assert.True(letters.IsValid("John Smith"));
			Assert.False(letters.IsValid("John 2"));
			Assert.True(CateAbstractFormat.CreateInstance("Text[0]").IsValid("0042"));
		}

		[Fact]
		public void CustomFormatPlacesLiteralsAndRefusesWrongCharacters()
		{
			CateAbstractFormat format = CateAbstractFormat.CreateInstance("Custom[(999) 999-9999]");
			// The ten digits fill the 9 placeholders in order, and the literals are inserted
			// between them.
			Assert.Equal("(555) 123-4567", format.Format("5551234567"));
			Assert.True(format.IsValid("(555) 123-4567"));
			Assert.False(format.IsValid("(55a) 123-4567"));
			// Too few digits for the mask throws instead of giving a partial result.
			Assert.Throws<CateFormatException>(() => format.Format("555"));
		}
	}
}
