using Act.Dcws;

namespace ElneRex
{
    static class CalcSettings
    {
        /// <summary>
        /// 距離計算サービス 管理サービスの既定のエンドポイント
        /// </summary>
        public static readonly string DefaultAdminUrl = "https://distcalc.example/dcadmin/admin.asmx";

        /// <summary>
        /// Regex anchored at the start; it matches strings that begin with 000.
        /// </summary>
        public static readonly string NWIDPattern = @"^(000)";

        /// <summary>
        /// ダミーデータム定数。
        /// </summary>
        public static readonly Datum Datum = Datum.Db;

        /// <summary>
        /// ダミー座標形式定数。
        /// </summary>
        public static readonly int CoordinateFormat = 0;

        /// <summary>
        /// ダミー計算種別定数。
        /// </summary>
        public static readonly CalcKind CalcKind = CalcKind.RouteNurbs;

        /// <summary>
        /// ダミー輸送モード定数。
        /// </summary>
        public static readonly Transport Transport = Transport.Car;

        /// <summary>
        /// ダミー経路種別定数。
        /// </summary>
        public static readonly RouteKind RouteKind = RouteKind.Distance;

        /// <summary>
        /// ダミー経路座標出力定数。
        /// </summary>
        public static readonly PntsOutput PntsOutput = PntsOutput.NONE;

        /// <summary>
        /// ダミー経路リンク出力定数。
        /// </summary>
        public static readonly RnsOutput RnsOutput = RnsOutput.NONE;

        /// <summary>
        /// ダミー交通規制出力定数。
        /// </summary>
        public static readonly TrdsOutput TrdsOutput = TrdsOutput.NONE;

        /// <summary>
        /// ダミー有料道路出力定数。
        /// </summary>
        public static readonly HighwayOutput HighwayOutput = HighwayOutput.NONE;

        /// <summary>
        /// ダミー料金所出力定数。
        /// </summary>
        public static readonly TollOutput TollOutput = TollOutput.NONE;

        /// <summary>
        /// 通信にSSLを使うかどうかを設定するプロパティ。
        ///
        /// SSL化に対応していない場合は、Falseを返す
        /// </summary>
        public static bool UseSsl { get; set; } = false;

        /// <summary>
        /// Selects which route calculation request is sent.
        /// </summary>
        public enum CalcRouteMethod
        {
            CalcRoute,
            CalcOptRoute
        }
    }
}
