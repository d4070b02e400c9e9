/*
 * Stores one style's vertical and horizontal alignment, each paired with a flag that its setter
 * raises. HasVertical and HasHorizontal use these flags to tell an assigned value from one never
 * set. Category reports ALIGNMENT, and Accept hands the object to the visitor's alignment method.
 */
namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Horizontal and vertical alignment of a style; each is NONE and absent until set.
	/// Inherited by nested elements.
	/// </summary>
	public class Alignment : CateAlignment
	{
		private CateVerticalAlignment mVertical = CateVerticalAlignment.NONE;
		private CateHorizontalAlignment mHorizontal = CateHorizontalAlignment.NONE;
		private bool mHasVertical;
		private bool mHasHorizontal;

		public virtual bool HasVertical()
		{
			return mHasVertical;
		}

		public virtual bool HasHorizontal()
		{
			return mHasHorizontal;
		}

		public virtual CateVerticalAlignment Vertical
		{
			get
			{
				return mVertical;
			}
			set
			{
				mVertical = value;
				// Raised even when the value is NONE, so an assigned NONE still counts as present.
				mHasVertical = true;
			}
		}

		public virtual CateHorizontalAlignment Horizontal
		{
			get
			{
				return mHorizontal;
			}
			set
			{
				mHorizontal = value;
				mHasHorizontal = true;
			}
		}

		public virtual CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.ALIGNMENT;
			}
		}

		public virtual bool AutoInherits()
		{
			return true;
		}

		public virtual bool Accept(CateStyleVisitor visitor)
		{
			return visitor.VisitAlignment(this);
		}
	}
}
