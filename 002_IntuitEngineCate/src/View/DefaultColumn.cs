using Intuit.Engine.Cate.View.Style;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A column of a view definition or instance.
	/// </summary>
	public class DefaultColumn : CateColumn
	{
		private CateSizeType widthType = CateSizeType.CONTENT_SIZE;
		private int widthValue;
		private string styleName;
		private CateStyle style;

		public DefaultColumn()
		{
		}

		/// <summary> A copy of the column, without its resolved style.</summary>
		public static DefaultColumn CreateInstance(DefaultColumn src)
		{
			DefaultColumn column = new DefaultColumn();
			column.WidthType = src.WidthType;
			column.WidthValue = src.WidthValue;
			column.StyleName = src.StyleName;
			return column;
		}

		public virtual bool Accept(CateElementVisitor visitor)
		{
			return visitor.VisitColumn(this);
		}

		public virtual CateSizeType WidthType
		{
			get
			{
				return widthType;
			}

			set
			{
				widthType = value;
			}
		}

		public virtual int WidthValue
		{
			get
			{
				return widthValue;
			}

			set
			{
				widthValue = value;
			}
		}

		public virtual bool HasStyle()
		{
			return style != null || (styleName != null && styleName.Length > 0);
		}

		public virtual string StyleName
		{
			get
			{
				return styleName;
			}

			set
			{
				styleName = value;
			}
		}

		public virtual CateStyle Style
		{
			get
			{
				return style;
			}

			set
			{
				style = value;
			}
		}
	}
}
