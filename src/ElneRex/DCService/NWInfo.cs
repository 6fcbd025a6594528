using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// 計算に使われた道路データの情報です。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class NWInfo
    {
    }
}
