// 距離計算Webサービス (管理サービスと計算サービス) のスタンドインの起動処理です。
using System;
using System.IO;
using System.Threading;

namespace DcwsStub
{
    static class Program
    {
        /// <summary>
        /// users.xml を読み込み、localhost の引数のポート (既定は80番) で両サービスを公開します。
        /// </summary>
        static void Main(string[] args)
        {
            var settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml");
            var server = new StubServer(settingsPath, args.Length > 0 ? int.Parse(args[0]) : 80);
            server.Start();
            Console.WriteLine("距離計算Webサービスのスタンドイン: " + server.Prefix +
                " (終了は Ctrl+C)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
