using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// A named style of a style sheet, with its states.
	/// </summary>
	public class StyleProperties : AbstractProperties, CateStyle
	{
		private SpcfList<CateState> mStates = SpcfFactory.Instance.CreateArrayList<CateState>();

		public StyleProperties(string name) : base(name)
		{
		}

		public virtual void AddState(CateState state)
		{
			mStates.Add(state);
		}

		public virtual bool HasStates()
		{
			return mStates.Size > 0;
		}

		/// <summary>
		/// Never null; empty for a style without states.
		/// </summary>
		public virtual CateState[] States
		{
			get
			{
				CateState[] states = new CateState[mStates.Size];
				for (int i = 0; i < states.Length; i++)
				{
					states[i] = mStates.GetItem(i);
				}
				return states;
			}
		}

		/// <summary>
		/// The categories and then the states are visited only when EnterStyle returns true;
		/// ExitStyle is always called and its result returned.
		/// </summary>
		public override bool Accept(CateStyleVisitor visitor)
		{
			if (visitor.EnterStyle(this))
			{
				AcceptCategories(visitor);
				foreach (CateState state in mStates)
				{
					state.Accept(visitor);
				}
			}
			return visitor.ExitStyle(this);
		}
	}
}
