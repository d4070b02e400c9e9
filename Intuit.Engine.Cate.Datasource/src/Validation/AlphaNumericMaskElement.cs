using Intuit.Engine.Cate.Datasource.Validation;
namespace Intuit.Engine.Cate.Datasource.Validation
{
	/// <summary> <p>Contains the logic for handling alphanumeric mask characters.</p>
	/// 
	/// </summary>
	public class AlphaNumericMaskElement:MaskElement
	{
		/// <summary> <p>Creates and initializes an <code>AlphaNumericMaskElement</code>.</p>
		/// </summary>
		public AlphaNumericMaskElement(char maskCharacter, bool required, string regularExpression, bool spaceAcceptable):base(maskCharacter, required, regularExpression, spaceAcceptable)
		{
		}

		public override bool IsValid(char character)
		{
			// Uses char.IsLetter and char.IsDigit, so non-ASCII letters and digits pass here,
			// while the element's regex accepts only A-Z, a-z and 0-9.
			return (char.IsDigit(character) || char.IsLetter(character));
		}
	}
}
