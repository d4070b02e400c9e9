namespace Intuit.Jalrato.Foundations.Portability.Security
{
  public class SpcfIndustryBestPracticePasswordQualitySpec : SpcfPasswordQualitySpec
  {
    /// <summary>
    /// The constructor is private, so CreateInstance is the only way to obtain this spec. Its
    /// values are fixed at construction.
    /// </summary>
    private SpcfIndustryBestPracticePasswordQualitySpec()
    {
      SetSpecValues();
    }
    public static SpcfIndustryBestPracticePasswordQualitySpec CreateInstance()
    {
      return new SpcfIndustryBestPracticePasswordQualitySpec();
    }
    /// <summary>
    /// This method defines the Industry recommended standards for password quality.
    /// </summary>
    private void SetSpecValues()
    {
      MinUpperCaseChars = 1;      // Upper case char
      MinLowerCaseChars = 1;      // Lower case char
      MinNumericChars = 1;        // Numeric char
      MinSymbolChars = 1;         // Symbol char
      MaxSequenceChars = 1;       // Sequence char limit
      // These settings replace whatever the base class set before this constructor ran.
      MinLength = 8;              // 8 character long minimum
    }
  }
}
