/*
 * Mask element whose IsValid accepts every character; everything else comes from MaskElement.
 */
using System;
using Intuit.Engine.Cate.Datasource;


namespace Intuit.Engine.Cate.Datasource.Validation
{
	public class CharacterMaskElement
		: MaskElement
	{
		public CharacterMaskElement(char maskCharacter, bool required, String regularExpression, bool spaceAcceptable)
			: base(maskCharacter, required, regularExpression, spaceAcceptable)
		{
		}
		
		public override bool IsValid(char character)
		{
			return true;
		}
	}
}
