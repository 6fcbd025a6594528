/*
 * Tests MainForm on the shared UI thread: starting the program through its entry point and
 * exiting, keeping settings across form instances without the password, resetting the admin URL,
 * the messages from checks before a calculation, and the user's guide beside the exe. Each test
 * gets its own temp directory and starts and ends with no settings file. Windows the program opens
 * are found by a Windows Forms timer polling Application.OpenForms, because the call that shows
 * them blocks until they close.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElneRex.Tests
{
    /// <summary>
    /// 起動、設定の保存と読込、既定値、計算前の検査とユーザーズガイドのテストです。
    /// 設定ファイルは実行中のexe (テストではテストホスト) の隣に書かれるため、各テストで消します。
    /// </summary>
    public class MainFormTests : IDisposable
    {
        const string AdminUrl = "http://localhost/dcadmin/admin.asmx";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh GUID-named
        /// directory, created in the constructor and removed in Dispose.
        /// </summary>
        readonly string dir_ = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public MainFormTests()
        {
            Directory.CreateDirectory(dir_);
            // File.Delete does nothing when the file is absent; either way the test starts with no
            // saved settings, so the form shows its defaults.
            File.Delete(UserSettings.SettingFilePath);
        }

        public void Dispose()
        {
            Directory.Delete(dir_, true);
            File.Delete(UserSettings.SettingFilePath);
        }

        [Fact]
        public void StartOpensTheMainWindowAndExitSavesTheSettings()
        {
            string title = null;
            FormTestHelper.RunOnUiThread(() =>
            {
                // This is the Windows Forms Timer, so Tick runs on this UI thread while the
                // message loop started by the entry point is running.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                        if (form != null)
                        {
                            // Stopped first so a later tick cannot click exit a second time.
                            timer.Stop();
                            title = form.Text;
                            FormTestHelper.Get<Button>(form, "buttonExit").PerformClick();
                        }
                    };
                    timer.Start();
                    // Null arguments fit a parameterless Main; the call returns only after the
                    // application exits, which the exit click above causes.
                    typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
                }
            });

            Assert.Equal("距離計算サービス　ルート計算／最短ルート計算", title);
            // The constructor deleted the settings file, so its presence shows that exiting wrote
            // it.
            Assert.True(File.Exists(UserSettings.SettingFilePath));
        }

        [Fact]
        public void SettingsAreKeptBetweenRunsExceptThePassword()
        {
            var input = Path.Combine(dir_, "in.csv");
            var output = Path.Combine(dir_, "out.csv");
            FormTestHelper.RunOnUiThread(() =>
            {
                var form = new MainForm();
                form.Show();
                // No settings file exists yet, so the first form is expected to show the default
                // admin URL.
                Assert.Equal(CalcSettings.DefaultAdminUrl,
                    FormTestHelper.Get<TextBox>(form, "textBoxAdminServerUrl").Text);
                FormTestHelper.Fill(form, "sample", "secret", AdminUrl, input, output, true);
                // Closing the first form is what should save the values that the second instance
                // then loads.
                form.Close();

                using (var next = new MainForm())
                {
                    next.Show();
                    // The password box is expected to come back empty while the other four values
                    // survive.
                    Assert.Equal(new[] { "sample", "", AdminUrl, input, output }, new[]
                    {
                        "textBoxUserId", "textBoxPassword", "textBoxAdminServerUrl",
                        "textBoxInputFilePath", "textBoxOutputFilePath",
                    }.Select(name => FormTestHelper.Get<TextBox>(next, name).Text));
                    Assert.True(FormTestHelper.Get<RadioButton>(next, "radioButtonCalcOptRoute").Checked);
                }
            });

            // The typed password must also never reach the settings file.
            Assert.DoesNotContain("secret", File.ReadAllText(UserSettings.SettingFilePath));
        }

        [Fact]
        public void ResetUrlPutsTheDefaultAdminUrlBack()
        {
            FormTestHelper.RunOnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    var url = FormTestHelper.Get<TextBox>(form, "textBoxAdminServerUrl");
                    url.Text = AdminUrl;
                    FormTestHelper.Get<Button>(form, "buttonResetUrl").PerformClick();
                    Assert.Equal(CalcSettings.DefaultAdminUrl, url.Text);
                }
            });
        }

        [Theory]
        [InlineData("", "", "", "", "",
            "ユーザーIDが指定されていません。|パスワードが指定されていません。|管理サーバーURLが指定されていません。|" +
            "入力ファイルが指定されていません。|出力ファイルが指定されていません。")]
        [InlineData("sample", "sample123", AdminUrl, "{0}/none.csv", "{0}/none/out.csv",
            "指定された {0}/none.csv が存在しません。|指定された {0}/none が存在しません。")]
        [InlineData("sample", "sample123", AdminUrl, "{0}/in.csv", "{0}/out.csv",
            "指定された {0}/out.csv は既に存在します。")]
        public void ChecksBeforeARunListTheirMessagesAndSendNothing(string userID, string password,
            string adminUrl, string input, string output, string expected)
        {
            // in.csv exists in every case, so only the second case's none.csv is missing; out.csv
            // is written first so the third case meets an existing output and the overwrite
            // question.
            File.WriteAllText(Path.Combine(dir_, "in.csv"), "a,b,139.7671,35.6812");
            File.WriteAllText(Path.Combine(dir_, "out.csv"), "kept");
            string results = null;
            FormTestHelper.RunOnUiThread(() =>
            {
                using (var form = new MainForm())
                using (var timer = new Timer { Interval = 100 })
                {
                    form.Show();
                    // 上書き確認に「いいえ」と答える
                    timer.Tick += (sender, e) =>
                    {
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "上書き確認");
                        if (box != null)
                        {
                            timer.Stop();
                            // Setting DialogResult closes the modal question; answering No should
                            // stop the run without writing the output.
                            box.DialogResult = DialogResult.No;
                        }
                    };
                    timer.Start();
                    results = FormTestHelper.Calc(form, userID, password, adminUrl,
                        string.Format(input, dir_), string.Format(output, dir_));
                }
            });

            // Messages are joined by "|" in the data and each is expected on its own line ending
            // with a newline; the second case reports the missing parent directory {0}/none of the
            // output path rather than out.csv itself.
            Assert.Equal(string.Format(expected, dir_).Replace("|", Environment.NewLine) +
                Environment.NewLine, results);
            // In every case out.csv must still read "kept", showing nothing was written.
            Assert.Equal("kept", File.ReadAllText(Path.Combine(dir_, "out.csv")));
        }

        [Fact]
        public void TheUsersGuideIsBesideTheExe()
        {
            // Only the file name of UsersGuideFilePath is used, looked for in the test base
            // directory beside ElneRex.exe.
            var guide = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                Path.GetFileName(UserSettings.UsersGuideFilePath));

            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ElneRex.exe")));
            // "%PDF" is the header every PDF file starts with.
            Assert.StartsWith("%PDF", File.ReadAllText(guide));
        }
    }
}
