using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class registrationNodeResult
    {
        private string[] errorCodeValueField;
        private string[] errorCodesField;
        private int hostIDField;

        [XmlElement("errorCodeValue", Form=XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] errorCodeValue
        {
            get
            {
                return this.errorCodeValueField;
            }
            set
            {
                this.errorCodeValueField = value;
            }
        }

        [XmlElement("errorCodes", Form=XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] errorCodes
        {
            get
            {
                return this.errorCodesField;
            }
            set
            {
                this.errorCodesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int hostID
        {
            get
            {
                return this.hostIDField;
            }
            set
            {
                this.hostIDField = value;
            }
        }
    }
}
