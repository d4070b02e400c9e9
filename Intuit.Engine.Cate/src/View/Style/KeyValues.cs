namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Free attributes of a style, by name.
	/// </summary>
	public class KeyValues : AbstractStyleMap<string, string>, CateKeyValues
	{
		public override CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.KEY_VALUES;
			}
		}

		public override bool AutoInherits()
		{
			return false;
		}

		public override bool Accept(CateStyleVisitor visitor)
		{
			return visitor.VisitKeyValues(this);
		}
	}
}
