using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DcwsStub;
using Xunit;

namespace ElneRex.Tests
{
    /// <summary>
    /// xUnit builds one StubFixture for all tests in this class, but a new instance of the class,
    /// and so a new temp folder, for each test.
    /// </summary>
    public class CalcRouteTests : IClassFixture<StubFixture>, IDisposable
    {
        /// <summary>
        /// The admin address uses the default HTTP port, where the fixture's stub listens.
        /// </summary>
        const string AdminUrl = "http://localhost/dcadmin/admin.asmx";

        static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// Each row is name, quoted address, longitude and latitude. The output rows add time in
        /// minutes and distance in km, with every field quoted.
        /// </summary>
        static readonly string[] Stops =
        {
            "東京駅,\"東京都千代田区丸の内1丁目\",139.7671,35.6812",
            "新宿駅,\"東京都新宿区新宿3丁目\",139.7006,35.6896",
            "品川駅,\"東京都港区高輪3丁目\",139.7387,35.6285",
            "池袋駅,\"東京都豊島区南池袋1丁目\",139.7109,35.7295",
            "渋谷駅,\"東京都渋谷区道玄坂1丁目\",139.7016,35.6580",
        };

        readonly StubFixture stub_;
        /// <summary>
        /// A GUID folder name keeps concurrent or repeated runs from sharing files.
        /// </summary>
        readonly string dir_ = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public CalcRouteTests(StubFixture stub)
        {
            stub_ = stub;
            Directory.CreateDirectory(dir_);
        }

        public void Dispose()
        {
            Directory.Delete(dir_, true);
        }

        string WriteInput(string[] lines)
        {
            // The file name is always the same, so a second call within one test overwrites the
            // first input.
            var path = Path.Combine(dir_, "stops.csv");
            File.WriteAllLines(path, lines, ShiftJis);
            return path;
        }

