using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Templates;
using Intuit.Engine.Cate.Util;
using Intuit.Engine.Cate.View.Event;
using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A control built for one session from its definition. Its value is read and written at its
	/// field address, in its own context (the row's context in a dynamic row); its control
	/// template tells whether it offers options and takes the field's validation.
	/// </summary>
	public class ControlInstance : AbstractElement, CateControl
	{
		private InternalUserSession userSession;
		private DefaultControlDefinition definition;
		private CateContext context;
		private CateRow cateRow;
		private CateStyledNode styledText;
		private CateValueValidation valueValidation;

		public ControlInstance(InternalUserSession userSession, DefaultControlDefinition definition, CateContext formContext, StyleManager styleManager) : base(definition)
		{
			this.userSession = userSession;
			this.definition = definition;
			this.context = formContext;
		}

		public override bool Accept(CateElementVisitor visitor)
		{
			return visitor.VisitControl(this);
		}

		/// <summary> Takes the field's validation from its datasource when the control is bound
		/// to a field and its template validates.
		/// </summary>
		public virtual void RetrieveFieldConstraints()
		{
			ControlTemplate template = Template;
			if (HasField() && (template == null || template.Validation))
			{
				DataAddress address = new DataAddress(Field);
				CateValueDatasource datasource = userSession.DatasourceList.FindDatasource(address.Schema);
				if (datasource == null)
				{
					datasource = userSession.Runtime.DatasourceList.FindDatasource(address.Schema);
				}
				if (datasource != null)
				{
					valueValidation = datasource.GetValueValidation(address.RelativeAddress, userSession.ResolveContext(Field, context));
				}
			}
		}

		#region Values

		public virtual string GetValue(CateContext valueContext)
		{
			if (!HasField())
			{
				return null;
			}
			return userSession.GetValue(Field, valueContext);
		}

		/// <summary> Refuses, with a CateFormatException, a value the field's validation rejects.</summary>
		public virtual void SetValue(CateContext valueContext, string newValue)
		{
			if (!HasField())
			{
				return;
			}
			if (valueValidation != null && !valueValidation.IsValid(newValue))
			{
				throw new CateFormatException("The value \"" + newValue + "\" is not valid for " + Field +
					(valueValidation.HasMessage() ? ": " + valueValidation.Message : ""));
			}
			userSession.SetValue(Field, valueContext, newValue);
		}

		public virtual string Value
		{
			get
			{
				return GetValue(context);
			}

			set
			{
				SetValue(context, value);
			}
		}

		public virtual CateFieldValueState FieldValueState
		{
			get
			{
				CateField cateField = HasField() ? userSession.GetField(Field, context) : null;
				return cateField != null ? cateField.FieldValueState : CateFieldValueState.MISSING_TOPOLOGY;
			}
		}

		public virtual CateValueValidation ValueValidation
		{
			get
			{
				return valueValidation;
			}
		}

		#endregion

		#region Options

		public virtual bool HasOptionList()
		{
			ControlTemplate template = Template;
			return template != null && template.OptionList;
		}

		/// <summary> The field's options, each bound to this control's value.</summary>
		public virtual CateOptionIterator OptionIterator
		{
			get
			{
				CateOption[] options = HasField() ? userSession.GetCateOptionList(Field, context) : null;
				return new DefaultOptionIterator(DefaultDisplayOption.Wrap(options, this));
			}
		}

		#endregion

		/// <summary> A CALLBACK action goes to the session's callback handler with the action's
		/// value and its parameter values.
		/// </summary>
		public virtual void InvokeCallback()
		{
			CateAction action = Action;
			if (action == null || action.Type != CateActionType.CALLBACK || userSession.CallbackHandler == null)
			{
				return;
			}
			string[] parameters = new string[action.Parameters.Size];
			for (int i = 0; i < parameters.Length; i++)
			{
				parameters[i] = action.Parameters.GetItem(i).Value;
			}
			userSession.CallbackHandler.StringCallback(action.Value, parameters);
		}

		private bool HasField()
		{
			string address = Field;
			return address != null && address.Length > 0;
		}

		private ControlTemplate Template
		{
			get
			{
				return TemplateDefinitionManager.Instance.GetTemplate(TemplateName) as ControlTemplate;
			}
		}

		#region Properties

		public virtual bool IsEnabled()
		{
			return ParseFlag(GetProperty(PropertyKey.ACTIVE), definition.IsEnabled());
		}

		public virtual bool IsReadOnly()
		{
			return ParseFlag(GetProperty(PropertyKey.READ_ONLY), definition.IsReadOnly());
		}

		public virtual CateAction Action
		{
			get
			{
				return definition.Action;
			}
		}

		public virtual CateStyledNode StyledText
		{
			get
			{
				return styledText;
			}

			set
			{
				styledText = value;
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

		public virtual CateRow CateRow
		{
			get
			{
				return cateRow;
			}

			set
			{
				cateRow = value;
			}
		}

		public virtual ClientEvent[] Events
		{
			get
			{
				return new ClientEvent[0];
			}
		}

		#endregion
	}
}
