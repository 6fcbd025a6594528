using System.Xml.Serialization;

namespace ElneRex.DCService
{
    /// <summary>
    /// ルート計算の地点です。TimeとDistは最初の地点からの累計です。
    /// </summary>
    [XmlType(Namespace = PRIVOTEC.Namespace)]
    public class Loc
    {
        /// <summary>
        /// 経度 (10進度)
        /// </summary>
        public string Lon { get; set; }

        /// <summary>
        /// 緯度 (10進度)
        /// </summary>
        public string Lat { get; set; }

        /// <summary>
        /// 呼び出し側が付ける任意の文字列
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// 所要時間 (分)
        /// </summary>
        public int Time { get; set; }

        /// <summary>
        /// 距離 (m)
        /// </summary>
        public int Dist { get; set; }
    }
}
