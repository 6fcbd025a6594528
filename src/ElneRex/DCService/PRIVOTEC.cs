/*
 * SOAP client for the distance-calculation service. CalcRoute and CalcOptRoute send the stops
 * together with the requested pnts, rns, trds and nwInfo. Both share ReadResults, which copies
 * response elements 1 to 5 back into the ref arguments and returns element 0 as the status code. A
 * nonzero code can be passed to GetDCWSMessage to get its text.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ElneRex.DCService
{
    /// <summary>
    /// 距離計算Webサービス (SOAP 1.1 document/literal) のクライアントプロキシです。
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PRIVOTECSoap", Namespace = PRIVOTEC.Namespace)]
    public class PRIVOTEC : SoapHttpClientProtocol
    {
        /// <summary>
        /// サービスのXML名前空間
        /// </summary>
        public const string Namespace = "http://distcalc.example/dcws/";

        /// <summary>
        /// 既定のURLで、PRIVOTECクラスのインスタンスを初期化します。
        /// </summary>
        public PRIVOTEC()
        {
            // The default address comes from application settings; setting Url afterwards points
            // the proxy at another server.
            this.Url = Properties.Settings.Default.DcwsSampleCalcRoute_DCService_PRIVOTEC;
        }

        /// <summary>
        /// 指定された地点順にルートを計算します。戻り値は0が成功、それ以外はエラーコードです。
        /// </summary>
        [SoapDocumentMethod(Namespace + "CalcRoute", RequestNamespace = Namespace,
            ResponseNamespace = Namespace, Use = SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CalcRoute(Environ env, CRParam param, ref Loc[] locs,
            ref Pnt[] pnts, ref Rn[] rns, ref Trd[] trds, ref NWInfo nwInfo)
        {
            // Invoke maps this array positionally onto the method's parameters, so the order here
            // must match the signature.
            object[] results = this.Invoke("CalcRoute",
                new object[] { env, param, locs, pnts, rns, trds, nwInfo });
            return ReadResults(results, ref locs, ref pnts, ref rns, ref trds, ref nwInfo);
        }

        /// <summary>
        /// 最初の地点を出発地として、地点順を最適化したルートを計算します。
        /// </summary>
        [SoapDocumentMethod(Namespace + "CalcOptRoute", RequestNamespace = Namespace,
            ResponseNamespace = Namespace, Use = SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CalcOptRoute(Environ env, CRParam param, ref Loc[] locs,
            ref Pnt[] pnts, ref Rn[] rns, ref Trd[] trds, ref NWInfo nwInfo)
        {
            // Differs from CalcRoute only in the operation name; the returned locs replace the
            // input array and may come back in a different order, so index i no longer means input
            // stop i.
            object[] results = this.Invoke("CalcOptRoute",
                new object[] { env, param, locs, pnts, rns, trds, nwInfo });
            return ReadResults(results, ref locs, ref pnts, ref rns, ref trds, ref nwInfo);
        }

        /// <summary>
        /// エラーコードに対応するメッセージを取得します。
        /// </summary>
        [SoapDocumentMethod(Namespace + "GetDCWSMessage", RequestNamespace = Namespace,
            ResponseNamespace = Namespace, Use = SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDCWSMessage(Environ env, int code)
        {
            // The message text is the only result, in element 0.
            object[] results = this.Invoke("GetDCWSMessage", new object[] { env, code });
            return (string)results[0];
        }

        /// <summary>
        /// The response array holds the return value first, then the ref parameters in declaration
        /// order: locs, pnts, rns, trds, nwInfo.
        /// </summary>
        static int ReadResults(object[] results, ref Loc[] locs,
            ref Pnt[] pnts, ref Rn[] rns, ref Trd[] trds, ref NWInfo nwInfo)
        {
            locs = (Loc[])results[1];
            pnts = (Pnt[])results[2];
            rns = (Rn[])results[3];
            trds = (Trd[])results[4];
            nwInfo = (NWInfo)results[5];
            // The ref arguments are overwritten before the code is returned, so they change even
            // when the code reports an error.
            return (int)results[0];
        }
    }
}
