/*
 * SOAP client for the resource-management service. Each method passes its arguments, in
 * declaration order, to Invoke and reads the response array back. Element 0 is the bool result,
 * and element 1 replaces the ref argument. GetUsableNWInfos lists road data. An NWInfo from that
 * list can then be given to GetUsableDCServer, which returns an Environ naming the
 * distance-calculation server that can use it.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ElneRex.DCAdmin
{
    /// <summary>
    /// 計算資源管理Webサービス (SOAP 1.1 document/literal) のクライアントプロキシです。
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "OBVILIOSoap", Namespace = OBVILIO.Namespace)]
    public class OBVILIO : SoapHttpClientProtocol
    {
        /// <summary>
        /// サービスのXML名前空間
        /// </summary>
        public const string Namespace = "http://distcalc.example/dcadmin/";

        /// <summary>
        /// 既定のURLで、OBVILIOクラスのインスタンスを初期化します。
        /// </summary>
        public OBVILIO()
        {
            // The default address comes from application settings; assigning Url on the instance
            // afterwards sends the calls elsewhere.
            this.Url = Properties.Settings.Default.DcwsSampleCalcRoute_DCAdmin_OBVILIO;
        }

        /// <summary>
        /// ユーザー情報を取得します。
        /// </summary>
        [SoapDocumentMethod(Namespace + "GetUserInformation2", RequestNamespace = Namespace,
            ResponseNamespace = Namespace, Use = SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetUserInformation2(Environ env, ref UserInformation2 userInfo)
        {
            // The ref argument is also sent as a request parameter, so whatever the caller's
            // object holds goes out with the call.
            object[] results = this.Invoke("GetUserInformation2", new object[] { env, userInfo });
            // Element 1 is the returned userInfo; it replaces the caller's object rather than
            // filling it in.
            userInfo = (UserInformation2)results[1];
            return (bool)results[0];
        }

        /// <summary>
        /// 利用可能な計算用道路データの一覧を取得します。
        /// </summary>
        [SoapDocumentMethod(Namespace + "GetUsableNWInfos", RequestNamespace = Namespace,
            ResponseNamespace = Namespace, Use = SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetUsableNWInfos(Environ env, ref NWInfo[] nwInfos)
        {
            // Same layout as GetUserInformation2: the current array is sent, and element 1 of the
            // response becomes the new array.
            object[] results = this.Invoke("GetUsableNWInfos", new object[] { env, nwInfos });
            nwInfos = (NWInfo[])results[1];
            return (bool)results[0];
        }

        /// <summary>
        /// 指定の計算用道路データを計算できる距離計算サーバーの情報をenvに設定します。
        /// </summary>
        [SoapDocumentMethod(Namespace + "GetUsableDCServer", RequestNamespace = Namespace,
            ResponseNamespace = Namespace, Use = SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetUsableDCServer(ref Environ env, NWInfo nwInfo)
        {
            // Here env is the ref argument, so the caller's Environ is replaced by the returned
            // one, which carries Host, Port and WSURL for the calc server.
            object[] results = this.Invoke("GetUsableDCServer", new object[] { env, nwInfo });
            env = (Environ)results[1];
            return (bool)results[0];
        }
    }
}
