using System.Xml.Serialization;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/LateLoadModuleInfo.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("module", Namespace="http://intuit.com/Dalvevik/Wte/LateLoadModuleInfo.xsd", IsNullable=false)]
    public class ModuleProfileElement
    {
        private interfaceInfoElement[] interfacesField;

        private string assemblyNameField;

        private string publicKeyTokenField;

        [System.Xml.Serialization.XmlArrayItemAttribute("interface", IsNullable=false)]
        public interfaceInfoElement[] interfaces {
            get {
                return this.interfacesField;
            }
            set {
                this.interfacesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string assemblyName {
            get {
                return this.assemblyNameField;
            }
            set {
                this.assemblyNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string publicKeyToken
        {
            get
            {
                return this.publicKeyTokenField;
            }
            set
            {
                this.publicKeyTokenField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://intuit.com/Dalvevik/Wte/LateLoadModuleInfo.xsd")]
    public class interfaceInfoElement {

        private string typeField;

        private string typeAssemblyField;

        private string instanceField;

        private string publicKeyTokenField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeAssembly {
            get {
                return this.typeAssemblyField;
            }
            set {
                this.typeAssemblyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instance {
            get {
                return this.instanceField;
            }
            set {
                this.instanceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string publicKeyToken
        {
            get
            {
                return this.publicKeyTokenField;
            }
            set
            {
                this.publicKeyTokenField = value;
            }
        }
    }
}
