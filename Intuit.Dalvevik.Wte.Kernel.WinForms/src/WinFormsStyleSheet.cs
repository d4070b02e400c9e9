/*
 * Builds WinForms controls for content-aggregation elements from an XML stylesheet. LoadStyleSheet
 * reads the file, validating it against CavStylesheet.xsd, and deserializes it into
 * ContentAggregationTemplates. Templates can also be assigned directly. Templates must be set
 * before GetUIControl is called, because template lookup iterates myTemplates.Items. GetUIControl
 * finds a template by element name and type. It maps the template's property-item class to an
 * assembly-qualified control type name, creates the control by reflection and falls back to Label
 * when no type resolves. It then has the matching IControlPropertySetter apply design-time
 * properties. SaveStylsheet writes templates back to XML.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.InputMask;
using Intuit.Dalvevik.Wte.Kernel.Resource;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters;
using Intuit.Jalrato.Foundations.Primary.Config;
using Intuit.Jalrato.Foundations.Primary.Logging;

using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public class WinFormsStyleSheet : IContentAggregationStyleSheet
    {
        #region Constant Strings
        /// <summary>
        /// The assembly-qualified names below are resolved with Type.GetType in
        /// GetControlTypeFromTemplate. Each referenced assembly must be loadable for its type to
        /// resolve.
        /// </summary>
        private readonly string myTableLayoutPanelDefinition =
            "System.Windows.Forms.TableLayoutPanel, System.Windows.Forms, " +
            "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myLabelDefinition = 
            "System.Windows.Forms.Label, System.Windows.Forms, " +
            "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myUltraLabelDefinition =
            "Infragistics.Win.Misc.UltraLabel, Infragistics2.Win.Misc.v6.3, " +
            "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myButtonDefinition =
            "System.Windows.Forms.Button, System.Windows.Forms, " +
            "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myUltraButtonDefinition =
            "Infragistics.Win.Misc.UltraButton, Infragistics2.Win.Misc.v6.3, " +
            "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary>
        /// This name carries no version or key, so it resolves against whichever assembly of that
        /// name is loaded or found.
        /// </summary>
        private readonly string myLineDefinition =
            "Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.LineControl, Intuit.Dalvevik.Wte.Kernel.WinForms";
        private readonly string myTextBoxDefinition =
            "System.Windows.Forms.TextBox, System.Windows.Forms, Version=2.0.0.0, " +
            "Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myUltraTextEditorDefinition =
            "Infragistics.Win.UltraWinEditors.UltraTextEditor, Infragistics2.Win.UltraWinEditors.v6.3, "
            + "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myUltraMaskedEditDefinition =
            "Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit, Infragistics2.Win.UltraWinMaskedEdit.v6.3, "
            + "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myListViewDefinition =
            "System.Windows.Forms.ListView, System.Windows.Forms, "
            + "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myUltraListViewDefinition =
            "Infragistics.Win.UltraWinListView.UltraListView, Infragistics2.Win.UltraWinListView.v6.3, "
            + "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myListBoxDefinition =
            "System.Windows.Forms.ListBox, System.Windows.Forms, "
            + "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myCheckBoxDefinition =
            "System.Windows.Forms.CheckBox, System.Windows.Forms, "
            + "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myUltraCheckEditorDefinition =
            "Infragistics.Win.UltraWinEditors.UltraCheckEditor, Infragistics2.Win.UltraWinEditors.v6.3, "
            + "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myRadioButtonDefinition =
            "System.Windows.Forms.RadioButton, System.Windows.Forms, "
            + "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        private readonly string myUltraOptionSetDefinition =
            "Infragistics.Win.UltraWinEditors.UltraOptionSet, Infragistics2.Win.UltraWinEditors.v6.3, "
            + "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myUltraFormattedLinkLabel =
            "Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel, Infragistics2.Win.Misc.v6.3, "
            + "Version=6.3.20063.1072, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        private readonly string myImageDefinition =
            "Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.ImageControl, Intuit.Dalvevik.Wte.Kernel.WinForms";

        /// <summary>
        /// Looked up first in the execution path, then in its conf subfolder.
        /// </summary>
        private readonly string CateStyleSheetSchemaFilename = "CavStylesheet.xsd";
        /// <summary>
        /// Target namespace the schema is registered under in the reader settings. The stylesheet
        /// XML must use it for validation to apply.
        /// </summary>
        private readonly string CateStyleSheetSchemaNamespace = "http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd";
        /// <summary>
        /// Exposed to subclasses through the protected TypeAttributeName property.
        /// </summary>
        private readonly string myTypeAttributeName = "Type";
        #endregion
        #region Member vars
        /// <summary>
        /// Null until LoadStyleSheet runs or the Templates setter is used.
        /// </summary>
        private ContentAggregationTemplates myTemplates;
        /// <summary>
        /// Created once per instance and handed to every property setter in GetUIControl.
        /// </summary>
        private IResourceFinder myResourceFinder;
        #endregion

        #region Properties
        public ContentAggregationTemplates Templates
        {
            get { return myTemplates; }
            set { myTemplates = value; }
        }

        protected string TypeAttributeName
        {
            get { return myTypeAttributeName;}
        }
        #endregion

        #region Constructors
        public WinFormsStyleSheet()
        {
            myResourceFinder = new ResourceFinder();
        }

        /// <summary>
        /// Chaining to this() creates the resource finder before the file is loaded. Load errors
        /// propagate out of the constructor.
        /// </summary>
        public WinFormsStyleSheet(string fileName) : this()
        {
            LoadStyleSheet(fileName);
        }
        #endregion

        #region Methods
        /// <summary>
        /// A null name throws ArgumentNullException and an empty name throws
        /// ArgumentOutOfRangeException. Both are logged before being thrown. The name is resolved
        /// against the execution path before it is read.
        /// </summary>
        public void LoadStyleSheet(string filename)
        {
            if (filename == null)
            {
                ArgumentNullException exception = new ArgumentNullException("filename");
                Logger.Log(exception);
                throw exception;
            }
            if (String.IsNullOrEmpty(filename))
            {
                ArgumentOutOfRangeException exception = new ArgumentOutOfRangeException("filename");
                Logger.Log(exception);
                throw exception;
            }

            string completeFilename = PathFinder.GetCompleteExecutionPath(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(ContentAggregationTemplates));
            using (XmlReader reader = GetValidatingReader(completeFilename))
            {
                try
                {
                    myTemplates = (ContentAggregationTemplates)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch(XmlException xe)
                {
                    Logger.Log(xe);
                    Logger.Instance().Error("Style Sheet file name is : "+completeFilename);
                    throw;
                }
                
            }
        }

        /// <summary>
        /// The configuration entry holds an XML fragment whose root element carries the stylesheet
        /// file name as its text. If that element is missing, the name stays null and the overload
        /// below throws ArgumentNullException.
        /// </summary>
        public void LoadStyleSheet()
        {
            ISpcfConfiguration configuration = SpcfConfigurationManager.Instance.GetConfiguration(
                                            ConfigurationStrings.WinFormsConfigurationModuleName);
            string styleSheetConfigurationEntry = configuration.GetString(ConfigurationStrings.StyleSheet.StyleSheetEntryId);
            XmlDocument configurationDocument = new XmlDocument();
            configurationDocument.LoadXml(styleSheetConfigurationEntry);
            String styleXmlFilename = null;
            XmlNode filenameNode = configurationDocument.SelectSingleNode("/" + ConfigurationStrings.StyleSheet.StyleSheetFileNameElementName);
            if( filenameNode != null)
            {
                styleXmlFilename = filenameNode.InnerText;
            }
            LoadStyleSheet(styleXmlFilename);
        }

        /// <summary>
        /// Schema validation happens as the returned reader is consumed, so schema errors surface
        /// during Deserialize rather than here.
        /// </summary>
        private XmlReader GetValidatingReader(string filename)
        {
            string schemaFilePath = PathFinder.GetCompleteExecutionPath(CateStyleSheetSchemaFilename);
            if( !File.Exists(schemaFilePath))
            {
                schemaFilePath = PathFinder.GetCompleteExecutionPath("conf\\"+CateStyleSheetSchemaFilename);
            }
            Stream schemaStream = File.OpenRead(schemaFilePath);
            XmlReader schemaReader = XmlReader.Create(schemaStream);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.ValidationType = ValidationType.Schema;
            readerSettings.Schemas.Add(CateStyleSheetSchemaNamespace, schemaReader);
            return XmlReader.Create(filename, readerSettings);
        }

        /// <summary>
        /// Skips items that are not Template and matches CAName case-insensitively. The first match
        /// wins, and the method returns null when nothing matches. templateName must not be null,
        /// since Equals is called on it.
        /// </summary>
        private Template GetTemplateFromStyleSheet(string templateName)
        {
            foreach (object item in myTemplates.Items)
            {
                Template template = item as Template;

                if (template != null && (templateName.Equals(template.CAName, StringComparison.OrdinalIgnoreCase)))
                {
                    return template;
                }
            }

            return null;
        }

        /// <summary>
        /// Prefers the more specific "name-type" template and falls back to the bare name. For
        /// example, TemplateName "Amount" with TemplateType "Currency" tries "Amount-Currency"
        /// first, then "Amount". A null or empty type goes straight to the bare name.
        /// </summary>
        private Template GetTemplateFromStyleSheet(CavElement cavElement)
        {
            if (cavElement.TemplateType != null && cavElement.TemplateType.Length > 0)
            {
                string templateName = cavElement.TemplateName + "-" + cavElement.TemplateType;
                Template template = GetTemplateFromStyleSheet(templateName);
                if (template != null)
                {
                    return template;
                }
            }
            return GetTemplateFromStyleSheet(cavElement.TemplateName);
        }

        /// <summary>
        /// Returns null only when even the Label fallback cannot be created. A null cavElement
        /// throws ArgumentNullException.
        /// </summary>
        public object GetUIControl(CavElement cavElement)
        {
            if (cavElement == null)
            {
                throw new ArgumentNullException("cavElement");
            }
            Template cavTemplate = GetTemplateFromStyleSheet(cavElement);
            Type creationType = null;
            if (cavTemplate == null)
            {
                // With no template, the element itself decides the control type through
                // MetaTypeFinder.
                creationType = MetaTypeFinder.GetMetaType(cavElement);
            }
            else
            {
                creationType = GetControlTypeFromTemplate(cavTemplate, cavElement);
            }

            if (creationType == null)
            {
                // Covers both an unresolved template type and a null result from MetaTypeFinder.
                creationType = typeof(Label);
            }

            Control uiControl = CreateBaseUIControl(creationType);
            // The setter is fetched for the intended type. If creation fails, both the control and
            // the setter are replaced with Label ones, so the setter always matches the control it
            // configures.
            IControlPropertySetter propertySetter = ControlPropertySetterFactory.GetPropertySetter(creationType);
            if (uiControl == null)
            {
                Logger.Log(new InvalidOperationException("Could not create a valid control for creationType: " + 
                                                                    creationType.FullName), SpcfLevel.All);
                Type defaultCreationType = typeof(Label);
                uiControl = CreateBaseUIControl(defaultCreationType);
                propertySetter = ControlPropertySetterFactory.GetPropertySetter(defaultCreationType);
                if (uiControl == null)
                {
                    Logger.Log(new InvalidOperationException("Could not create a valid default control of type: " + 
                                                                        defaultCreationType.FullName), SpcfLevel.All);
                    return null;
                }
            }

            // cavTemplate is still null here when no template matched, and it is passed to the
            // setter as is.
            propertySetter.SetDesignTimeProperties(uiControl, cavElement, cavTemplate, myResourceFinder);
            return uiControl;
        }

        /// <summary>
        /// Requires a public parameterless constructor. A type that is not a Control yields null
        /// through the as cast.
        /// </summary>
        private static Control CreateBaseUIControl(Type controlType)
        {
            return Activator.CreateInstance(controlType) as Control;
        }

        /// <summary>
        /// Tests the template's Item in order, and the first matching is check decides the type. An
        /// unrecognized Item yields null, which GetUIControl turns into a Label.
        /// </summary>
        private Type GetControlTypeFromTemplate(Template cavTemplate, CavElement cavElement)
        {
            string definition = null;
            if (cavTemplate.Item is UltraFormattedLinkLabelProperties)
            {
                definition = myUltraFormattedLinkLabel;
            }
            else if (cavTemplate.Item is LabelProperties)
            {
                definition = myLabelDefinition;
            }
            else if (cavTemplate.Item is UltraLabelProperties)
            {
                definition = myUltraLabelDefinition;
            }
            else if (cavTemplate.Item is ButtonProperties)
            {
                definition = myButtonDefinition;
            }
            else if (cavTemplate.Item is UltraButtonProperties)
            {
                definition = myUltraButtonDefinition;
            }
            else if (cavTemplate.Item is LineControlProperties)
            {
                definition = myLineDefinition;
            }
            else if (cavTemplate.Item is ImageControlProperties)
            {
                definition = myImageDefinition;
            }
            else if (cavTemplate.Item is TextBoxProperties)
            {
                definition = myTextBoxDefinition;
            }
            else if (cavTemplate.Item is UltraTextEditorProperties || (cavTemplate.Item is UltraMaskedEditProperties))
            {
                // Both UltraTextEditorProperties and UltraMaskedEditProperties templates produce
                // either editor. The masked editor is chosen only when the element is a CavControl
                // whose Validation has a non-empty Mask.
                CavControl control = cavElement as CavControl;
                if (control == null || control.Validation == null || String.IsNullOrEmpty(control.Validation.Mask))
                {
                    definition = myUltraTextEditorDefinition;
                }
                else
                {
                    definition = myUltraMaskedEditDefinition;
                }
            }
            else if (cavTemplate.Item is ListViewProperties)
            {
                definition = myListViewDefinition;
            }
            else if (cavTemplate.Item is UltraListViewProperties)
            {
                definition = myUltraListViewDefinition;
            }
            else if (cavTemplate.Item is ListBoxProperties)
            {
                definition = myListBoxDefinition;
            }
            else if (cavTemplate.Item is CheckBoxProperties)
            {
                definition = myCheckBoxDefinition;
            }
            else if (cavTemplate.Item is UltraCheckEditorProperties)
            {
                definition = myUltraCheckEditorDefinition;
            }
            else if (cavTemplate.Item is RadioButtonProperties)
            {
                definition = myRadioButtonDefinition;
            }
            else if (cavTemplate.Item is UltraOptionSetProperties)
            {
                definition = myUltraOptionSetDefinition;
            }
            else if (cavTemplate.Item is TableLayoutPanelProperties)
            {
                definition = myTableLayoutPanelDefinition;
            }
            if (definition == null)
            {
                return null;
            }
            // Type.GetType returns null when the type cannot be found, and GetUIControl handles
            // that the same as no match.
            return Type.GetType(definition);
        }

        /// <summary>
        /// Static, so it works without a loaded stylesheet. FileMode.Create overwrites an existing
        /// file. Serialization uses the runtime type of templates, and no schema validation is done
        /// on save.
        /// </summary>
        public static void SaveStylsheet(ContentAggregationTemplates templates, string filename)
        {
            if (templates == null)
            {
                throw new ArgumentNullException("templates");
            }
            XmlSerializer serializer = new XmlSerializer(templates.GetType());
            Stream stream = new FileStream(filename, FileMode.Create); 
            serializer.Serialize(stream,templates);
            stream.Close();
        }

        #endregion
    }
}
