/*
 * Starts the distance calculation web service stub from users.xml in the test base directory when
 * a test class begins, and stops it on disposal.
 */
using System;
using System.IO;
using DcwsStub;

namespace ElneRex.Tests
{
    /// <summary>
    /// テストクラスの間、距離計算Webサービスのスタンドインを起動しておくフィクスチャです。
    /// </summary>
    public class StubFixture : IDisposable
    {
        public StubFixture()
        {
            Server = new StubServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml"));
            Server.Start();
        }

        public StubServer Server { get; private set; }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
