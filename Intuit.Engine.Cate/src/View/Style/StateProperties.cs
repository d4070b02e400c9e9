namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// A named state of a style.
	/// </summary>
	public class StateProperties : AbstractProperties, CateState
	{
		public StateProperties(string name) : base(name)
		{
		}

		/// <summary>
		/// The categories are visited only when EnterState returns true; ExitState is always
		/// called and its result returned.
		/// </summary>
		public override bool Accept(CateStyleVisitor visitor)
		{
			if (visitor.EnterState(this))
			{
				AcceptCategories(visitor);
			}
			return visitor.ExitState(this);
		}
	}
}
