/*
 * Calls two operations of a SOAP web service over HTTP. Each method passes its one string argument
 * to Invoke under the operation's name. It then casts the first element of the returned array to
 * its own result type.
 */
namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// The node manager's web service operations that PellaRaNodeCleaner calls, in the form of the
    /// rest of this proxy (EdgeServiceImpl.cs, .SyncAndSettingsEvents, .NodeAndDiscoveryEvents and
    /// .PolicyAndWorkFlowOperations, left out of the build for the types of the service description
    /// they need).
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "EdgeServiceImplHttpSoap11EndpointBinding", Namespace = "http://webservice.edge.pellara.ca.com/")]
    public partial class EdgeServiceImpl : SoapHttpClientProtocol
    {
        /// <summary>
        /// Invoke posts every request to Url, so the address given here decides which server
        /// answers both calls.
        /// </summary>
        public EdgeServiceImpl(string url)
        {
            this.Url = url;
        }

        /// <summary>
        /// Document/literal wrapped: the request and response elements use the service namespace,
        /// while arg0 and the return element stay unqualified.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace = "http://webservice.edge.pellara.ca.com/", ResponseNamespace = "http://webservice.edge.pellara.ca.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form = XmlSchemaForm.Unqualified)]
        public int validateUserByUUID([XmlElementAttribute(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("validateUserByUUID", new object[] { arg0 });
            // Invoke deserializes the reply by the declared return type, so results[0] holds a
            // boxed int; a SOAP fault arrives as a SoapException instead.
            return ((int)(results[0]));
        }

        [SoapDocumentMethodAttribute("", RequestNamespace = "http://webservice.edge.pellara.ca.com/", ResponseNamespace = "http://webservice.edge.pellara.ca.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form = XmlSchemaForm.Unqualified)]
        public bool checkPellaRaNodeManageStatus([XmlElementAttribute(Form = XmlSchemaForm.Unqualified)] string arg0)
        {
            object[] results = this.Invoke("checkPellaRaNodeManageStatus", new object[] { arg0 });
            // The result is cast to bool in the same way.
            return ((bool)(results[0]));
        }
    }
}
