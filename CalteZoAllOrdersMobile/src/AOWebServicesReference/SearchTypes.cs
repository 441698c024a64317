/*
 * Lists the kinds of search used with the web service; the XmlType attribute sets their XML
 * namespace for serialization.
 */
namespace CalteZo.AllOrdersMobile.AOWebServicesReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://caltezo.com/")]
    public enum SearchTypes {
        
        Bin,
        
        Item,
        
        LotSer,
    }
}
