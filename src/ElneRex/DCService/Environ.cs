/*
 * The same first four fields as the DCAdmin Environ, without WSURL, serialized in the PRIVOTEC
 * namespace.
 */
using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// 距離計算WebサービスのAPI呼び出し環境です。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class Environ
    {
        public string UserID { get; set; }

        public string UUID { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }
    }
}
