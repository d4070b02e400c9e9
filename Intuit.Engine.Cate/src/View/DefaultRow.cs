using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A row of a view definition or instance. A prototype row of a definition is repeated in the
	/// instance once for each context under the view's field, as dynamic rows.
	/// </summary>
	public class DefaultRow : AbstractStyleCapable, CateRow
	{
		private bool dynamic;
		private bool prototype;
		private int prototypeMinCopies;
		private int prototypeMaxDisplayRows;
		private CateContext context;
		private SpcfList<DefaultRegion> regions = SpcfFactory.Instance.CreateArrayList<DefaultRegion>();

		public DefaultRow()
		{
		}

		/// <summary> A copy of the row's attributes that shares the row's regions.</summary>
		public virtual DefaultRow CreateShallowCopy()
		{
			DefaultRow row = new DefaultRow();
			row.dynamic = dynamic;
			row.prototype = prototype;
			row.prototypeMinCopies = prototypeMinCopies;
			row.prototypeMaxDisplayRows = prototypeMaxDisplayRows;
			row.context = context;
			row.StyleName = StyleName;
			row.Style = Style;
			row.regions = regions;
			return row;
		}

		/// <summary> Enter, the regions when Enter allows, then Exit, whose result is returned.</summary>
		public virtual bool Accept(CateElementVisitor visitor)
		{
			if (visitor.EnterRow(this))
			{
				foreach (DefaultRegion region in regions)
				{
					region.Accept(visitor);
				}
			}
			return visitor.ExitRow(this);
		}

		public virtual void AddRegion(DefaultRegion region)
		{
			regions.Add(region);
		}

		public virtual CateRegion[] Regions
		{
			get
			{
				return regions.ToArray<CateRegion>(new CateRegion[regions.Size]);
			}
		}

		/// <summary> The element with the id in this row's regions, looking into sub-views.</summary>
		public virtual CateElement FindById(string elementId)
		{
			foreach (DefaultRegion region in regions)
			{
				foreach (CateElement element in region.Elements)
				{
					if (elementId.Equals(element.Id))
					{
						return element;
					}
					CateView subView = element as CateView;
					CateElement found = subView != null ? subView.FindById(elementId) : null;
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		public virtual bool IsDynamic()
		{
			return dynamic;
		}

		public virtual bool Dynamic
		{
			set
			{
				dynamic = value;
			}
		}

		public virtual bool IsPrototype()
		{
			return prototype;
		}

		public virtual bool Prototype
		{
			set
			{
				prototype = value;
			}
		}

		public virtual int PrototypeMinCopies
		{
			get
			{
				return prototypeMinCopies;
			}

			set
			{
				prototypeMinCopies = value;
			}
		}

		public virtual int PrototypeMaxDisplayRows
		{
			get
			{
				return prototypeMaxDisplayRows;
			}

			set
			{
				prototypeMaxDisplayRows = value;
			}
		}

		public virtual CateContext Context
		{
			get
			{
				return context;
			}

			set
			{
				context = value;
			}
		}
	}
}
