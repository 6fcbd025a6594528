using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// 交通規制です。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class Trd
    {
    }
}
