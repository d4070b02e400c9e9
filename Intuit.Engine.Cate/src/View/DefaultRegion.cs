using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A cell of a row. In a definition it holds the control or sub-view definitions read from the
	/// screen; in an instance it holds the one element built from them.
	/// </summary>
	public class DefaultRegion : AbstractStyleCapable, CateRegion
	{
		private int columnSpan = 1;
		private int rowSpan = 1;
		private SpcfList<CateElement> elements = SpcfFactory.Instance.CreateArrayList<CateElement>();

		public DefaultRegion()
		{
		}

		/// <summary> An empty region with the spans and style name of src.</summary>
		public static DefaultRegion CreateInstance(DefaultRegion src)
		{
			DefaultRegion region = new DefaultRegion();
			region.ColumnSpan = src.ColumnSpan;
			region.RowSpan = src.RowSpan;
			region.StyleName = src.StyleName;
			return region;
		}

		/// <summary> Enter, the elements when Enter allows, then Exit, whose result is returned.</summary>
		public virtual bool Accept(CateElementVisitor visitor)
		{
			if (visitor.EnterRegion(this))
			{
				foreach (CateElement element in elements)
				{
					element.Accept(visitor);
				}
			}
			return visitor.ExitRegion(this);
		}

		public virtual void AddElement(CateElement element)
		{
			elements.Add(element);
		}

		/// <summary> Replaces the region's content with the single element.</summary>
		public virtual CateElement Element
		{
			set
			{
				elements.Clear();
				elements.Add(value);
			}
		}

		public virtual CateElement[] Elements
		{
			get
			{
				return elements.ToArray<CateElement>(new CateElement[elements.Size]);
			}
		}

		public virtual int ColumnSpan
		{
			get
			{
				return columnSpan;
			}

			set
			{
				columnSpan = value;
			}
		}

		public virtual int RowSpan
		{
			get
			{
				return rowSpan;
			}

			set
			{
				rowSpan = value;
			}
		}
	}
}
