using System;
using System.Collections.Generic;
using System.IO;

namespace ACT.Utilities.CsvIO
{
    /// <summary>
    /// CSV書き込みクラス。
    /// </summary>
    public class CsvWriter : IDisposable
    {
        /// <summary>
        /// オブジェクトは破棄済みか。
        /// </summary>
        private bool alreadyDisposed_;

        /// <summary>
        /// CSV書き込みクラスのインスタンスを生成する。
        /// </summary>
        /// <param name="writer"><see cref="TextWriter"/>オブジェクト。</param>
        public CsvWriter(TextWriter writer)
        {
            // The writer is owned from here on: Dispose(true) disposes it as well.
            this.Writer = writer;
        }

        /// <summary>
        /// CSVの書き込みを行う<see cref="TextWriter"/>オブジェクト。
        /// </summary>
        public TextWriter Writer { get; private set; }

        /// <summary>
        /// フィールドを書き込む。
        /// </summary>
        /// <param name="value">フィールドの文字列。</param>
        /// <param name="appendNewLine">改行を追加するか。</param>
        public void WriteField(
            string value,
            bool appendNewLine = false)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Unlike WriteRecord, the value is written as given, with no quoting or escaping, so
            // the caller must add delimiters itself.
            string _value = value;
            if (appendNewLine)
            {
                _value += Environment.NewLine;
            }

            this.Writer.Write(_value);
        }

        /// <summary>
        /// レコードを書き込む。
        /// </summary>
        /// <param name="record"><see cref="CsvRecord"/>オブジェクト。</param>
        public void WriteRecord(CsvRecord record)
        {
            if (record == null)
            {
                throw new ArgumentNullException("record");
            }

            // WriteLine(object) writes the result of CsvRecord.ToString, which adds the quoting,
            // plus the platform newline.
            this.Writer.WriteLine(record);
        }

        /// <summary>
        /// 複数のレコードを書き込む。
        /// </summary>
        /// <param name="records">
        /// <see cref="CsvRecord"/>オブジェクトの列挙。
        /// </param>
        public void WriteRecords(IEnumerable<CsvRecord> records)
        {
            if (records == null)
            {
                throw new ArgumentNullException("records");
            }

            // Records are written one at a time, so a null element throws after the earlier
            // records have already been written.
            foreach (var record in records)
            {
                this.WriteRecord(record);
            }
        }

        /// <summary>
        /// 本インスタンスが使用している<see cref="IDisposable"/>に属するオブジェクトを
        /// 解放する。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 指定されたオプションに応じて、本インスタンスが使用している
        /// <see cref="IDisposable"/>に属するオブジェクトを解放する。
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/>:通常の処理中に呼び出され
        /// <see cref="IDisposable"/>を実装しているオブジェクトを参照している
        /// 可能性のあるすべてのリソースを解放する。
        /// <see langword="false"/>:ファイナライザから呼び出され
        /// <see cref="IDisposable"/>を実装しているオブジェクトを
        /// 参照しているリソースのみを解放する。
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (this.alreadyDisposed_)
            {
                return;
            }

            if (disposing)
            {
                // 解放する依存したIDisposableオブジェクトをここに記述。
                this.Writer.Dispose();
            }

            this.alreadyDisposed_ = true;
        }

        /// <summary>
        /// ファイナライザ。<see cref="Dispose()"/>メソッドが呼ばれなかった場合、
        /// <see cref="Dispose(bool)"/>メソッドを呼び出すために使用する。
        /// </summary>
        ~CsvWriter()
        {
            this.Dispose(false);
        }
    }
}
