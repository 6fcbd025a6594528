/*
 * Road-data entry listed by GetUsableNWInfos; its NWID is what GetUsableDCServer matches on.
 */
using System.Xml.Serialization;

namespace ElneRex.DCAdmin
{
    /// <summary>
    /// 計算用道路データの情報です。
    /// </summary>
    [XmlType(Namespace = OBVILIO.Namespace)]
    public class NWInfo
    {
        public string NWID { get; set; }

        public string Note { get; set; }
    }
}
