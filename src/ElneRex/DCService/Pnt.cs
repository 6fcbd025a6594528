using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// 経路座標です。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class Pnt
    {
    }
}
