/*
 * Builds one dynamic row instance from a prototype row under a single supplied data context.
 * EnterRow creates the new row, regions are deep-copied and stacked, and each control becomes a
 * ControlInstance whose property and attribute expressions are evaluated against that context.
 * Exiting a region adds it to the row, while a control becomes the element of the innermost open
 * region. The finished row is read through Row after acceptance. Unlike the definition visitor,
 * controls receive the supplied context at construction, and styles ignore field value state.
 */
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.Templates;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Contentprocessing {
	/// <summary>
	/// This is a new visitor for prototype-to-dynamic-ROW conversion. The previous visitor (MasterRowVisitor)
	/// processed prototype->dynamic row conversion at the top level ROW_SET level. This meant each prototype row<br />
	/// had to have the same headings. This visitor process prototype rows at the row level so they can have headings
	/// different from the other prototype rows.
	/// </summary>
	public class PrototypeToDynamicRowVisitor : AbstractInternalElementVisitor {

		private InternalUserSession userSession;
		private CateContext context;
		/// <summary>
		/// Replaced on every EnterRow, so if several rows are visited it holds the last one
		/// entered.
		/// </summary>
		private CateRow instanceRow;
		private SpcfStack<DefaultRegion> regionStack = SpcfStack<DefaultRegion>.CreateInstance();
		private ExpressionNodeVisitor expressionVisitor;
		private CateStyleManager styleManager = CateStyleManager.Instance;
		/// <summary>
		/// Chosen from the top-level view type in the constructor.
		/// </summary>
		private StyleManager viewStyleManager;
		private TemplateDefinitionManager templateManager = TemplateDefinitionManager.Instance;


		/// <summary>
		/// With no context, expressions are evaluated without pushing anything onto the registry.
		/// </summary>
		public PrototypeToDynamicRowVisitor(InternalUserSession userSession, CateViewType topLevelViewType) {
			this.userSession = userSession;
			expressionVisitor = new ExpressionNodeVisitor(this.userSession);
			viewStyleManager = styleManager.GetStyleManagerInstance(topLevelViewType);
		}

		public PrototypeToDynamicRowVisitor(InternalUserSession userSession, CateContext context, CateViewType topLevelViewType) : this(userSession, topLevelViewType) {
                    this.context = context;
		}

		/// <summary>
		/// Clears the shared buffer so that only this node's text is returned, and pops in finally
		/// so the context registry stays balanced if evaluation throws.
		/// </summary>
		private string ProcessCateNode(CateNode expression) {
		    expressionVisitor.ClearResult();
		
		    if (context != null) {
			userSession.ContextRegistry.PushContext(context.DatasourceSchema, context);
		    }
		
		    try {
			expression.Accept(expressionVisitor);
		    } finally {
			if (context != null) {
			    userSession.ContextRegistry.PopContext(context.DatasourceSchema);
			}
		    }
		
		    return expressionVisitor.Result;
		}

		// doc inherited
		public override bool EnterRow(CateRow row) {
			DefaultRow newRow = new DefaultRow();
			// Always marked dynamic, whatever the source row says.
			newRow.Dynamic = true;
			newRow.Context = row.Context;
			newRow.PrototypeMaxDisplayRows = row.PrototypeMaxDisplayRows;
			newRow.StyleName = row.StyleName;
			// Set up style
			newRow.Style = ProcessStyle(newRow.StyleName);
			instanceRow = newRow;

			return true;
		}

		// doc inherited
		public override bool ExitRow(CateRow row) {
			// Nothing to unwind, because the row stays in instanceRow for the caller.
			return true;
		}

		// doc inherited
		public override bool EnterRegion(CateRegion region) {
			// Deep copy regions
			DefaultRegion newRegion = DefaultRegion.CreateInstance((DefaultRegion) region);
			// Set up style
			newRegion.Style = ProcessStyle(newRegion.StyleName);
			regionStack.Push(newRegion);
			return true;
		}

		// doc inherited
		public override bool ExitRegion(CateRegion region) {
			// Adds the region to the row from EnterRow; the cast needs that row to have been
			// entered first.
			DefaultRegion newRegion = regionStack.Pop();
			((DefaultRow) instanceRow).AddRegion(newRegion);
			return true;
		}

		// doc inherited
		public override bool VisitControl(DefaultControlDefinition control) {
			// Gets the supplied context directly, so no separate context assignment follows.
			ControlInstance controlInstance = new ControlInstance(userSession, control, context, viewStyleManager);

			controlInstance.Id = control.Id;
			controlInstance.CateRow = instanceRow;

			// Fill properties
			PropertyExpressions properties = control.PropertyNodes;
			if (properties != null) {
                            if (properties.HasPropertyMap()) {
                                SpcfHashMap<PropertyKey,CateNode> propMap = properties.Map;
                                foreach(PropertyKey key in propMap.KeyList) {
                                    string propValue = ProcessCateNode(propMap.GetItem(key));
                                    controlInstance.AddProperty(key, propValue);
                                }
                            }

                            if (properties.HasAttributeMap()) {
                                SpcfHashMap<string,CateNode> attrMap = properties.AttributeMap;
                                foreach(string attrName in attrMap.KeyList) {
                                    string attrValue = ProcessCateNode(attrMap.GetItem(attrName));
                                    controlInstance.AddAttribute(attrName, attrValue);
                                }
                            }
			}

			// Fill styled text

			CateStyledNode styledText = control.StyledText;
			if (styledText != null) {
				StyledTextProcessVisitor styledTextVisitor = new StyledTextProcessVisitor(userSession, viewStyleManager);
				styledText.Accept(styledTextVisitor);

				controlInstance.StyledText = styledTextVisitor.ProcessedNode;
			}

			// The template default name is not written back to the control's StyleName.
			CateStyle controlStyle = FillStyle(controlInstance);
			if (controlStyle != null) {
				controlInstance.Style = controlStyle;
			}

			controlInstance.RetrieveFieldConstraints();

			// A control outside any region is built but attached nowhere.
			if (!regionStack.IsEmpty()) {
				regionStack.Peek().Element = controlInstance;
			}

			// Control children are not traversed; styled text was handled above.
			return false;
		}

		private CateStyle FillStyle(AbstractElement instance) {
			CateStyle style = null;
			string styleName = instance.StyleName;

			if (styleName != null && styleName.Length > 0) {
				style = ProcessStyle(styleName);
			} else {
				styleName = ProcessTemplateStyle(instance.TemplateName, instance.TemplateType);
				if (styleName != null && styleName.Length > 0) {
					style = ProcessStyle(styleName);
				}
			}

			return style;
		}

		private string ProcessTemplateStyle(string templateName, string templateSubType) {
			string styleName = null;

			if (templateName != null && templateName.Length > 0 && templateManager != null) {
				AbstractTemplate template = templateManager.GetTemplate(templateName);
				if (template != null) {
					if (templateSubType != null && templateSubType.Length > 0) {
						styleName = template.GetDefaultStyle(templateSubType);
					} else {
						styleName = template.DefaultStyle;
					}
				}
			}

			return styleName;
		}

		/// <summary>
		/// Returns null for a null or empty name; otherwise it returns the manager's lookup result.
		/// </summary>
		private CateStyle ProcessStyle(string styleName) {
			CateStyle style = null;
			if (styleName != null && styleName.Length > 0) {
				style = viewStyleManager.GetStyle(styleName);
			}

			return style;
		}
		/// <summary>
		/// Null until a row has been entered.
		/// </summary>
		public virtual CateRow Row {
			get {
				return instanceRow;
			}
		}

		/// <summary> Returns the userSession.
		/// </summary>
		/// <returns> InternalUserSession
		/// </returns>
		public virtual InternalUserSession UserSession {
			get {
				return userSession;
			}
			// The expression visitor keeps the expression manager from the session given at
			// construction.
			set {
				this.userSession = value;
			}
		}

		/// <summary> Returns the context.
		/// </summary>
		/// <returns> CateContext
		/// </returns>
		public virtual CateContext Context {
			get {
				return context;
			}
			// Used both for expression evaluation and for controls created after this point.
			set {
				this.context = value;
			}
		}
	}
}
