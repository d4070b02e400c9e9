/*
 * Mask element whose IsValid accepts any character Char.IsLetter reports as a letter, which
 * includes letters outside A-Z; constructor arguments pass straight to MaskElement.
 */
using System;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Datasource.Validation
{
	public class LetterMaskElement : MaskElement
	{
		public LetterMaskElement(char maskCharacter, bool required, String regularExpression, bool spaceAcceptable)
            : base(maskCharacter, required, regularExpression, spaceAcceptable)
		{
        }
		
		public override bool IsValid(char character)
		{
            return Char.IsLetter(character);
        }
    }
}
