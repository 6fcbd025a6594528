/*
 * XML call context for the resource-management service; GetUsableDCServer sends it and gets it
 * back with the calc server's Host, Port and WSURL filled in.
 */
using System.Xml.Serialization;

namespace ElneRex.DCAdmin
{
    /// <summary>
    /// 計算資源管理WebサービスのAPI呼び出し環境です。
    /// </summary>
    [XmlType(Namespace = OBVILIO.Namespace)]
    public class Environ
    {
        public string UserID { get; set; }

        public string UUID { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string WSURL { get; set; }
    }
}
