/*
 * Collects control and element templates from a templates XML document through SAX events. A
 * Control or Element start tag opens a new current template, and each Type start tag opens a
 * sub-type that is attached to that template at its end tag. End tags of property elements copy
 * the latest element text into the current template or sub-type. Finished templates are stored by
 * name in two maps, exposed by Controls and Elements.
 */
using System;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Templates;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Xml;

namespace Intuit.Engine.Cate.Xml
{
	public class TemplatesSaxHandler : SpcfSaxHandler
	{

		private const string ATTR_NAME = "name";
		private const string ATTR_ID = "id";
		private const string NODE_CONTROL = "Control";
		private const string NODE_ELEMENT = "Element";
		private const string NODE_FIELD = "Field";
		private const string NODE_VALIDATION = "Validation";
		private const string NODE_OPTION_LIST = "OptionList";
		private const string NODE_TEXT = "Text";
		private const string NODE_NOTE = "Note";
		private const string NODE_TYPE = "Type";
		private const string NODE_DEFAULT_STYLE = "DefaultStyle";
		private const string NODE_STYLE = "Style";
		private const string NODE_DESCRIPTION = "Description";

		/// <summary>
		/// Filled when a Control or Element end tag closes, keyed by the Name of the template.
		/// </summary>
		private SpcfHashMap<string, ControlTemplate> controlTemplates = SpcfHashMap<object, object>.CreateInstance<string, ControlTemplate>();
		private SpcfHashMap<string, ElementTemplate> elementTemplates = SpcfHashMap<object, object>.CreateInstance<string, ElementTemplate>();
		private static SpcfHashMap<string, CateFieldValueState> fieldValueStateMap = SpcfHashMap<object, object>.CreateInstance<string, CateFieldValueState>();

		private AbstractTemplate currentTemplate;
		private TemplateSubType currentSubType;
		private SpcfStack<string> nodeNameStack = SpcfStack<object>.CreateInstance<string>();
		private string curText;
		private string currentTemplateType;
		private string currentStyleName;

		static TemplatesSaxHandler()
		{
			fieldValueStateMap.Add("EMPTY_USER_ENTERED", CateFieldValueState.EMPTY_USER_ENTERED);
			fieldValueStateMap.Add("NORMAL_USER_ENTERED", CateFieldValueState.NORMAL_USER_ENTERED);
			fieldValueStateMap.Add("EMPTY_CALCULATED", CateFieldValueState.EMPTY_CALCULATED);
			fieldValueStateMap.Add("CALCULATED", CateFieldValueState.CALCULATED);
			fieldValueStateMap.Add("OVERRIDDEN", CateFieldValueState.OVERRIDDEN);
		}

		public TemplatesSaxHandler()
		{
		}

		public override void StartDocument()
		{
		}

		public override void EndDocument()
		{
		}

		public override void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
		{
			// Starting a Control or Element replaces the current template, so a template must
			// close before the next one starts or it is never stored.
			if (name.Equals(NODE_CONTROL))
			{
				string templateId = SaxUtil.FindAttribute(ATTR_ID, attributes);
				currentTemplate = new ControlTemplate(templateId);
			}
			else if (name.Equals(NODE_ELEMENT))
			{
				string templateName = SaxUtil.FindAttribute(ATTR_NAME, attributes);
				currentTemplate = new ElementTemplate(templateName);
			}
			else if (name.Equals(NODE_TYPE))
			{
				currentTemplateType = SaxUtil.FindAttribute(ATTR_NAME, attributes);
				// A Type with a missing or empty name attribute becomes the "normal" sub-type.
				if (currentTemplateType == null || currentTemplateType.Length == 0)
				{
					currentTemplateType = "normal";
				}
				currentSubType = new TemplateSubType(currentTemplateType);
			}
			else if (name.Equals(NODE_STYLE))
			{
				currentStyleName = SaxUtil.FindAttribute(ATTR_NAME, attributes);
			}
			nodeNameStack.Push(name);
		}

		/// <summary>
		/// Handles each closing tag using the text last delivered by ElementValue. Field,
		/// Validation, OptionList and Text cast the current template to ControlTemplate, so they
		/// belong inside a Control. They parse their text with Convert.ToBoolean, where "true" or
		/// "False" match case-insensitively, null gives false, and any other text throws
		/// FormatException.
		/// </summary>
		public override void EndElement(string uri, string name, string qName)
		{
			if (name.Equals(NODE_CONTROL))
			{
				controlTemplates.Add(currentTemplate.Name, (ControlTemplate) currentTemplate);
			}
			else if (name.Equals(NODE_ELEMENT))
			{
				elementTemplates.Add(currentTemplate.Name, (ElementTemplate) currentTemplate);
			}
			else if (name.Equals(NODE_TYPE))
			{
				// Attaches the sub-type to whichever template is current, so a Type must sit
				// inside its Control or Element.
				currentTemplate.AddSubType(currentSubType);
			}
			else if (name.Equals(NODE_FIELD))
			{
				((ControlTemplate) currentTemplate).Field = Convert.ToBoolean(curText);
			}
			else if (name.Equals(NODE_VALIDATION))
			{
				((ControlTemplate) currentTemplate).Validation = Convert.ToBoolean(curText);
			}
			else if (name.Equals(NODE_OPTION_LIST))
			{
				((ControlTemplate) currentTemplate).OptionList = Convert.ToBoolean(curText);
			}
			else if (name.Equals(NODE_TEXT))
			{
				((ControlTemplate) currentTemplate).Text = Convert.ToBoolean(curText);
			}
			else if (name.Equals(NODE_NOTE))
			{
				((ControlTemplate) currentTemplate).Note = curText;
			}
			else if (name.Equals(NODE_DEFAULT_STYLE))
			{
				// DefaultStyle and Description go to the most recently opened Type, not to the
				// template itself.
				currentSubType.DefaultStyle = curText;
			}
			else if (name.Equals(NODE_DESCRIPTION))
			{
				currentSubType.Description = curText;
			}
			// Popped after handling to match the push in StartElement, keeping the stack in step
			// with the open elements.
			nodeNameStack.Pop();
		}

		public override void ElementValue(string currentText)
		{
			// Keeps only the latest text, which is not cleared between elements.
			curText = currentText;
		}

		public virtual SpcfHashMap<string, ControlTemplate> Controls
		{
			get
			{
				return controlTemplates;
			}
		}

		public virtual SpcfHashMap<string, ElementTemplate> Elements
		{
			get
			{
				return elementTemplates;
			}
		}
	}
}
