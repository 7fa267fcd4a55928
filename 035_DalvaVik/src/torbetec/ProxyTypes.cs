// SOAP proxy types of the archive services, as the WSDL tool writes them, for the calls this
// library makes.
namespace DalvaVik.torbetec.AssetIdGeneratorAPI {
    /// <summary>
    /// Signature of the handler that receives a finished asynchronous createAssetId call. Its value
    /// is read through the event args below.
    /// </summary>
    public delegate void createAssetIdCompletedEventHandler(object sender, createAssetIdCompletedEventArgs e);

    public partial class createAssetIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the reply's values as the SOAP client returned them, with the call's return value
        /// in the first element.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only this assembly creates it. Error, cancellation and user state go to
        /// AsyncCompletedEventArgs.
        /// </summary>
        internal createAssetIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                // Throws before reading when the call failed (the error wrapped in
                // TargetInvocationException) or was cancelled (InvalidOperationException). A
                // failed call therefore never yields a value.
                this.RaiseExceptionIfNecessary();
                // The cast expects a string in the reply's first value; any other type throws
                // InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void createAssetIdWithClientSuppliedIdCompletedEventHandler(object sender, createAssetIdWithClientSuppliedIdCompletedEventArgs e);

    public partial class createAssetIdWithClientSuppliedIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal createAssetIdWithClientSuppliedIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reads results[0] only after the check above, cast to string as in createAssetId.
                return ((string)(this.results[0]));
            }
        }
    }
}

namespace DalvaVik.torbetec.RetrievalAPI {
    using System.Xml.Serialization;

