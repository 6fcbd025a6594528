/*
 * Drives a route calculation from the main window. The form's settings are validated, an admin
 * service supplies the user's information, road data and a calculation server, a CSV of points is
 * sent to that server, and the returned points are written to another CSV. buttonCalc_Click copies
 * the controls into userSettings_, creates user_, runs DoCalc through DoWork and then starts a
 * one-second timer. Each tick compares the time since the calculation recorded on user_ with the
 * user's calculation interval, and keeps the calculate button disabled with a countdown until that
 * interval has passed. Settings are copied into the controls when the form loads and saved from
 * them when it closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ACT.Utilities.CsvIO;

namespace ElneRex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Replaced from the controls on each calculate click and again when the form closes. On
        /// load it holds what UserSettings.Load returned, or a new instance when that was null.
        /// </summary>
        UserSettings userSettings_;
        /// <summary>
        /// Created anew on each calculate click before the timer is started, so timerCalcWait_Tick,
        /// its only reader outside DoCalc, never sees it null. DoCalc stores the fetched user
        /// information and the last calculation time on it.
        /// </summary>
        User user_;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole calculation and returns a multi-line report for the results box. Each
        /// failing step adds one line and returns at once, so a step runs only when all earlier
        /// ones succeeded. Exceptions are caught below, so the caller gets text back in every case.
        /// </summary>
        string DoCalc(string inputFilePath, string outputFilePath, 
            CalcSettings.CalcRouteMethod method)
        {
            var msg = new StringBuilder();

            try
            {
                // 管理サーバーから情報取得
                var adminService = new DCAdmin.OBVILIO();
                adminService.Url = user_.AdminUrl;

                // adminService and adminEnviron are shared by the admin calls that follow, and
                // GetUsableDCServer later updates adminEnviron in place.
                var adminEnviron = user_.GetAdminEnviron();

                var uInfo2 = new DCAdmin.UserInformation2();
                if (!adminService.GetUserInformation2(adminEnviron, ref uInfo2))
                {
                    msg.AppendLine("ユーザー情報の取得に失敗しました。");
                    return msg.ToString();
                }
                // Stored on user_ because the point-count limit below reads CalcRouteMaxLocs from
                // it and the countdown in timerCalcWait_Tick reads CalcInterval from it.
                user_.UserInfo = uInfo2;

                var nwInfos = GetNwInfos(user_, adminService, adminEnviron);
                // Null here means the admin service assigned no array. An empty array passes this
                // check and is caught instead by SelectNwInfo returning null.
                if (nwInfos == null)
                {
                    msg.AppendLine("計算用道路データの取得に失敗しました。");
                    return msg.ToString();
                }

                var nwInfo = SelectNwInfo(nwInfos, CalcSettings.NWIDPattern);
                if (nwInfo == null)
                {
                    msg.AppendLine("利用可能な計算用道路データに" +
                        "指定のデータが含まれていません。");
                    return msg.ToString();
                }

                msg.AppendLine("計算用道路データ: " + nwInfo.Note);

                // 距離計算サーバー取得
                var dcService = new DCService.PRIVOTEC();
                // Passed by ref: on success adminEnviron carries the server's WSURL, Host and Port
                // read just below, and GetDCServiceEnviron is given this updated value, so it must
                // run after this call.
                if (!adminService.GetUsableDCServer(ref adminEnviron, nwInfo))
                {
                    msg.AppendLine("距離計算サーバーの情報取得に失敗しました。");
                    return msg.ToString();
                }
                // ChangeProtocol receives UseSsl, which buttonCalc_Click set from whether the
                // admin URL starts with https.
                dcService.Url = Utilities.ChangeProtocol(adminEnviron.WSURL, CalcSettings.UseSsl);
                msg.AppendLine("距離計算サーバー: " + dcService.Url + "(" +
                    adminEnviron.Host + ":" + adminEnviron.Port.ToString() + ")");

                // 距離計算サービス API パラメータ設定
                var dcEnviron = Utilities.GetDCServiceEnviron(adminEnviron);

                // 計算データの読み込み
                var records = ReadCsvFile(inputFilePath);
                if (records == null)
                {
                    msg.AppendLine("入力ファイルの読み込みに失敗しました。");
                    return msg.ToString();
                }
                // Checked before any point is sent. Example: with CalcRouteMaxLocs 50, a file of
                // 51 records stops here with the limit in the message, while 50 records go on.
                if (records.Length > user_.UserInfo.CalcRouteMaxLocs)
                {
                    msg.AppendLine("計算可能な最大地点数は" +
                        user_.UserInfo.CalcRouteMaxLocs.ToString() + "ヶ所です。");
                    return msg.ToString();
                }
                var locs = CreateLocations(records);

                // ルート計算
                var crParam = new DCService.CRParam()
                {
                    Datum = (int)CalcSettings.Datum,
                    CoordinateFormat = CalcSettings.CoordinateFormat,
                    CalcKind = (int)CalcSettings.CalcKind,
                    Transport = (int)CalcSettings.Transport,
                    PntsOutput = (int)CalcSettings.PntsOutput,
                    RnsOutput = (int)CalcSettings.RnsOutput,
                    TrdsOutput = (int)CalcSettings.TrdsOutput,
                    HighwayOutput = (int)CalcSettings.HighwayOutput,
                    TollOutput = (int)CalcSettings.TollOutput,
                    RouteKind = (int)CalcSettings.RouteKind
                };
                DCService.Pnt[] pnts = null;
                DCService.Rn[] rns = null;
                DCService.Trd[] trds = null;
                DCService.NWInfo nw = null;

                int code = 0;
                // The radio button choice selects CalcRoute or CalcOptRoute. Both take locs by ref
                // and return a status code, and the code below reads whatever locs holds
                // afterwards.
                switch (method)
                {
                    case CalcSettings.CalcRouteMethod.CalcRoute:
                        {
                            code = dcService.CalcRoute(dcEnviron, crParam, ref locs,
                                ref pnts, ref rns, ref trds, ref nw);
                        }
                        break;
                    case CalcSettings.CalcRouteMethod.CalcOptRoute:
                        {
                            code = dcService.CalcOptRoute(dcEnviron, crParam, ref locs,
                                ref pnts, ref rns, ref trds, ref nw);
                        }
                        break;
                }

                // Recorded after the service call returns, whatever its code, so the countdown
                // also runs after a failed calculation. An exception thrown by the call skips this
                // line.
                user_.UpdateLastDCTime();

                // Totals are read from the last stop because the service fills each Loc's Time and
                // Dist as running totals from the start. Last() throws on an empty list; the catch
                // below then shows the lines gathered so far and the reason.
                // Example: Dist 12345 gives 12.345 km.
                int totalTime = locs.Last().Time;
                double totalDist = locs.Last().Dist / 1000.0;
                // Zero is success. Any other code is turned into text by the same calculation
                // server through GetDCWSMessage.
                if (code == 0)
                {
                    msg.AppendLine(string.Format("成功 所要時間 = {0}分 距離 = {1:0.000}km",
                        totalTime, totalDist));
                }
                else
                {
                    msg.AppendLine(string.Format("失敗 {0}{1}",
                        Environment.NewLine, dcService.GetDCWSMessage(dcEnviron, code)));
                }

                // 計算結果を書き出し
                if (!WriteLocs(outputFilePath, locs))
                {
                    // Reached for both zero and non-zero codes, so the output file is rewritten
                    // from locs after a failed calculation too. A write failure only adds this
                    // line to the report.
                    msg.AppendLine("ファイルの書き込みに失敗しました。");
                }
            }
            catch (System.Net.WebException ex)
            {
                // WebException is caught before Exception so that network failures get their own
                // heading. Both handlers keep the lines gathered before the failure and add the
                // exception text.
                msg.AppendLine("通信エラーが発生しました。");
                msg.AppendLine(ex.Message);
            }
            catch (Exception ex)
            {
                msg.AppendLine("エラーが発生しました。");
                msg.AppendLine(ex.Message);
            }

            return msg.ToString();
        }

        /// <summary>
        /// Runs DoCalc inside ProgressDialog.Run under a caption. resultMessage is captured by the
        /// lambda; it starts empty and holds DoCalc's report once the action has run.
        /// </summary>
        string DoWork(string inputFilePath, string outputFilePath,
            CalcSettings.CalcRouteMethod method)
        {
            string resultMessage = string.Empty;
            ProgressDialog.Run(() =>
            {
                resultMessage = DoCalc(inputFilePath, outputFilePath,
                    method);
            }, "計算中");

            return resultMessage;
        }

        /// <summary>
        /// Returns whatever array the admin service assigned through the ref argument, or null when
        /// it assigned none.
        /// </summary>
        static DCAdmin.NWInfo[] GetNwInfos(User user,
            DCAdmin.OBVILIO adminService, DCAdmin.Environ adminEnviron)
        {
            DCAdmin.NWInfo[] nwInfos = null;

            adminService.GetUsableNWInfos(adminEnviron, ref nwInfos);

            return nwInfos;
        }

        static DCAdmin.NWInfo SelectNwInfo(DCAdmin.NWInfo[] nwInfos, string pattern)
        {
            // Keeps the entries whose NWID, as text, matches CalcSettings.NWIDPattern, then takes
            // the largest NWID. Example: matching IDs 201 and 305 give 305. No match or an empty
            // array gives null, which DoCalc reports.
            return nwInfos.Where(
                nwInfo => Regex.IsMatch(nwInfo.NWID.ToString(), CalcSettings.NWIDPattern)
                ).OrderByDescending(nwInfo => nwInfo.NWID).FirstOrDefault();
        }

        /// <summary>
        /// Column positions within each CSV record: name, address, longitude and latitude.
        /// CreateLocations reads only these four columns, so any further columns are ignored.
        /// </summary>
        static readonly int NameColumnIndex = 0;
        static readonly int AddressColumnIndex = 1;
        static readonly int LonColumnIndex = 2;
        static readonly int LatColumnIndex = 3;

        /// <summary>
        /// Reads the whole file as Shift_JIS text, split on commas with double-quote quoting. Any
        /// exception, such as a missing file, is swallowed and yields null, which DoCalc reports as
        /// a read failure.
        /// </summary>
        static CsvRecord[] ReadCsvFile(string path)
        {
            CsvRecord[] records = null;

            try
            {
                using (var sr = new StreamReader(path, Encoding.GetEncoding("shift_jis")))
                {
                    using (var csvReader = new CsvReader(sr, false, Delimiter.Comma,
                        QuotationMark.Double))
                    {
                        csvReader.RemoveEscapeDoubleQuotes = false;
                        records = csvReader.ReadAllRecords();
                    }
                }
            }
            catch
            {
            }

            return records;
        }

        /// <summary>
        /// Builds one Loc per record in file order. Lon and Lat are copied from their columns, and
        /// Tag wraps name and address in quotes so WriteLocs can emit them as two CSV fields.
        /// Example: name A and address B give the Tag "A","B".
        /// </summary>
        static DCService.Loc[] CreateLocations(CsvRecord[] records)
        {
            var locations = new DCService.Loc[records.Length];
            for (int i = 0; i < records.Length; i++)
            {
                locations[i] = new DCService.Loc();
                locations[i].Lon = records[i][LonColumnIndex];
                locations[i].Lat = records[i][LatColumnIndex];
                locations[i].Tag = "\"" + records[i][NameColumnIndex] + "\"";
                locations[i].Tag += ",\"" + records[i][AddressColumnIndex] + "\"";
            }

            return locations;
        }

        /// <summary>
        /// Writes one line per Loc in the order the service left them and overwrites any existing
        /// file. Each line holds the Tag, then longitude, latitude, time and distance in km, each
        /// quoted. Example: Tag "A","B", Lon 139.7, Lat 35.6, Time 15 and Dist 2500 give
        /// "A","B","139.7","35.6","15","2.5". Any exception returns false.
        /// </summary>
        static bool WriteLocs(string path, DCService.Loc[] locs)
        {
            try
            {
                using (var sw = new StreamWriter(path, false, Encoding.GetEncoding("shift_jis")))
                {
                    for (int i = 0; i < locs.Length; i++)
                    {
                        sw.Write(locs[i].Tag);
                        sw.Write(",\"" + locs[i].Lon + "\"");
                        sw.Write(",\"" + locs[i].Lat + "\"");
                        sw.Write(",\"" + locs[i].Time.ToString() + "\"");
                        sw.WriteLine(",\"" + (locs[i].Dist / 1000.0).ToString() + "\"");
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        #region GUI関連メソッド

        /// <summary>
        /// Reads every setting from the controls. The method is set only when the optimal-route
        /// button is checked; otherwise it keeps the value a new UserSettings starts with.
        /// </summary>
        UserSettings GetUserSettingsFromControls()
        {
            var userSettings = new UserSettings();

            userSettings.UserID = textBoxUserId.Text;
            userSettings.Password = textBoxPassword.Text;
            userSettings.AdminUrl = textBoxAdminServerUrl.Text;
            userSettings.InputFilePath = textBoxInputFilePath.Text;
            userSettings.OutputFilePath = textBoxOutputFilePath.Text;

            // UserSettings.CalcRouteMethod
            if (radioButtonCalcOptRoute.Checked)
            {
                userSettings.CalcRouteMethod = CalcSettings.CalcRouteMethod.CalcOptRoute;
            }

            return userSettings;
        }

        /// <summary>
        /// The password box is not filled here, so it is empty after start-up. Only the
        /// optimal-route choice is applied; otherwise the designer's default radio button stays
        /// checked.
        /// </summary>
        void ApplyUserSettingsToControls(UserSettings settings)
        {
            textBoxUserId.Text = settings.UserID;
            textBoxAdminServerUrl.Text = settings.AdminUrl;
            textBoxInputFilePath.Text = settings.InputFilePath;
            textBoxOutputFilePath.Text = settings.OutputFilePath;

            if (settings.CalcRouteMethod == CalcSettings.CalcRouteMethod.CalcOptRoute)
            {
                radioButtonCalcOptRoute.Checked = true;
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled, and the click handler then keeps the old
        /// text. The dialog starts at the old file only when that file exists; File.Exists is false
        /// for a null or empty path, so a blank box opens the dialog with its defaults.
        /// </summary>
        static string SelectInputFile(string oldPath)
        {
            string path = null;

            using (var dlg = new OpenFileDialog())
            {
                if (File.Exists(oldPath))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(oldPath);
                    dlg.FileName = Path.GetFileName(oldPath);
                }
                dlg.Title = "入力ファイルの選択";
                dlg.Filter = "CSVファイル (*.csv)|*.csv|全てのファイル (*.*)|*.*";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    path = dlg.FileName;
                }
            }

            return path;
        }

        /// <summary>
        /// Works like SelectInputFile with a save dialog. An output path whose file does not exist
        /// yet is not used to prefill the dialog.
        /// </summary>
        static string SelectOutputFile(string oldPath)
        {
            string path = null;

            using (var dlg = new SaveFileDialog())
            {
                if (File.Exists(oldPath))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(oldPath);
                    dlg.FileName = Path.GetFileName(oldPath);
                }
                dlg.Title = "出力ファイルの選択";
                dlg.Filter = "CSVファイル (*.csv)|*.csv|全てのファイル (*.*)|*.*";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    path = dlg.FileName;
                }
            }

            return path;
        }

        /// <summary>
        /// Collects every problem, one line each, and returns them together, or null when nothing
        /// is wrong. The overwrite prompt appears only after all other checks pass, and declining
        /// it adds one more line.
        /// </summary>
        static string ValidateSettings(string userID, string password,
            string adminUrl, string inputFilePath, string outputFilePath)
        {
            var msg = new StringBuilder();

            if (string.IsNullOrEmpty(userID))
            {
                msg.AppendLine("ユーザーIDが指定されていません。");
            }
            if (string.IsNullOrEmpty(password))
            {
                msg.AppendLine("パスワードが指定されていません。");
            }
            if (string.IsNullOrEmpty(adminUrl))
            {
                msg.AppendLine("管理サーバーURLが指定されていません。");
            }

            var message = ValidateInputFilePath(inputFilePath);
            if (message != null)
            {
                msg.AppendLine(message);
            }

            var message2 = ValidateOutputFilePath(outputFilePath);
            if (message2 != null)
            {
                msg.AppendLine(message2);
            }

            if (msg.Length == 0)
            {
                if (ConfirmOverwrite(outputFilePath))
                {
                    return null;
                }
                else
                {
                    msg.AppendLine("指定された " + outputFilePath + " は既に存在します。");
                }
            }

            return msg.ToString();
        }

        static string ValidateInputFilePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "入力ファイルが指定されていません。";
            }

            try
            {
                if (!File.Exists(path))
                {
                    return "指定された " + path + " が存在しません。";
                }
            }
            catch
            {
                return "入力ファイルのパスが不正です。";
            }

            return null;
        }

        /// <summary>
        /// Rejects a path without a folder part. Example: "out.csv" has an empty directory name and
        /// fails. For a full path only the folder is checked, because the file may not exist yet.
        /// An exception from the path calls becomes the invalid-path message.
        /// </summary>
        static string ValidateOutputFilePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "出力ファイルが指定されていません。";
            }

            try
            {
                var dirPath = Path.GetDirectoryName(path);
                if (string.IsNullOrEmpty(dirPath))
                {
                    return "指定されたフォルダが存在しません。";
                }

                if (!Directory.Exists(dirPath))
                {
                    return "指定された " + dirPath + " が存在しません。";
                }
            }
            catch
            {
                return "出力ファイルのパスが不正です。";
            }

            return null;
        }

        /// <summary>
        /// Returns true when the file is absent or the user answers Yes. The prompt's default
        /// button is No, so pressing Enter keeps the existing file.
        /// </summary>
        static bool ConfirmOverwrite(string path)
        {
            if (File.Exists(path))
            {
                if (MessageBox.Show(path + " は既に存在しています。" + Environment.NewLine +
                    "上書きしてよろしいですか？", "上書き確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 指定された待ち時間を表示するとともに、ボタンの有効/無効状態を更新する
        /// </summary>
        void UpdateWaitingTime(int waitingSeconds)
        {
            // Example: 7 shows the count as 07, keeps the button disabled and leaves the timer
            // running. Zero or less clears the label, enables the button and stops the timer,
            // which ends the countdown.
            var str = string.Empty;
            if (waitingSeconds > 0)
            {
                str = string.Format("再計算可能まで {0:00} 秒", waitingSeconds);
            }
            labelCountDown.Text = str;
            buttonCalc.Enabled = (waitingSeconds <= 0);

            timerCalcWait.Enabled = (waitingSeconds > 0);
        }

        void MainForm_Load(object sender, EventArgs e)
        {
            // A null result leads to fresh settings, with only the default admin URL filled in.
            userSettings_ = UserSettings.Load(UserSettings.SettingFilePath);

            // 設定ファイルがない場合
            if (userSettings_ == null)
            {
                userSettings_ = new UserSettings();

                textBoxAdminServerUrl.Text = CalcSettings.DefaultAdminUrl;
            }
            else
            {
                ApplyUserSettingsToControls(userSettings_);
            }
        }

        void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Captures the controls as they are at close. A failed save is ignored, so it cannot
            // stop the form from closing.
            userSettings_ = GetUserSettingsFromControls();
            try
            {
                userSettings_.Save(UserSettings.SettingFilePath);
            }
            catch
            {
            }
        }

        void buttonResetUrl_Click(object sender, EventArgs e)
        {
            textBoxAdminServerUrl.Text = CalcSettings.DefaultAdminUrl;
        }

        void buttonSelectInputFile_Click(object sender, EventArgs e)
        {
            // A cancelled dialog returns null, so the current text is kept.
            var outputFilePath = SelectInputFile(textBoxInputFilePath.Text) ?? textBoxInputFilePath.Text;
            textBoxInputFilePath.Text = outputFilePath;
        }

        void buttonSelectOutputFile_Click(object sender, EventArgs e)
        {
            var outputFilePath = SelectOutputFile(textBoxOutputFilePath.Text) ?? textBoxOutputFilePath.Text;
            textBoxOutputFilePath.Text = outputFilePath;
        }

        void buttonCalc_Click(object sender, EventArgs e)
        {
            // Refreshed first, so the values that are validated are exactly the ones used for the
            // calculation.
            userSettings_ = GetUserSettingsFromControls();

            var message = ValidateSettings(userSettings_.UserID, userSettings_.Password,
                userSettings_.AdminUrl, userSettings_.InputFilePath, userSettings_.OutputFilePath);
            if (message != null)
            {
                textBoxResults.Text = message;
                return;
            }

            textBoxResults.Text = "計算中...";
            // Disabled before the blocking run. Only UpdateWaitingTime, called from
            // timerCalcWait_Tick, enables the button again.
            buttonCalc.Enabled = false;
            // The prefix comparison is case-sensitive. DoCalc passes this flag to ChangeProtocol
            // for the calculation server's URL.
            CalcSettings.UseSsl = userSettings_.AdminUrl.StartsWith("https");
            user_ = new User(userSettings_.UserID, userSettings_.Password,
                userSettings_.AdminUrl, CalcSettings.UseSsl);

            textBoxResults.Text = DoWork(userSettings_.InputFilePath,
                userSettings_.OutputFilePath, userSettings_.CalcRouteMethod);

            // Started even after a failed run. The first tick, one second later, decides from
            // user_.UserInfo whether the button comes back at once or after the interval.
            timerCalcWait.Start();
        }

        void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void linkLabelManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Errors from opening the guide, such as a missing file, are ignored.
                System.Diagnostics.Process.Start(UserSettings.UsersGuideFilePath);
            }
            catch
            {
            }
        }

        void timerCalcWait_Tick(object sender, EventArgs e)
        {
            // When user_ holds no user information there is no interval to wait out, so the button
            // is re-enabled and the timer is stopped at once.
            if (user_.UserInfo == null)
            {
                UpdateWaitingTime(-1);
                return;
            }

            // The result is truncated to whole seconds. Example: CalcInterval 60 and 12.7 s
            // elapsed gives 12, so the label shows 48. It is capped at int.MaxValue before the
            // cast, so a run that stopped before the calculation (LastDCTime still
            // DateTime.MinValue) releases the button at once on every platform.
            var lastDCTime = (int)Math.Min((DateTime.Now - user_.LastDCTime).TotalSeconds, int.MaxValue);

            // 全体のウェイティングタイム - 最後に計算してからの経過時間
            // を表示する
            var intervalTime = user_.UserInfo.CalcInterval - lastDCTime;
            // Example: CalcInterval 60 with 48 seconds elapsed gives 12 to show. Once 60 seconds
            // have elapsed the value is 0 or less, and UpdateWaitingTime releases the button.
            UpdateWaitingTime(intervalTime);
        }

        #endregion
    }
}
