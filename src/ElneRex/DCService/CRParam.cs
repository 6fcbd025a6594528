/*
 * Route options sent as plain ints. Each property holds the underlying value of the same-named
 * Act.Dcws enum, for example (int)CalcKind.RouteNurbs, which is 0 as the first member.
 */
using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// ルート計算のパラメータです。各値はAct.Dcwsの定数です。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class CRParam
    {
        public int Datum { get; set; }

        public int CoordinateFormat { get; set; }

        public int CalcKind { get; set; }

        public int Transport { get; set; }

        public int PntsOutput { get; set; }

        public int RnsOutput { get; set; }

        public int TrdsOutput { get; set; }

        public int HighwayOutput { get; set; }

        public int TollOutput { get; set; }

        public int RouteKind { get; set; }
    }
}
