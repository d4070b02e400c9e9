/*
 * Holds one edge's border settings as unparsed strings, each null until set. The Has methods
 * report which settings were given, and Accept hands the border together with its edge to a style
 * visitor.
 */
namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// One edge's border: width, line style and colour; a value counts as present once set.
	/// </summary>
	public class Border : CateBorder
	{
		private string mWidth;
		private string mStyle;
		private string mColor;
		private string mVerticalSpacing;
		private string mHorizontalSpacing;

		/// <summary>
		/// Only null counts as absent, so setting a property back to null makes its Has method
		/// return false again.
		/// </summary>
		public virtual bool HasWidth()
		{
			return mWidth != null;
		}

		public virtual bool HasStyle()
		{
			return mStyle != null;
		}

		public virtual bool HasColor()
		{
			return mColor != null;
		}

		public virtual bool HasVerticalSpacing()
		{
			return mVerticalSpacing != null;
		}

		public virtual bool HasHorizontalSpacing()
		{
			return mHorizontalSpacing != null;
		}

		public virtual string Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}

		public virtual string Style
		{
			get
			{
				return mStyle;
			}
			set
			{
				mStyle = value;
			}
		}

		public virtual string Color
		{
			get
			{
				return mColor;
			}
			set
			{
				mColor = value;
			}
		}

		public virtual string VerticalSpacing
		{
			get
			{
				return mVerticalSpacing;
			}
			set
			{
				mVerticalSpacing = value;
			}
		}

		public virtual string HorizontalSpacing
		{
			get
			{
				return mHorizontalSpacing;
			}
			set
			{
				mHorizontalSpacing = value;
			}
		}

		/// <summary>
		/// The border does not store which edge it belongs to, so the caller supplies it; BorderMap
		/// passes the edge key it found the border under.
		/// </summary>
		public virtual bool Accept(CateStyleVisitor visitor, CateEdge borderEdge)
		{
			return visitor.VisitBorder(this, borderEdge);
		}
	}
}
