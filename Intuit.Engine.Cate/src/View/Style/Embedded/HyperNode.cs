namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// A link in styled text, to a help topic or a web page.
	/// </summary>
	public class HyperNode : Node, CateHyperNode
	{
		private string mDestination;
		private CateHyperDestinationType mDestinationType;

		public HyperNode()
		{
		}

		public virtual string Destination
		{
			get
			{
				return mDestination;
			}
			set
			{
				mDestination = value;
			}
		}

		public virtual CateHyperDestinationType DestinationType
		{
			get
			{
				return mDestinationType;
			}
			set
			{
				mDestinationType = value;
			}
		}

		public override CateNodeType TypeOfNode
		{
			get
			{
				return CateNodeType.HYPER;
			}
		}

		/// <summary>
		/// The children are visited only when EnterHyper returns true; ExitHyper is always called
		/// and its result returned.
		/// </summary>
		public override bool Accept(CateNodeVisitor visitor)
		{
			if (visitor.EnterHyper(this))
			{
				AcceptChildren(visitor);
			}
			return visitor.ExitHyper(this);
		}
	}
}
