using System.Xml.Serialization;

namespace Vim25Api {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VServiceConfigInfo : ApplianceConfigInfo {
        
        private VServiceEntityConfigInfo[] entityConfigField;
        
        private string annotationField;
        
        [System.Xml.Serialization.XmlElementAttribute("entityConfig")]
        public VServiceEntityConfigInfo[] entityConfig {
            get {
                return this.entityConfigField;
            }
            set {
                this.entityConfigField = value;
            }
        }
        
        public string annotation {
            get {
                return this.annotationField;
            }
            set {
                this.annotationField = value;
            }
        }
    }
}
