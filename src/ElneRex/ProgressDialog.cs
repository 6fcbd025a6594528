using System;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace ElneRex
{
    /// <summary>
    /// 距離計算サービスの待機ダイアログを制御するクラス。
    /// </summary>
    public partial class ProgressDialog : Form
    {
        /// <summary>
        /// バックグラウンドで実行された処理が動いているか。
        /// ProgressDialog_FormClosingの判定に使用する。
        /// </summary>
        private bool isRunning_;

        /// <summary>
        /// ProgressDialogクラスのインスタンスを生成する。
        /// </summary>
        /// <param name="message">プログレスバーの下に表示する文言。</param>
        private ProgressDialog(string message)
        {
            this.InitializeComponent();
            this.labelMessage.Text = message;
        }

        /// <summary>
        /// 処理を非同期実行し、待機ダイアログを開く。
        /// 処理が終わったらダイアログを自動で閉じる。
        /// </summary>
        /// <param name="action">非同期実行する処理。</param>
        /// <param name="message">プログレスバーの下に表示する文言。</param>
        public static void Run(Action action, string message)
        {
            // The dialog is disposed as soon as ShowDialog returns, which happens after the
            // continuation has closed it.
            using (var dialog = new ProgressDialog(message))
            {
                // This must be captured on the UI thread before the task starts, so that the
                // continuation that closes the dialog runs on the UI thread.
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var task = Task.Factory.StartNew(() =>
                {
                    // Set inside the task, so a close attempt in the short gap before the task
                    // starts is not blocked.
                    dialog.isRunning_ = true;
                    action();
                });
                task.ContinueWith((notUse) =>
                {
                    // Cleared before Close so that FormClosing lets this programmatic close
                    // through.
                    dialog.isRunning_ = false;
                    dialog.Close();
                }, scheduler);
                dialog.ShowDialog();
                // An exception from the action is thrown again here, so the caller does not go on
                // without its results.
                task.GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// ダイアログクローズ時に利用者が手動でダイアログを閉じようとしたときに行う処理。
        /// </summary>
        /// <param name="sender">未使用。</param>
        /// <param name="e">未使用。</param>
        private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close while the job runs; ControlBox is false as well, so the user has
            // no close button.
            e.Cancel = this.isRunning_;
        }
    }
}