        [Fact]
        public void CalcRouteKeepsTheOrderThenWaitsForTheInterval()
        {
            var output = Path.Combine(dir_, "route.csv");
            FormTestHelper.RunOnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    // No optimize flag is passed, so the stops must come back in input order.
                    var results = FormTestHelper.Calc(form, "sample", "sample123", AdminUrl,
                        WriteInput(Stops), output);

                    // The total is traced from the last stop: 33197 m / 600 m per minute = 55.3,
                    // which rounds to 55 minutes.
                    Assert.Equal(string.Join(Environment.NewLine,
                        "計算用道路データ: 全国道路データ 2026年版 (スタンドイン: 直線距離)",
                        "距離計算サーバー: http://localhost/dcws/dcservice.asmx(localhost:80)",
                        "成功 所要時間 = 55分 距離 = 33.197km", ""), results);

                    // 計算後は待ち時間を数え下げ、CalcInterval (5秒) が過ぎるとボタンが戻る
                    var button = FormTestHelper.Get<Button>(form, "buttonCalc");
                    var label = FormTestHelper.Get<Label>(form, "labelCountDown");
                    // Right after a successful calculation the button stays disabled while the
                    // interval runs.
                    Assert.False(button.Enabled);
                    var shown = string.Empty;
                    // Waits up to 10 s, twice the interval, pumping messages so the form can
                    // update its label and button.
                    var until = DateTime.Now.AddSeconds(10);
                    while (!button.Enabled && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        // Keeps the last non-empty label text, because the label is cleared once
                        // the wait ends.
                        shown = label.Text == string.Empty ? shown : label.Text;
                        Thread.Sleep(50);
                    }
                    Assert.True(button.Enabled);
                    // The last countdown seen must be between 01 and 05 seconds.
                    Assert.Matches("^再計算可能まで 0[1-5] 秒$", shown);
                    Assert.Equal(string.Empty, label.Text);
                }
            });

            // Worked example: Tokyo to Shinjuku is 6078 m in a straight line, and 6078 / 600 =
            // 10.1 rounds to 10 minutes; Ikebukuro at 25202 m gives 42.0, so 42.
            Assert.Equal(new[]
            {
                "\"東京駅\",\"東京都千代田区丸の内1丁目\",\"139.7671\",\"35.6812\",\"0\",\"0\"",
                "\"新宿駅\",\"東京都新宿区新宿3丁目\",\"139.7006\",\"35.6896\",\"10\",\"6.078\"",
                "\"品川駅\",\"東京都港区高輪3丁目\",\"139.7387\",\"35.6285\",\"23\",\"13.694\"",
                "\"池袋駅\",\"東京都豊島区南池袋1丁目\",\"139.7109\",\"35.7295\",\"42\",\"25.202\"",
                "\"渋谷駅\",\"東京都渋谷区道玄坂1丁目\",\"139.7016\",\"35.6580\",\"55\",\"33.197\"",
            }, File.ReadAllLines(output, ShiftJis));
        }

        [Fact]
        public void CalcOptRouteKeepsTheFirstStopAndShortensTheRouteOnTheUrlsPort()
        {
            var output = Path.Combine(dir_, "opt.csv");
            string results = null;
            // 80番のスタンドインを止め、8080番だけで受ける
            stub_.Server.Stop();
            // A second stub reads the same users.xml but listens on 8080.
            var server = new StubServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "users.xml"), 8080);
            server.Start();
            try
            {
                FormTestHelper.RunOnUiThread(() =>
                {
                    using (var form = new MainForm())
                    {
                        form.Show();
                        results = FormTestHelper.Calc(form, "sample", "sample123",
                            "http://localhost:8080/dcadmin/admin.asmx", WriteInput(Stops), output, true);
                    }
                });
            }
            finally
            {
                // Restores the port-80 stub even if the form throws, so the other tests can reach
                // it.
                server.Stop();
                stub_.Server.Start();
            }

            // The stub builds WSURL from the authority of the request URL, so the calc server
            // inherits port 8080 from the admin URL.
            Assert.Contains("距離計算サーバー: http://localhost:8080/dcws/dcservice.asmx(localhost:8080)",
                results);
            // 19135 m / 600 = 31.9, which rounds to 32 minutes, shorter than the 33.197 km of the
            // input order.
            Assert.Contains("成功 所要時間 = 32分 距離 = 19.135km", results);
            var rows = File.ReadAllLines(output, ShiftJis);
            // The first stop stays fixed; the rest follow the stub's nearest-neighbour and 2-opt
            // order.
            Assert.Equal(new[] { "東京駅", "品川駅", "渋谷駅", "新宿駅", "池袋駅" },
                rows.Select(row => row.Split(',')[0].Trim('"')));
            Assert.EndsWith(",\"32\",\"19.135\"", rows.Last());
        }

        /// <summary>
        /// The five cases are a wrong password, eleven stops against the limit of ten named in the
        /// message, an unreadable longitude, no running stub, and an empty input file.
        /// </summary>
        [Theory]
        [InlineData("wrong", 5, false, true, "ユーザー情報の取得に失敗しました。")]
        [InlineData("sample123", 11, false, true, "計算可能な最大地点数は10ヶ所です。")]
        [InlineData("sample123", 5, true, true, "失敗 {0}経度または緯度の値が正しくありません。")]
        [InlineData("sample123", 5, false, false, "通信エラーが発生しました。")]
        [InlineData("sample123", 0, false, true, "エラーが発生しました。")]
        public void FailuresShowTheirMessages(string password, int stopCount, bool badLon,
            bool stubRunning, string expected)
        {
            // Stops repeat through i % 5, so eleven stops are the five rows twice plus Tokyo
            // again.
            var lines = Enumerable.Range(0, stopCount).Select(i => Stops[i % Stops.Length]).ToArray();
            if (badLon)
            {
                // The stub cannot parse the second stop's longitude and answers code 3, whose
                // message follows 失敗 and a line break.
                lines[1] = lines[1].Replace("139.7006", "東経139度");
            }
            var input = WriteInput(lines);
            string results = null;
            if (!stubRunning)
            {
                // Stopped only for the communication-error case, and restarted in finally.
                stub_.Server.Stop();
            }
            try
            {
                FormTestHelper.RunOnUiThread(() =>
                {
                    using (var form = new MainForm())
                    {
                        form.Show();
                        results = FormTestHelper.Calc(form, "sample", password, AdminUrl, input,
                            Path.Combine(dir_, "out.csv"));

                        // 計算サービスまで届かなかった実行には待ち時間がなく、ボタンはすぐに戻る
                        if (!badLon && stopCount > 0)
                        {
                            var button = FormTestHelper.Get<Button>(form, "buttonCalc");
                            var until = DateTime.Now.AddSeconds(3);
                            while (!button.Enabled && DateTime.Now < until)
                            {
                                Application.DoEvents();
                                Thread.Sleep(50);
                            }
                            Assert.True(button.Enabled);
                            Assert.Equal(string.Empty,
                                FormTestHelper.Get<Label>(form, "labelCountDown").Text);
                        }
                    }
                });
            }
            finally
            {
                if (!stubRunning)
                {
                    stub_.Server.Start();
                }
            }

            // {0} becomes Environment.NewLine; the other expected strings contain no placeholder
            // and pass through Format unchanged.
            Assert.Contains(string.Format(expected, Environment.NewLine), results);
        }

        [Fact]
        public void ProgressDialogThrowsTheActionsException()
        {
            // Asserts that ProgressDialog.Run lets the IOException thrown by the action reach its
            // caller.
            FormTestHelper.RunOnUiThread(() => Assert.Throws<IOException>(
                () => ProgressDialog.Run(() => { throw new IOException(); }, "計算中")));
        }
    }
}
