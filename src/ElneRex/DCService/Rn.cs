using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// 経路リンクです。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class Rn
    {
    }
}
