namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>Minimum PasswordQualitySpec used in Intuit implementations</summary>
	public class SpcfIntuitMinimumPasswordQualitySpec : SpcfPasswordQualitySpec
	{
		/// <summary>Creates an instance of SpcfIntuitMinimumPasswordQualitySpec</summary>
		private SpcfIntuitMinimumPasswordQualitySpec()
		{
			// Spec values are set in the constructor, so every instance from CreateInstance
			// already carries them.
			SetSpecValues();
		}

		/// <summary>Creates an instance of SpcfIntuitMinimumPasswordQualitySpec</summary>
		public static SpcfIntuitMinimumPasswordQualitySpec CreateInstance()
		{
			return new SpcfIntuitMinimumPasswordQualitySpec();
		}

		private void SetSpecValues()
		{
			// Only the minimum length is set here; every other requirement keeps the base class
			// default.
			MinLength = 6;
		}
	}
}
