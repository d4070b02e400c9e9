/*
 * Mask element for a fixed mask character: IsValid accepts only that exact character, and
 * CustomFormat copies it into output instead of consuming input.
 */
using System;

namespace Intuit.Engine.Cate.Datasource.Validation
{
	public class LiteralMaskElement
        : MaskElement
	{
		public LiteralMaskElement(char maskCharacter, bool required, String regularExpression, bool spaceAcceptable)
            : base(maskCharacter, required, regularExpression, spaceAcceptable)
		{
		}
		
		public override bool IsValid(char character)
		{
			return this.maskCharacter == character;
		}
	}
}
