using System.Xml.Serialization;

namespace ElneRex.DCAdmin
{
    /// <summary>
    /// ユーザーごとの計算条件です。
    /// </summary>
    [XmlType(Namespace = OBVILIO.Namespace)]
    public class UserInformation2
    {
        /// <summary>
        /// 1回のルート計算で指定できる最大地点数
        /// </summary>
        public int CalcRouteMaxLocs { get; set; }

        /// <summary>
        /// 計算の間隔 (秒)
        /// </summary>
        public int CalcInterval { get; set; }
    }
}
