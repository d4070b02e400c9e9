using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Contentprocessing;
using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A view built for one session from its definition, with its properties evaluated and its
	/// styles resolved. A view bound to a field whose definition has a prototype row is dynamic:
	/// it holds one row for each context under the field.
	/// </summary>
	public class ViewInstance : AbstractElement, CateView
	{
		private InternalUserSession userSession;
		private ViewDefinition definition;
		private CateViewType topLevelViewType = CateViewType.VIEW;
		private bool dynamic;
		private SpcfList<DefaultColumn> columns = SpcfFactory.Instance.CreateArrayList<DefaultColumn>();
		private SpcfList<DefaultRow> rows = SpcfFactory.Instance.CreateArrayList<DefaultRow>();

		public ViewInstance(InternalUserSession userSession, ViewDefinition definition) : base(definition)
		{
			this.userSession = userSession;
			this.definition = definition;
		}

		/// <summary> Follows the ids of a "/"-separated path from the view through its sub-views.</summary>
		public static CateElement FindByPath(CateView view, string elementPath)
		{
			CateElement element = view;
			foreach (string elementId in elementPath.Split(Navigation.PathConstants.PATH_ELEMENT_SEPARATOR[0]))
			{
				CateView container = element as CateView;
				if (container == null)
				{
					return null;
				}
				element = container.FindById(elementId);
			}
			return element;
		}

		/// <summary> The columns, then the rows, accept the visitor.</summary>
		internal static void AcceptContent(SpcfList<DefaultColumn> columns, SpcfList<DefaultRow> rows, CateElementVisitor visitor)
		{
			foreach (DefaultColumn column in columns)
			{
				column.Accept(visitor);
			}
			foreach (DefaultRow row in rows)
			{
				row.Accept(visitor);
			}
		}

		/// <summary> The element with the id in the rows, looking into sub-views.</summary>
		internal static CateElement FindById(SpcfList<DefaultRow> rows, string elementId)
		{
			foreach (DefaultRow row in rows)
			{
				CateElement found = row.FindById(elementId);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary> EnterView, the columns and rows when it allows, then ExitView, whose result is
		/// returned.
		/// </summary>
		public override bool Accept(CateElementVisitor visitor)
		{
			if (visitor.EnterView(this))
			{
				AcceptContent(columns, rows, visitor);
			}
			return visitor.ExitView(this);
		}

		public virtual void AddRow(DefaultRow row)
		{
			rows.Add(row);
		}

		public virtual void AddColumn(DefaultColumn column)
		{
			columns.Add(column);
		}

		/// <summary>
		/// Creates a context under the view's field and appends a row built from the prototype row
		/// for it.
		/// </summary>
		public virtual CateRow AddDynamicRow()
		{
			CateContext context = userSession.CreateContext(Field);
			DefaultRow prototypeRow = definition.PrototypeRow.CreateShallowCopy();
			prototypeRow.Context = context;

			PrototypeToDynamicRowVisitor visitor = new PrototypeToDynamicRowVisitor(userSession, context, topLevelViewType);
			prototypeRow.Accept(visitor);
			DefaultRow row = (DefaultRow) visitor.Row;
			rows.Add(row);
			return row;
		}

		/// <summary> Deletes the row's context and removes the row.</summary>
		public virtual bool DeleteDynamicRow(CateRow deleteRow)
		{
			if (!(deleteRow is DefaultRow) || !rows.Contains((DefaultRow) deleteRow))
			{
				return false;
			}
			userSession.DeleteContext(deleteRow.Context);
			return rows.Remove((DefaultRow) deleteRow);
		}

		public virtual CateElement FindById(string elementId)
		{
			return FindById(rows, elementId);
		}

		public virtual CateElement FindByPath(string elementPath)
		{
			return FindByPath(this, elementPath);
		}

		#region Properties

		public virtual CateViewType TopLevelViewType
		{
			get
			{
				return topLevelViewType;
			}

			set
			{
				topLevelViewType = value;
			}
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

		public virtual string DefaultControlId
		{
			get
			{
				return definition.DefaultControlId;
			}
		}

		public virtual CateViewType ViewType
		{
			get
			{
				return definition.ViewType;
			}
		}

		#endregion
	}
}
