// 距離計算Webサービス (管理サービスと計算サービス) のスタンドインの起動処理です。
using System;
using System.IO;
using System.Threading;

namespace DcwsStub
{
    static class Program
    {
        /// <summary>
        /// users.xml を読み込み、localhost の80番ポートで両サービスを公開します。
        /// </summary>
        static void Main()
        {
            var settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml");
            var server = new StubServer(settingsPath);
            server.Start();
            Console.WriteLine("距離計算Webサービスのスタンドイン: " + StubServer.Prefix +
                " (終了は Ctrl+C)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
