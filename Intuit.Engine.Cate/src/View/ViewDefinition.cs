using Intuit.Engine.Cate.Catepublic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A view as read from a screen file. It is shared by all sessions; each GetView builds a
	/// ViewInstance from it, evaluating its property bundle again.
	/// </summary>
	public class ViewDefinition : AbstractElementDefinition, CateView, ElementDefinition
	{
		private CateViewType viewType = CateViewType.VIEW;
		private string defaultControlId;
		private SpcfList<DefaultColumn> columns = SpcfFactory.Instance.CreateArrayList<DefaultColumn>();
		private SpcfList<DefaultRow> rows = SpcfFactory.Instance.CreateArrayList<DefaultRow>();

		public ViewDefinition()
		{
		}

		#region Traversal

		/// <summary> EnterViewDefinition, the columns and rows when it allows, then
		/// ExitViewDefinition, whose result is returned.
		/// </summary>
		public virtual bool Accept(InternalElementVisitor visitor)
		{
			if (visitor.EnterViewDefinition(this))
			{
				ViewInstance.AcceptContent(columns, rows, visitor);
			}
			return visitor.ExitViewDefinition(this);
		}

		public virtual bool Accept(CateElementVisitor visitor)
		{
			if (visitor is InternalElementVisitor)
			{
				return Accept((InternalElementVisitor) visitor);
			}
			if (visitor.EnterView(this))
			{
				ViewInstance.AcceptContent(columns, rows, visitor);
			}
			return visitor.ExitView(this);
		}

		#endregion

		#region Building

		public virtual void AddColumn(DefaultColumn column)
		{
			columns.Add(column);
		}

		public virtual void AddRow(DefaultRow row)
		{
			rows.Add(row);
		}

		#endregion

		/// <summary> The row repeated for each context of the view's field; null when none.</summary>
		public virtual DefaultRow PrototypeRow
		{
			get
			{
				foreach (DefaultRow row in rows)
				{
					if (row.IsPrototype())
					{
						return row;
					}
				}
				return null;
			}
		}

		public virtual CateElement FindById(string elementId)
		{
			return ViewInstance.FindById(rows, elementId);
		}

		public virtual CateElement FindByPath(string elementPath)
		{
			return ViewInstance.FindByPath(this, elementPath);
		}

		public virtual bool IsDynamic()
		{
			return PrototypeRow != null;
		}

		public virtual CateRow AddDynamicRow()
		{
			throw new CateUnsupportedOperationException("Rows are added to a view instance, not to its definition");
		}

		public virtual bool DeleteDynamicRow(CateRow deleteRow)
		{
			throw new CateUnsupportedOperationException("Rows are deleted from a view instance, not from its definition");
		}

		#region Properties

		public virtual CateViewType ViewType
		{
			get
			{
				return viewType;
			}

			set
			{
				viewType = value;
			}
		}

		public virtual string DefaultControlId
		{
			get
			{
				return defaultControlId;
			}

			set
			{
				defaultControlId = value;
			}
		}

		public virtual CateColumn[] Columns
		{
			get
			{
				return columns.ToArray<CateColumn>(new CateColumn[columns.Size]);
			}
		}

		public virtual CateRow[] Rows
		{
			get
			{
				return rows.ToArray<CateRow>(new CateRow[rows.Size]);
			}
		}

		#endregion
	}
}
