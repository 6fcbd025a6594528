/*
 * Runs Windows Forms code the way the program does, on one shared STA UI thread fed from a queue,
 * and drives MainForm through its private control fields. The static constructor starts that
 * thread before any helper runs; RunOnUiThread queues an action, blocks until it finishes and
 * rethrows its exception on the caller. Get reads a private field by name through reflection, Fill
 * sets the input controls as a user would, and Calc fills them, clicks the calculate button and
 * returns the results text. Test parallelization is turned off for the assembly.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElneRex.Tests
{
    /// <summary>
    /// フォームをプログラムと同じ形で動かすためのテスト用ヘルパーです。
    /// </summary>
    static class FormTestHelper
    {
        /// <summary>
        /// UIスレッドで実行する処理の待ち行列。
        /// </summary>
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// 全テストで共有するUIスレッドを起こす。MonoのWindowsFormsSynchronizationContextは最初に
        /// 作ったスレッドにしか配送しないため、UIスレッドは1本だけにする。メッセージループは各テストの
        /// ShowDialog、Application.Run と DoEvents が回す。
        /// </summary>
        static FormTestHelper()
        {
            var thread = new Thread(() =>
            {
                // The context is set on this thread before any queued work runs, so forms created
                // by the actions post back to this same thread.
                SynchronizationContext.SetSynchronizationContext(
                    new WindowsFormsSynchronizationContext());
                // GetConsumingEnumerable blocks while the queue is empty and runs actions one at a
                // time in the order added; nothing completes the collection, so the loop lasts for
                // the whole process.
                foreach (var work in Work.GetConsumingEnumerable())
                {
                    work();
                }
            });
            // A background thread keeps this endless loop from holding the test process open.
            thread.IsBackground = true;
            // The apartment state has to be set before Start; Windows Forms controls and dialogs
            // expect an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// UIスレッドで action を実行し、その例外をテストのスレッドで送出します。
        /// </summary>
        public static void RunOnUiThread(Action action)
        {
            // Captured by the queued lambda; ExceptionDispatchInfo keeps the original stack trace
            // when it is rethrown on the test thread.
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEvent(false);
            Work.Add(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
                // Set runs after both success and a caught exception, so the waiting caller is
                // released either way.
                done.Set();
            });
            // Must not be called from inside a queued action: the new action could only run after
            // the current one returns, so this wait would never end.
            done.WaitOne();
            if (error != null)
            {
                error.Throw();
            }
        }

        /// <summary>
        /// フォームの名前付きコントロールを返します。
        /// </summary>
        public static T Get<T>(Form form, string name) where T : Control
        {
            // GetField returns null for an unknown name, which makes GetValue throw, and the cast
            // throws if the field holds a different control type.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(form);
        }

        /// <summary>
        /// 利用者と同じように各欄を埋めます。
        /// </summary>
        public static void Fill(MainForm form, string userID, string password, string adminUrl,
            string inputFilePath, string outputFilePath, bool optimize = false)
        {
            Get<TextBox>(form, "textBoxUserId").Text = userID;
            Get<TextBox>(form, "textBoxPassword").Text = password;
            Get<TextBox>(form, "textBoxAdminServerUrl").Text = adminUrl;
            Get<TextBox>(form, "textBoxInputFilePath").Text = inputFilePath;
            Get<TextBox>(form, "textBoxOutputFilePath").Text = outputFilePath;
            // Checking one button of the pair selects the calculation mode; optimize true checks
            // radioButtonCalcOptRoute.
            Get<RadioButton>(form, optimize ? "radioButtonCalcOptRoute" : "radioButtonCalcRoute")
                .Checked = true;
        }

        /// <summary>
        /// 各欄を埋めて計算ボタンを押し、計算結果欄の文字列を返します。
        /// </summary>
        public static string Calc(MainForm form, string userID, string password, string adminUrl,
            string inputFilePath, string outputFilePath, bool optimize = false)
        {
            Fill(form, userID, password, adminUrl, inputFilePath, outputFilePath, optimize);
            // PerformClick raises Click synchronously, so the results box is read after the click
            // handler has returned.
            Get<Button>(form, "buttonCalc").PerformClick();
            return Get<TextBox>(form, "textBoxResults").Text;
        }
    }
}
