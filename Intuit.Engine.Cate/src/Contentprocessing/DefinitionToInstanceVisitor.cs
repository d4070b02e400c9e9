/*
 * Walks a view definition tree and builds a parallel tree of runtime instances (views, rows,
 * regions, columns and controls), evaluating property and attribute expressions to strings and
 * resolving styles as it goes. Three stacks track nesting: Enter methods push a new instance, and
 * Exit methods pop it and attach it to the enclosing one. A finished view or control with no open
 * region becomes the result read through Element. Prototype rows are skipped on entry and expanded
 * on exit: their contexts are topped up to the minimum copy count, then a shallow copy of the
 * prototype is accepted by this same visitor under each context. Each expression evaluation pushes
 * the current context onto the session's registry for its duration only.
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
	public class DefinitionToInstanceVisitor : AbstractInternalElementVisitor {

		/// <summary>
		/// Outermost finished instance, set only when a view or control completes while no region
		/// is open; a later top-level one overwrites it.
		/// </summary>
		private CateElement instanceElement;
		/// <summary>
		/// Also supplies the context registry and the context listing and creation used when
		/// prototype rows are expanded.
		/// </summary>
		private InternalUserSession userSession;
		/// <summary>
		/// Context of the dynamic row being accepted; it is null outside dynamic rows, and
		/// AddDynamicRow swaps it in and restores it.
		/// </summary>
		private CateContext context;
		/// <summary>
		/// Context given at construction, passed to every ControlInstance constructor whether or
		/// not a dynamic row is active.
		/// </summary>
		private CateContext formContext = null;
		/// <summary>
		/// Innermost open view; rows and columns attach to its top, so they must be visited inside
		/// a view.
		/// </summary>
		private SpcfStack<ViewInstance> viewStack = SpcfStack<ViewInstance>.CreateInstance();
		/// <summary>
		/// A row is pushed by EnterRow and popped by ExitRow, except prototype rows, which are
		/// never pushed.
		/// </summary>
		private SpcfStack<DefaultRow> rowStack = SpcfStack<DefaultRow>.CreateInstance();
		private SpcfStack<DefaultRegion> regionStack = SpcfStack<DefaultRegion>.CreateInstance();
		private ExpressionNodeVisitor expressionVisitor;
		private CateStyleManager styleManager = CateStyleManager.Instance;
		/// <summary>
		/// Stays null with the single-argument constructor, in which case every ProcessStyle call
		/// yields null.
		/// </summary>
		private StyleManager viewStyleManager;
		private TemplateDefinitionManager templateManager = TemplateDefinitionManager.Instance;
		private CateViewType topLevelViewType = CateViewType.VIEW;

		/// <summary>
		/// With this constructor alone, formContext and viewStyleManager stay null.
		/// </summary>
		public DefinitionToInstanceVisitor(InternalUserSession userSession) {
			this.userSession = userSession;
			expressionVisitor = new ExpressionNodeVisitor(this.userSession);
		}


		public DefinitionToInstanceVisitor(InternalUserSession userSession, CateContext context) : this(userSession) {
			formContext = context;
			viewStyleManager = styleManager.StyleManagerInstance;
		}

		/// <summary>
		/// Uses a style manager chosen by view type; the type is also stamped on each view
		/// instance.
		/// </summary>
		public DefinitionToInstanceVisitor(InternalUserSession userSession, CateContext context, CateViewType viewType) : this(userSession) {
			formContext = context;
			topLevelViewType = viewType;
			viewStyleManager = styleManager.GetStyleManagerInstance(viewType);
		}

		/// <summary>
		/// Clearing first matters because the expression visitor's buffer is shared, so without it
		/// results of earlier calls would be prepended. Pushing the context lets expressions
		/// resolve against the current dynamic row's data, and the pop sits in finally so the
		/// registry stays balanced even if evaluation throws.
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
		public override bool EnterViewDefinition(ViewDefinition view) {

			ViewInstance viewInstance = new ViewInstance(userSession, view);
			viewInstance.TopLevelViewType = topLevelViewType;

			// Set up any properties
			PropertyExpressions properties = view.PropertyNodes;
			if (properties != null) {
				if (properties.HasPropertyMap()) {
					SpcfHashMap<PropertyKey, CateNode> propMap = properties.Map;
                                        // Each property is evaluated separately, under whatever
                                        // context is current at this point.
                                        foreach(PropertyKey key in propMap.KeyList) {
                                              string propValue = ProcessCateNode(propMap.GetItem(key));

                                              viewInstance.AddProperty(key, propValue);
                                        }
				}

				if (properties.HasAttributeMap()) {
                                    SpcfHashMap<string, CateNode> attrMap = properties.AttributeMap;
                                    foreach(string attrName in attrMap.KeyList) {
                                          string attrValue = ProcessCateNode(attrMap.GetItem(attrName));
                                          viewInstance.AddAttribute(attrName, attrValue);
                                    }
				}
			}

			// Set up style
			CateStyle viewStyle = FillStyle(viewInstance);
			if (viewStyle != null) {
				viewInstance.Style = viewStyle;
			}


			// Pushed after setup so that nested rows and columns reach this instance through Peek.
			viewStack.Push(viewInstance);

			return true;
		}

		// doc inherited
		public override bool ExitViewDefinition(ViewDefinition view) {
			// A view nested inside a region becomes that region's element; otherwise it becomes
			// the result.
			ViewInstance viewInstance = viewStack.Pop();
			if (!regionStack.IsEmpty()) {
				regionStack.Peek().Element = viewInstance;
			} else {
				instanceElement = viewInstance;
			}
			return true;
		}

		// doc inherited
		public override bool EnterRow(CateRow row) {
			// Prototype rows are not pushed and their children are not visited here; ExitRow holds
			// their expansion.
			if (row is DefaultRow && ((DefaultRow) row).IsPrototype()) {
				// Don't process prototype rows.
				return false;
			}

			// Only row settings are copied here; regions are added later by ExitRegion while this
			// row is on top of the stack.
			DefaultRow newRow = new DefaultRow();
			newRow.Dynamic = row.IsDynamic();
			newRow.Context = row.Context;
			newRow.PrototypeMaxDisplayRows = row.PrototypeMaxDisplayRows;
			newRow.StyleName = row.StyleName;
			// Set up style
			newRow.Style = ProcessStyle(newRow.StyleName);

			// Add this new row to to stack
			rowStack.Push(newRow);

			return true;
		}

		// doc inherited
		public override bool ExitRow(CateRow row) {

			bool ok = true;

			if (row is DefaultRow) {
				DefaultRow defaultRow = (DefaultRow) row;
				ViewInstance viewInstance = viewStack.Peek();

				// No pop happens in this branch, matching EnterRow, which did not push a prototype
				// row.
				if (defaultRow.IsPrototype()) {
					// Create dynamic rows - one for each context.

					if (viewInstance.Field == null)  {
						// A prototype can only repeat over a field of the enclosing view.
						throw new CateContentException("Invalid XML: View contains prototype row but no field address.");
					}

					if (userSession == null) {
						throw new CateApplicationException("No user session in visitor.");
					}

					if (userSession.ContextRegistry == null) {
						throw new CateApplicationException("No conext registry in user session.");
					}

					viewInstance.Dynamic = true;

					// See if there are any contexts. If not create
					// mincopies.
					int count = userSession.ListContexts(viewInstance.Field).Length;
					for (int i = count; i < defaultRow.PrototypeMinCopies; ++i) {
						userSession.CreateContext(viewInstance.Field);
					}

                                        // create a row for each context
                                        foreach(CateContext rc in userSession.ListContexts(viewInstance.Field)) {
                                            if (! AddDynamicRow(defaultRow, rc)) {
                                                ok = false;
                                                break;
                                            }
                                        }
				} else {
					// Normal rows - add the row to view instance.
					DefaultRow newRow = rowStack.Pop();
					viewInstance.AddRow(newRow);
				}
			}

			return ok;
		}

		/// <summary>
		/// Make a copy of the prototype row, set the
		/// dynamic and context attributes, and accept it.
		/// </summary>
		private bool AddDynamicRow(DefaultRow defaultRow, CateContext cateContext) {

			// Saving and restoring the previous context in finally lets nested dynamic rows return
			// to the outer row's context, and keeps the registry push and pop paired even if
			// acceptance throws.
			bool ok;

			CateContext oldContext = null;
			if (cateContext != null) {
				userSession.ContextRegistry.PushContext(cateContext.DatasourceSchema, cateContext);
				oldContext = context;
				context = cateContext;
			}
			// Clearing Prototype makes EnterRow process the copy instead of skipping it, and sends
			// ExitRow to the normal branch; without it, expansion would begin again for the copy.
			DefaultRow dynamicRow = defaultRow.CreateShallowCopy();
			dynamicRow.Prototype = false;
			dynamicRow.Dynamic = true;
			dynamicRow.Context = cateContext;
			try {
				ok = dynamicRow.Accept(this);
			} finally {
				if (cateContext != null) {
					userSession.ContextRegistry.PopContext(cateContext.DatasourceSchema);
					context = oldContext;
				}
			}

			return ok;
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
			// Needs an open row on the stack to receive the region.
			DefaultRegion newRegion = regionStack.Pop();
			rowStack.Peek().AddRegion(newRegion);
			return true;
		}

		// doc inherited
		public override bool VisitControl(DefaultControlDefinition control) {
			// Receives formContext here; the dynamic row context, if any, is assigned below.
			ControlInstance controlInstance = new ControlInstance(userSession,
					 control, formContext, viewStyleManager);

			controlInstance.Id = control.Id;

			if (!rowStack.IsEmpty()) {
				controlInstance.CateRow = rowStack.Peek();
			}

			if (context != null) {
				controlInstance.Context = context;
			}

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

			CateStyle controlStyle;
			string field = controlInstance.Field;
			// Only controls bound to a non-empty field get a style that depends on the field's
			// value state.
			if (field != null && field.Length > 0) {
				CateFieldValueState fieldState = controlInstance.FieldValueState;
				controlStyle = FillStyle(controlInstance, fieldState);
			} else {
				controlStyle = FillStyle(controlInstance);
			}

			if (controlStyle != null) {
				controlInstance.Style = controlStyle;
			}

			controlInstance.RetrieveFieldConstraints();

			// A control directly inside a region becomes its element; a control with no enclosing
			// region is the result.
			if (!regionStack.IsEmpty()) {
				regionStack.Peek().Element = controlInstance;
			} else {

				instanceElement = controlInstance;
			}
			// Returning false stops traversal of the control's children; its styled text has
			// already been processed above.
			return false;
		}

		// doc inherited
		public override bool VisitColumn(CateColumn column) {
			// Deep-copied like regions, then attached to the innermost open view.
			DefaultColumn defaultColumn = DefaultColumn.CreateInstance((DefaultColumn) column);
			// Set up style
			defaultColumn.Style = ProcessStyle(defaultColumn.StyleName);

			viewStack.Peek().AddColumn(defaultColumn);

			return true;
		}

		/// <summary>
		/// The explicit style name wins. Otherwise the template default is used, and the resolved
		/// style's own name is stored back, which can be the state-specific style's name rather
		/// than the template's.
		/// </summary>
		private CateStyle FillStyle(AbstractElement instance, CateFieldValueState fieldState) {

			CateStyle style = null;
			string name = instance.StyleName;

			if (name != null && name.Length > 0) {
				style = ProcessStyle(name, fieldState);
			} else {
				name = ProcessTemplateStyle(instance.TemplateName, instance.TemplateType);
				if (name != null && name.Length > 0) {
					style = ProcessStyle(name, fieldState);
					if (style != null) {
						instance.StyleName = style.Name;
					}
				}
			}

			return style;
		}

		/// <summary>
		/// Unlike the state-aware overload, this stores the template style name before lookup, even
		/// when no style of that name is found.
		/// </summary>
		private CateStyle FillStyle(AbstractElement instance) {

			CateStyle style = null;
			string styleName = instance.StyleName;

			if (styleName != null && styleName.Length > 0) {
				style = ProcessStyle(styleName);
			} else {
				styleName = ProcessTemplateStyle(instance.TemplateName, instance.TemplateType);
				if (styleName != null && styleName.Length > 0) {
					instance.StyleName = styleName;
					style = ProcessStyle(styleName);
				}
			}

			return style;
		}

		/// <summary>
		/// Returns null when there is no template name or no such template. A subtype selects its
		/// own default style; otherwise the template's general default is used.
		/// </summary>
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
		/// Returns null for a null or empty name or when no style manager was set.
		/// </summary>
		private CateStyle ProcessStyle(string styleName) {
                        CateStyle style = null;
                        if (styleName != null && styleName.Length > 0 && viewStyleManager != null) {
                                style = viewStyleManager.GetStyle(styleName);
                        }

                        return style;
		}

		/// <summary>
		/// One level of redirection: if the named style maps this value state to another name, that
		/// style replaces it, looked up through the plain overload so it is never redirected again.
		/// Example: style A maps the current state to B, so B is returned, or null if B is not
		/// found.
		/// </summary>
		private CateStyle ProcessStyle(string styleName, CateFieldValueState valueState) {
                        CateStyle style = null;
                        if (styleName != null && styleName.Length > 0 && viewStyleManager != null) {

                                style = viewStyleManager.GetStyle(styleName);
                                if (style != null && style.HasFieldValueStateStyles()) {
                                        string nameFromState = style.GetFieldValueStateStyle(valueState);
                                        if (nameFromState != null && nameFromState.Length > 0) {
                                                style = ProcessStyle(nameFromState);
                                        }
                                }
                        }

                        return style;
		}

		/// <summary>
		/// Null until a top-level view or control has completed.
		/// </summary>
		public virtual CateElement Element {
			get {
				return instanceElement;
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
			// The expression visitor keeps the expression manager it took from the session given
			// at construction.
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
			// Sets the context used for expression evaluation and assigned to controls;
			// AddDynamicRow replaces it temporarily.
			set {
				this.context = value;
			}
		}
	}
}
