/*
 * Mask element whose IsValid accepts any character Char.IsDigit reports as a decimal digit, which
 * includes digits from other scripts as well as 0-9.
 */
using System;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Datasource.Validation
{
	public class NumericMaskElement : MaskElement
	{
		public NumericMaskElement(char maskCharacter, bool required, String regularExpression, bool spaceAcceptable)
			: base(maskCharacter, required, regularExpression, spaceAcceptable)
		{
		}
		
		public override bool IsValid(char character)
		{
			return Char.IsDigit(character);
		}
	}
}
