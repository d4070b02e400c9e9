/*
 * Holds one style's background values. Colour, image and position are plain strings whose Has
 * methods only test for null. The repeat direction defaults to NONE and carries its own flag,
 * raised by its setter. Category reports BACKGROUND, Accept dispatches to the visitor's background
 * method, and AutoInherits returns false, unlike Alignment.
 */
namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Background of a style: colour, image, image position and repeat direction; a value counts
	/// as present once set.
	/// </summary>
	public class BackgroundProperties : CateBackground
	{
		private string mColor;
		private string mImage;
		private string mPosition;
		private CateDirection mRepeatDirection = CateDirection.NONE;
		private bool mHasRepeatDirection;

		public virtual bool HasColor()
		{
			return mColor != null;
		}

		public virtual bool HasImage()
		{
			return mImage != null;
		}

		public virtual bool HasPosition()
		{
			return mPosition != null;
		}

		public virtual bool HasRepeatDirection()
		{
			return mHasRepeatDirection;
		}

		public virtual string Color
		{
			get
			{
				return mColor;
			}
			set
			{
				// Assigning null makes the colour absent again, since HasColor only tests for
				// null.
				mColor = value;
			}
		}

		public virtual string Image
		{
			get
			{
				return mImage;
			}
			set
			{
				mImage = value;
			}
		}

		public virtual string Position
		{
			get
			{
				return mPosition;
			}
			set
			{
				mPosition = value;
			}
		}

		public virtual CateDirection RepeatDirection
		{
			get
			{
				return mRepeatDirection;
			}
			set
			{
				mRepeatDirection = value;
				// Raised even for NONE, and no setter lowers it again.
				mHasRepeatDirection = true;
			}
		}

		public virtual CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.BACKGROUND;
			}
		}

		public virtual bool AutoInherits()
		{
			return false;
		}

		public virtual bool Accept(CateStyleVisitor visitor)
		{
			return visitor.VisitBackground(this);
		}
	}
}
