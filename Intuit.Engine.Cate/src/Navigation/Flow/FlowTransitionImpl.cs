/*
 * Mutable FlowTransition that stores index, source and target node IDs and condition text in plain
 * fields. FlowSaxHandler fills one from each Transition element and takes FromId from the
 * enclosing node.
 */
namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Defines a link between two flow nodes </summary>
	public class FlowTransitionImpl : FlowTransition
	{
		private int index;
		private string fromId;
		private string toId;
		private string condition;

		#region Properties

		public virtual int Index
		{
			get
			{
				return index;
			}

			set
			{
				index = value;
			}

		}

		public virtual string FromId
		{
			get
			{
				return fromId;
			}

			set
			{
				fromId = value;
			}

		}

		public virtual string ToId
		{
			get
			{
				return toId;
			}

			set
			{
				toId = value;
			}

		}

		public virtual string Condition
		{
			get
			{
				return condition;
			}

			set
			{
				condition = value;
			}

		}

		#endregion

	}
}
