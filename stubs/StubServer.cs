// 距離計算Webサービス (管理サービスと計算サービス) のスタンドインです。
// 本物のサービスは利用できないため、ElneRexのプロキシが送るSOAP 1.1 document/literal の要求を
// localhost の指定のポート (既定は80番) で受け、要求の内容から応答を計算します。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace DcwsStub
{
    /// <summary>
    /// 管理サービスと計算サービスをHTTPで公開するクラスです。
    /// </summary>
    public class StubServer
    {
        /// <summary>
        /// 待ち受けるURL
        /// </summary>
        public string Prefix { get; private set; }

        /// <summary>
        /// 管理サービスが返す計算サービスのパス
        /// </summary>
        static readonly string CalcServicePath = "/dcws/dcservice.asmx";

        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// 計算サービスのエラーコードとメッセージ
        /// </summary>
        static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { 1, "ユーザーIDまたはパスワードが正しくありません。" },
            { 2, "地点は2ヶ所以上指定してください。" },
            { 3, "経度または緯度の値が正しくありません。" },
        };

        private readonly XElement settings_;
        private HttpListener listener_;

        /// <summary>
        /// ユーザーと計算用道路データの設定ファイルと待ち受けるポートを指定して、
        /// インスタンスを初期化します。
        /// </summary>
        public StubServer(string settingsPath, int port = 80)
        {
            settings_ = XElement.Load(settingsPath);
            Prefix = "http://localhost:" + port + "/";
        }

        /// <summary>
        /// 待ち受けを開始します。要求は別スレッドで順に処理します。
        /// </summary>
        public void Start()
        {
            listener_ = new HttpListener();
            listener_.Prefixes.Add(Prefix);
            listener_.Start();
            var listener = listener_;
            new Thread(() => Listen(listener)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 待ち受けを終了します。
        /// </summary>
        public void Stop()
        {
            listener_.Close();
        }

        void Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Respond(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        void Respond(HttpListenerContext context)
        {
            XElement call;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                call = XDocument.Load(reader).Root.Element(Soap + "Body").Elements().First();
            }
            var ns = call.Name.Namespace;
            var env = Child(call, "env");
            var user = FindUser(env);
            var results = new List<object>();
            string method = call.Name.LocalName;
            switch (method)
            {
                case "GetUserInformation2":
                    results.Add(user != null);
                    if (user != null)
                    {
                        results.Add(new XElement(ns + "userInfo",
                            new XElement(ns + "CalcRouteMaxLocs", (int)user.Attribute("maxLocs")),
                            new XElement(ns + "CalcInterval", (int)user.Attribute("interval"))));
                    }
                    break;
                case "GetUsableNWInfos":
                    results.Add(user != null);
                    if (user != null)
                    {
                        results.Add(new XElement(ns + "nwInfos",
                            settings_.Elements("network").Select(n => new XElement(ns + "NWInfo",
                                new XElement(ns + "NWID", (string)n.Attribute("id")),
                                new XElement(ns + "Note", (string)n.Attribute("note"))))));
                    }
                    break;
                case "GetUsableDCServer":
                    string nwid = Value(Child(call, "nwInfo"), "NWID");
                    bool known = user != null &&
                        settings_.Elements("network").Any(n => (string)n.Attribute("id") == nwid);
                    results.Add(known);
                    if (known)
                    {
                        var url = context.Request.Url;
                        results.Add(new XElement(ns + "env",
                            new XElement(ns + "UserID", Value(env, "UserID")),
                            new XElement(ns + "UUID", Value(env, "UUID")),
                            new XElement(ns + "Host", url.Host),
                            new XElement(ns + "Port", url.Port),
                            new XElement(ns + "WSURL", "http://" + url.Authority + CalcServicePath)));
                    }
                    break;
                case "CalcRoute":
                case "CalcOptRoute":
                    results.AddRange(CalcRoute(ns, user, Child(call, "locs"), method == "CalcOptRoute"));
                    break;
                case "GetDCWSMessage":
                    string message;
                    Messages.TryGetValue(int.Parse(Value(call, "code")), out message);
                    results.Add(message ?? "不明なエラーです。");
                    break;
                default:
                    throw new InvalidOperationException("未対応のメソッドです: " + method);
            }
            Console.WriteLine("{0} {1} ({2}) -> {3}", context.Request.Url.AbsolutePath, method,
                Value(env, "UserID"), results[0]);

            var response = new XElement(ns + (method + "Response"),
                new XElement(ns + (method + "Result"), results[0]), results.Skip(1));
            var document = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", response)));
            var body = Encoding.UTF8.GetBytes(document.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// 地点列の累計距離と所要時間を計算し、戻り値のコードと地点列を返します。
        /// 計算できない場合は、地点列を受け取ったまま返します。
        /// </summary>
        static object[] CalcRoute(XNamespace ns, XElement user, XElement locs, bool optimize)
        {
            var items = locs == null ? new List<XElement>() : locs.Elements().ToList();
            var points = items.Select(ParsePoint).ToList();
            int code = user == null ? 1 : items.Count < 2 ? 2 : points.Contains(null) ? 3 : 0;
            if (code != 0)
            {
                return new object[] { code, locs };
            }

            var order = optimize ? Route.Optimize(points) : Enumerable.Range(0, points.Count).ToList();
            var totals = Route.RunningDistances(points, order);
            var result = new XElement(ns + "locs");
            for (int i = 0; i < order.Count; i++)
            {
                var item = items[order[i]];
                result.Add(new XElement(item.Name,
                    item.Elements().Where(e => e.Name.LocalName != "Time" && e.Name.LocalName != "Dist"),
                    new XElement(ns + "Time", (int)Math.Round(totals[i] / Route.CarMetresPerMinute)),
                    new XElement(ns + "Dist", (int)Math.Round(totals[i]))));
            }
            return new object[] { 0, result };
        }

        /// <summary>
        /// Locの経度と緯度を {経度, 緯度} で返します。解釈できないか範囲外ならnullです。
        /// </summary>
        static double[] ParsePoint(XElement loc)
        {
            double lon, lat;
            bool ok = double.TryParse(Value(loc, "Lon"), NumberStyles.Float, CultureInfo.InvariantCulture, out lon) &
                double.TryParse(Value(loc, "Lat"), NumberStyles.Float, CultureInfo.InvariantCulture, out lat);
            return ok && Math.Abs(lon) <= 180 && Math.Abs(lat) <= 90 ? new[] { lon, lat } : null;
        }

        /// <summary>
        /// EnvironのUserIDとUUID (パスワード) に一致するユーザーを返します。
        /// </summary>
        XElement FindUser(XElement env)
        {
            return settings_.Elements("user").FirstOrDefault(u =>
                (string)u.Attribute("id") == Value(env, "UserID") &&
                (string)u.Attribute("password") == Value(env, "UUID"));
        }

        static XElement Child(XElement parent, string localName)
        {
            return parent == null ? null :
                parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        static string Value(XElement parent, string localName)
        {
            var child = Child(parent, localName);
            return child == null ? null : child.Value;
        }
    }
}
