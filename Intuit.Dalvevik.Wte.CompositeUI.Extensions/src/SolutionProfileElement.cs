using System.Xml.Serialization;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://intuit.com/Dalvevik/Wte/LateLoadProfile.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("SolutionProfile", Namespace = "http://intuit.com/Dalvevik/Wte/LateLoadProfile.xsd", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SolutionProfileElement
    {

        private ModuleInfoElement[] lateBindModulesField;

        [System.Xml.Serialization.XmlArrayItemAttribute("ModuleInfo", IsNullable = false)]
        public ModuleInfoElement[] LateBindModules
        {
            get
            {
                return this.lateBindModulesField;
            }
            set
            {
                this.lateBindModulesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://intuit.com/Dalvevik/Wte/LateLoadProfile.xsd")]
    public class ModuleInfoElement
    {

        private string assemblyInfoFileField;

        private bool signedField;

        private bool signedFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AssemblyInfoFile
        {
            get
            {
                return this.assemblyInfoFileField;
            }
            set
            {
                this.assemblyInfoFileField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Signed
        {
            get
            {
                return this.signedField;
            }
            set
            {
                this.signedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SignedSpecified
        {
            get
            {
                return this.signedFieldSpecified;
            }
            set
            {
                this.signedFieldSpecified = value;
            }
        }
    }
}
