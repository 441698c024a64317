// A stand-in for the AOWebServices web service: the types its web methods take and return, with
// the XML names of the program's proxy (AOWebServicesReference/Reference.cs).
using System.Xml.Serialization;

namespace CalteZo.AOWebServicesStub
{
    [XmlType(Namespace = AOWebServices.Namespace)]
    public class LoginInfo
    {
        public string UserName;
        public string Password;
    }

    [XmlType(Namespace = AOWebServices.Namespace)]
    public enum SearchTypes
    {
        Bin,
        Item,
        LotSer,
    }

    /// <summary>
    /// The result of SubmitScans for one purchase order: the receive document, or an error.
    /// </summary>
    [XmlType(Namespace = AOWebServices.Namespace)]
    public class POScanRet
    {
        public int PONo;
        public int RDNo;
        public string ErrorMsg;
    }

    /// <summary>
    /// The result of SubmitPicks for one sales order: the ship document, or an error.
    /// </summary>
    [XmlType(Namespace = AOWebServices.Namespace)]
    public class SOPickRet
    {
        public int SONo;
        public int SDNo;
        public string ErrorMsg;
    }
}