    [XmlType(Namespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/")]
    public partial class Asset {
        /// <summary>
        /// Each Property is written as a repeated &lt;property&gt; element, in no namespace, with
        /// no wrapping array element.
        /// </summary>
        [XmlElement("property", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] property;
    }

    [XmlType(Namespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/")]
    public partial class Property {
        /// <summary>
        /// Unqualified form writes &lt;key&gt; without a namespace, although the type itself
        /// carries an XmlType namespace.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string key;
        /// <summary>
        /// value is object[], so each &lt;value&gt; may hold any type. XmlSerializer picks the CLR
        /// type from the element's xsi:type.
        /// </summary>
        [XmlElement("value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] value;
    }

    [XmlType(Namespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/")]
    public partial class getAsset {
        /// <summary>
        /// The id of the asset to fetch, sent as the request's only child element.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string assetId;
    }

    [XmlType(Namespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/")]
    public partial class getAssetResponse {
        /// <summary>
        /// Filled from the reply's Asset element; it stays null if the reply has none.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Asset Asset;
    }

    public delegate void getAssetCompletedEventHandler(object sender, getAssetCompletedEventArgs e);

    public partial class getAssetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getAssetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Asset Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Cast to the Asset type of this RetrievalAPI namespace, not to any IngestionAPI
                // type further down.
                return ((Asset)(this.results[0]));
            }
        }
    }
}

namespace DalvaVik.torbetec.IngestionAPI {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IngestionServiceSoapBinding", Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class IngestionService : SoapHttpClientProtocol {
        public IngestionService() {
            // The address is read from Settings.Default once, when the proxy is built. Assigning
            // Url afterwards overrides it for this instance only.
            this.Url = global::DalvaVik.Properties.Settings.Default.DalvaVik_torbetec_IngestionAPI_IngestionService;
        }

        /// <summary>
        /// Document/literal, wrapped: the argument is placed inside an element named after the
        /// method in the request namespace. The empty action string sends an empty SOAPAction
        /// header.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace="http://soap.assetarchive.example/10-2008/", ResponseNamespace="http://soap.assetarchive.example/10-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void submitAssetWithStagedContent([XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IngestionAsset ingestionAsset) {
            // Invoke uses the method name to find this method's SOAP attributes. The reply's
            // values are dropped because the operation returns nothing.
            this.Invoke("submitAssetWithStagedContent", new object[] { ingestionAsset });
        }
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class IngestionAsset {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string assetId;
        /// <summary>
        /// Each part is a repeated &lt;ingestionAssetPart&gt; element; a null or empty array writes
        /// none.
        /// </summary>
        [XmlElement("ingestionAssetPart", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IngestionAssetPart[] ingestionAssetPart;
        /// <summary>
        /// This Property is a separate type from RetrievalAPI.Property and has the extra
        /// propertyOption list, so one cannot be passed where the other is expected.
        /// </summary>
        [XmlElement("property", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] property;
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class IngestionAssetPart {
        /// <summary>
        /// Options are written as repeated &lt;assetPartOption&gt; elements holding enum member
        /// names.
        /// </summary>
        [XmlElement("assetPartOption", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AssetPartOption[] assetPartOption;
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class Property {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string key;
        [XmlElement("value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] value;
        [XmlElement("propertyOption", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PropertyOption[] propertyOption;
    }

    /// <summary>
    /// XmlSerializer writes and reads enum members by name, so INDEXABLE must match the service's
    /// text exactly. An unknown text in a reply makes deserialization throw.
    /// </summary>
    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public enum AssetPartOption {
        INDEXABLE,
    }
}

namespace DalvaVik.torbetec.DestructionAPI {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DestructionServiceSoapBinding", Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class DestructionService : SoapHttpClientProtocol {
        public DestructionService() {
            // Same per-instance address lookup as IngestionService, taken from the destruction
            // setting.
            this.Url = global::DalvaVik.Properties.Settings.Default.DalvaVik_torbetec_DestructionAPI_DestructionService;
        }

        /// <summary>
        /// Every id goes out as its own &lt;assetId&gt; element in one request. An empty array
        /// sends a request with no ids.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace="http://soap.assetarchive.example/10-2008/", ResponseNamespace="http://soap.assetarchive.example/10-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void destroyAssets([XmlElement("assetId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] assetIds) {
            this.Invoke("destroyAssets", new object[] { assetIds });
        }
    }
}

namespace DalvaVik.torbetec.StorageInformationAPI {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="StorageInformationServiceSoapBinding", Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class StorageInformationService : SoapHttpClientProtocol {
        public StorageInformationService() {
            this.Url = global::DalvaVik.Properties.Settings.Default.DalvaVik_torbetec_StorageInformationAPI_StorageInformationService;
        }

        /// <summary>
        /// The return value is taken from a &lt;storageInfoSummary&gt; element of the reply, as the
        /// return attribute on the next line names it.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace="http://soap.assetarchive.example/10-2008/", ResponseNamespace="http://soap.assetarchive.example/10-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("storageInfoSummary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StorageInfoSummary getStorageInfoSummary([XmlElement("storageGroupId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] storageGroupIds) {
            // Invoke returns the reply's values in order; results[0] is the return value, cast to
            // StorageInfoSummary.
            object[] results = this.Invoke("getStorageInfoSummary", new object[] { storageGroupIds });
            return ((StorageInfoSummary)(results[0]));
        }
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class StorageInfoSummary {
        /// <summary>
        /// One StorageInfo per repeated &lt;totalStorageInfo&gt; element; the field is null when
        /// the reply carries none.
        /// </summary>
        [XmlElement("totalStorageInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StorageInfo[] totalStorageInfo;
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class StorageInfo {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double storedSize;
    }
}

namespace DalvaVik.torbetec.SearchAPI {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SearchServiceSoapBinding", Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class SearchService : SoapHttpClientProtocol {
        public SearchService() {
            this.Url = global::DalvaVik.Properties.Settings.Default.DalvaVik_torbetec_SearchAPI_SearchService;
        }

        /// <summary>
        /// sortFields are written as repeated &lt;sortField&gt; elements. startIndex and
        /// requestedCount are always sent because they are value types.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace="http://soap.assetarchive.example/10-2008/", ResponseNamespace="http://soap.assetarchive.example/10-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("searchResults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SearchResults searchWithSql([XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string statement, [XmlElement("sortField", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] sortFields, [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int startIndex, [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int requestedCount, [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string locale) {
            // The arguments array must follow the method's parameter order, since the client
            // matches them to this method's parameters by position.
            object[] results = this.Invoke("searchWithSql", new object[] { statement, sortFields, startIndex, requestedCount, locale });
            // Casts the first reply value to SearchResults; a reply without a searchResults
            // element gives null.
            return ((SearchResults)(results[0]));
        }
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class SearchResults {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long totalAvailableCount;
        [XmlElement("searchResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SearchResult[] searchResult;
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class SearchResult {
        /// <summary>
        /// Each result is a list of repeated &lt;field&gt; elements, each a name with its values.
        /// </summary>
        [XmlElement("field", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Field[] field;
    }

    [XmlType(Namespace="http://soap.assetarchive.example/10-2008/")]
    public partial class Field {
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name;
        /// <summary>
        /// As with Property.value, each &lt;value&gt; is read into an object according to its
        /// xsi:type.
        /// </summary>
        [XmlElement("value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] value;
    }
}
