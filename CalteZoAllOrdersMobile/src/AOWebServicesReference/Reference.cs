/*
 * A SOAP client for the caltezo.com service, plus the types its messages carry. AOWebServices
 * derives from SoapHttpClientProtocol. Each method packs its arguments into an object array and
 * hands it, with the operation name, to Invoke. Invoke posts a document/literal wrapped request to
 * Url and returns the deserialized response parts; the method casts the first part to its own
 * result type. Every operation takes a LoginInfo first, so the user name and password travel in
 * each request body. A SOAP fault from the server is thrown by Invoke as a SoapException, so
 * callers must catch it.
 */
namespace CalteZo.AllOrdersMobile.AOWebServicesReference {
    using System.Data;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The client of the AOWebServices web service, in the form of a web reference. Url is the
    /// web service URL that the user enters on the login screen.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AOWebServicesSoap", Namespace="http://caltezo.com/")]
    public partial class AOWebServices : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute gives the SOAPAction header and the wrapped, literal style. The request
        /// body is therefore one Login element in the caltezo.com namespace, with loginInfo as its
        /// child element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/Login", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Login(LoginInfo loginInfo) {
            // Invoke finds the method's metadata by this name and matches the array to its
            // parameters by position. Renaming the method or reordering the array breaks the call.
            object[] results = this.Invoke("Login", new object[] {
                        loginInfo});
            // Element 0 is the return value, already deserialized by the XmlSerializer as the
            // declared DataSet type, so this cast matches it.
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/SynchronizeGeneralData", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SynchronizeGeneralData(LoginInfo loginInfo, System.Data.DataSet generalData) {
            // The local DataSet goes out with its schema and rows, and the server's DataSet comes
            // back as the result. The caller decides whether to replace its copy with the result.
            object[] results = this.Invoke("SynchronizeGeneralData", new object[] {
                        loginInfo,
                        generalData});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/SearchForItems", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SearchForItems(LoginInfo loginInfo, SearchTypes searchType, int locationId, string scanText) {
            object[] results = this.Invoke("SearchForItems", new object[] {
                        loginInfo,
                        searchType,
                        locationId,
                        scanText});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/SubmitPendingAdjustments", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SubmitPendingAdjustments(LoginInfo loginInfo, System.Data.DataSet adjustments) {
            object[] results = this.Invoke("SubmitPendingAdjustments", new object[] {
                        loginInfo,
                        adjustments});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// The XmlSerializer refuses to serialize a DataTable with an empty TableName, so scans
        /// must be named before this call. submitEvenIfModified is sent as xs:boolean.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/SubmitScans", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public POScanRet[] SubmitScans(LoginInfo loginInfo, System.Data.DataTable scans, bool submitEvenIfModified) {
            object[] results = this.Invoke("SubmitScans", new object[] {
                        loginInfo,
                        scans,
                        submitEvenIfModified});
            // Each element of the array is one POScanRet read from the response. An element
            // missing from the XML leaves its int at 0 and its string at null.
            return ((POScanRet[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/SubmitPicks", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SOPickRet[] SubmitPicks(LoginInfo loginInfo, System.Data.DataTable picks, bool submitEvenIfModified) {
            // The argument order is loginInfo, picks, submitEvenIfModified, the same as
            // SubmitScans. The two calls differ only in operation name and result type.
            object[] results = this.Invoke("SubmitPicks", new object[] {
                        loginInfo,
                        picks,
                        submitEvenIfModified});
            return ((SOPickRet[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/SubmitCounts", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitCounts(LoginInfo loginInfo, System.Data.DataTable countItems) {
            // The response array is ignored because the method is void. Success is known only
            // because no exception was thrown.
            this.Invoke("SubmitCounts", new object[] {
                        loginInfo,
                        countItems});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/GetCountInfo", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCountInfo(LoginInfo loginInfo, int countID) {
            // countID goes out as xs:int. Nothing here checks whether the count exists; that
            // answer comes back in the DataSet.
            object[] results = this.Invoke("GetCountInfo", new object[] {
                        loginInfo,
                        countID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/GetSalesOrderInfo", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSalesOrderInfo(LoginInfo loginInfo, string orderNumbers) {
            // orderNumbers travels as a single string element, so any list of several orders has
            // to be encoded in the format the service reads.
            object[] results = this.Invoke("GetSalesOrderInfo", new object[] {
                        loginInfo,
                        orderNumbers});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://caltezo.com/GetPurchaseOrderInfo", RequestNamespace="http://caltezo.com/", ResponseNamespace="http://caltezo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPurchaseOrderInfo(LoginInfo loginInfo, string orderNumbers) {
            // This call has the same message shape as GetSalesOrderInfo, but a different
            // SOAPAction and operation name.
            object[] results = this.Invoke("GetPurchaseOrderInfo", new object[] {
                        loginInfo,
                        orderNumbers});
            return ((System.Data.DataSet)(results[0]));
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://caltezo.com/")]
    public partial class LoginInfo {
        
        /// <summary>
        /// The XmlSerializer omits a null value for this or passwordField from the request, instead
        /// of sending an empty element.
        /// </summary>
        private string userNameField;
        
        private string passwordField;
        
        /// <summary>
        /// Public read-write properties like this one are what the XmlSerializer writes, each as an
        /// element named after the property in the caltezo.com namespace.
        /// </summary>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <summary>
        /// The password is kept and sent as given, with no change made to it in this class.
        /// </summary>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <summary>
    /// The result for one purchase order of SubmitScans. An empty ErrorMsg means the receive
    /// document RDNo was created.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://caltezo.com/")]
    public partial class POScanRet {
        
        /// <summary>
        /// The value stays 0 when the response has no PONo element, because it is an int.
        /// </summary>
        private int pONoField;
        
        /// <summary>
        /// An int, so it is 0 unless the service supplies a receive document number.
        /// </summary>
        private int rDNoField;
        
        private string errorMsgField;
        
        public int PONo {
            get {
                return this.pONoField;
            }
            set {
                this.pONoField = value;
            }
        }
        
        public int RDNo {
            get {
                return this.rDNoField;
            }
            set {
                this.rDNoField = value;
            }
        }
        
        /// <summary>
        /// This is null when the response omits the element, and empty when the element is present
        /// but blank. A caller testing for success should handle both.
        /// </summary>
        public string ErrorMsg {
            get {
                return this.errorMsgField;
            }
            set {
                this.errorMsgField = value;
            }
        }
    }
    
    /// <summary>
    /// The result for one sales order of SubmitPicks. An empty ErrorMsg means the ship document
    /// SDNo was created.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://caltezo.com/")]
    public partial class SOPickRet {
        
        /// <summary>
        /// This mirrors POScanRet field for field. Only the element names SONo and SDNo differ, and
        /// those names must match the service's XML.
        /// </summary>
        private int sONoField;
        
        private int sDNoField;
        
        private string errorMsgField;
        
        public int SONo {
            get {
                return this.sONoField;
            }
            set {
                this.sONoField = value;
            }
        }
        
        /// <summary>
        /// The value is 0 when the response carries no SDNo element.
        /// </summary>
        public int SDNo {
            get {
                return this.sDNoField;
            }
            set {
                this.sDNoField = value;
            }
        }
        
        /// <summary>
        /// As in POScanRet, an omitted element gives null rather than an empty string.
        /// </summary>
        public string ErrorMsg {
            get {
                return this.errorMsgField;
            }
            set {
                this.errorMsgField = value;
            }
        }
    }
}
