using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A control as read from a screen file. Each GetView builds a ControlInstance from it,
	/// evaluating its property bundle and styled text again.
	/// </summary>
	public class DefaultControlDefinition : AbstractElementDefinition, ControlDefinition, ElementDefinition
	{
		private bool enabled = true;
		private bool readOnly;
		private CateAction action;
		private CateStyledNode styledText;

		public DefaultControlDefinition()
		{
		}

		#region Traversal

		public virtual bool Accept(InternalElementVisitor visitor)
		{
			return visitor.VisitControl(this);
		}

		/// <summary> Only definition visitors visit a control definition.</summary>
		public virtual bool Accept(CateElementVisitor visitor)
		{
			InternalElementVisitor internalVisitor = visitor as InternalElementVisitor;
			return internalVisitor != null ? Accept(internalVisitor) : true;
		}

		#endregion

		#region Properties

		public virtual bool IsEnabled()
		{
			return enabled;
		}

		public virtual bool Enabled
		{
			set
			{
				enabled = value;
			}
		}

		public virtual bool IsReadOnly()
		{
			return readOnly;
		}

		public virtual bool ReadOnly
		{
			set
			{
				readOnly = value;
			}
		}

		public virtual CateAction Action
		{
			get
			{
				return action;
			}

			set
			{
				action = value;
			}
		}

		public virtual CateStyledNode StyledText
		{
			get
			{
				return styledText;
			}

			set
			{
				styledText = value;
			}
		}

		#endregion
	}
}
