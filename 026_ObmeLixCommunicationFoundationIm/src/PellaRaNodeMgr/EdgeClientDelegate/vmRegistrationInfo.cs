using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class vmRegistrationInfo
    {
        private nodeRegistrationInfo nodeInfoField;
        private discoveryVirtualMachineInfo vmInfoField;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public nodeRegistrationInfo nodeInfo
        {
            get
            {
                return this.nodeInfoField;
            }
            set
            {
                this.nodeInfoField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public discoveryVirtualMachineInfo vmInfo
        {
            get
            {
                return this.vmInfoField;
            }
            set
            {
                this.vmInfoField = value;
            }
        }
    }
}
