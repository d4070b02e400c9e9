namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A column of a view definition or instance.
	/// </summary>
	public class DefaultColumn : AbstractStyleCapable, CateColumn
	{
		private CateSizeType widthType = CateSizeType.CONTENT_SIZE;
		private int widthValue;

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
	}
}
