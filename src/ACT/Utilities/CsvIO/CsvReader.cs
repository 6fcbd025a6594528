/*
 * Turns text from a TextReader into CsvRecord objects, one logical record per call. ReadRecord
 * gets raw text from GetRecord, which joins physical lines until the double-quote count is even so
 * that a quoted field may span lines. It then drops blank lines and the header, splits the text
 * with a delimiter-specific regex in SplitRecord, and strips enclosing quotes and doubled-quote
 * escapes from each field. ReadAllRecords repeats ReadRecord until GetRecord returns null at end
 * of input, and Dispose also disposes the TextReader held in Reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ACT.Utilities.CsvIO
{
    /// <summary>
    /// CSV読込クラス。
    /// </summary>
    public class CsvReader : IDisposable
    {
        /// <summary>
        /// 二重引用符を表す文字。
        /// </summary>
        private static readonly char DoubleQuote = '"';

        /// <summary>
        /// レコード分割処理の正規表現パターン。
        /// </summary>
        private static readonly string SplitRecordPatternFormat = "(\"(?:[^\"]|\"\")*\"|[^{0}]*){0}";

        /// <summary>
        /// 要素ヘッダーは既に読み込んだか。
        /// </summary>
        private bool alreadyReadHeader_;

        /// <summary>
        /// オブジェクトは破棄済みか。
        /// </summary>
        private bool alreadyDisposed_;

        /// <summary>
        /// CSV読込クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="reader"><see cref="TextReader"/>オブジェクト。</param>
        /// <param name="hasHeaderRecord">CSVがヘッダーレコードを持っているか。</param>
        /// <param name="delimiter">区切り文字。</param>
        /// <param name="quote">二重引用符。</param>
        public CsvReader(
            TextReader reader,
            bool hasHeaderRecord = false,
            Delimiter delimiter = Delimiter.Comma,
            QuotationMark quote = QuotationMark.Double)
        {
            this.Reader = reader;
            this.HasHeaderRecord = hasHeaderRecord;
            this.Delimiter = delimiter;
            this.QuotationMark = quote;
            // These defaults skip blank lines, remove enclosing quotes and collapse doubled
            // quotes; callers can change them through the properties before reading.
            this.SkipEmptyLines = true;
            this.TrimQuotes = true;
            this.RemoveEscapeDoubleQuotes = true;
        }

        /// <summary>
        /// CSVを読み込む<see cref="TextReader"/>オブジェクト。
        /// </summary>
        public TextReader Reader { get; private set; }

        /// <summary>
        /// CSVがヘッダーレコードを持っているか。
        /// </summary>
        public bool HasHeaderRecord { get; set; }

        /// <summary>
        /// 区切り文字。
        /// </summary>
        public Delimiter Delimiter { get; set; }

        /// <summary>
        /// 区切り文字となる文字。
        /// </summary>
        public char DelimiterChar
        {
            get
            {
                // Delimiter values other than Comma and Tab leave the null character, which
                // SplitRecord then uses as the separator.
                char delimiterChar = '\0';
                switch (this.Delimiter)
                {
                    case Delimiter.Comma:
                        delimiterChar = ',';
                        break;
                    case Delimiter.Tab:
                        delimiterChar = '\t';
                        break;
                }

                return delimiterChar;
            }
        }

        /// <summary>
        /// 二重引用符。
        /// </summary>
        public QuotationMark QuotationMark { get; set; }

        /// <summary>
        /// 空行をスキップする設定か。
        /// </summary>
        public bool SkipEmptyLines { get; set; }

        /// <summary>
        /// レコード前後から二重引用符を除去する設定か。
        /// </summary>
        public bool TrimQuotes { get; set; }

        /// <summary>
        /// 二重引用符のエスケープ文字を除去する設定か。
        /// </summary>
        public bool RemoveEscapeDoubleQuotes { get; set; }

        /// <summary>
        /// レコードを1件読み込む。
        /// </summary>
        /// <returns>CSVレコードのインスタンス。</returns>
        public CsvRecord ReadRecord()
        {
            // GetRecord returns null only when nothing could be read, and that null ends both
            // ReadRecord and the loop in ReadAllRecords.
            var record = CsvReader.GetRecord(this.Reader, this.QuotationMark);

            if (record == null)
            {
                return null;
            }

            // Blank lines are skipped by reading again recursively; this test runs before the
            // header test, so blank lines before the header are not taken as the header.
            if (this.SkipEmptyLines && record == string.Empty)
            {
                return this.ReadRecord();
            }

            // The first record that is not skipped is treated as the header and discarded without
            // being parsed, and the flag keeps later records from being dropped; the header is
            // never returned.
            if (this.HasHeaderRecord && !this.alreadyReadHeader_)
            {
                this.alreadyReadHeader_ = true;
                return this.ReadRecord();
            }

            // 各フィールドに分割して、区切り文字として認識した二重引用符を消去。
            var tokens = CsvReader.SplitRecord(record, this.DelimiterChar);

            for (int i = 0;i < tokens.Length;i++)
            {
                // Enclosing quotes are removed only when the quotation mark is Double, turning a
                // token such as "b,c" into b,c.
                if (this.TrimQuotes && (this.QuotationMark == QuotationMark.Double))
                {
                    tokens[i] = CsvReader.TrimQuotationMark(tokens[i], DoubleQuote);
                }

                // Doubled quotes are collapsed whatever the quotation mark and TrimQuotes settings
                // are, so a""b becomes a"b.
                if (this.RemoveEscapeDoubleQuotes)
                {
                    tokens[i] = CsvReader.RemoveEscapeDoubleQuote(tokens[i]);
                }
            }

            // The record keeps this reader's delimiter and quotation mark so that
            // CsvRecord.ToString writes it back in the same format.
            return new CsvRecord(this.Delimiter, this.QuotationMark, tokens);
        }

        /// <summary>
        /// 全てのレコードを読み込む。
        /// </summary>
        /// <returns>CSVレコードを格納した配列。</returns>
        public CsvRecord[] ReadAllRecords()
        {
            var list = new List<CsvRecord>();

            CsvRecord record;
            // Reads until ReadRecord returns null, so an empty input yields an empty array rather
            // than null.
            while ((record = this.ReadRecord()) != null)
            {
                list.Add(record);
            }

            return list.ToArray();
        }

        /// <summary>
        /// CSVから任意のレコードを取得する。
        /// </summary>
        /// <param name="reader"><see cref="TextReader"/>オブジェクト。</param>
        /// <param name="quotationMark">二重引用符。</param>
        /// <returns>CSVから読み込んだレコード。</returns>
        private static string GetRecord(TextReader reader, QuotationMark quotationMark)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // quoteCount accumulates across all joined lines, so an odd total means a quoted field
            // is still open and the next line belongs to the same record.
            int quoteCount = 0;
            string readRecord = null;
            // Peek returns -1 at end of input; if input ends while the count is still odd, the
            // lines joined so far are returned as the record.
            while (reader.Peek() != -1)
            {
                string line = reader.ReadLine();

                // Lines are rejoined with Environment.NewLine because ReadLine strips the line
                // break; for example a,"x followed by y" gives a,"x, a line break and y", with two
                // quotes in total, which ends the loop.
                readRecord = (readRecord == null) ? line : readRecord + Environment.NewLine + line;
                // With no quotation mark, each physical line is one record and quotes are not
                // counted.
                if (quotationMark == QuotationMark.None)
                {
                    break;
                }

                quoteCount += CsvReader.CountChar(line, DoubleQuote);

                if ((quoteCount % 2) == 0)
                {
                    break;
                }
            }

            return readRecord;
        }

        /// <summary>
        /// レコードを分割する。
        /// </summary>
        /// <param name="record">レコード文字列。</param>
        /// <param name="delimiter">区切り文字。</param>
        /// <returns>分割した文字列を格納する配列。</returns>
        private static string[] SplitRecord(
            string record,
            char delimiter)
        {
            if (record == null)
            {
                throw new ArgumentNullException(record);
            }

            // The pattern matches either a quoted run, in which doubled quotes stay inside the
            // run, or a run of non-delimiter characters, and in both cases it must be followed by
            // the delimiter, so a delimiter inside quotes does not split the field.
            var pattern = string.Format(CsvReader.SplitRecordPatternFormat, delimiter);
            var regex = new Regex(pattern, RegexOptions.Multiline);
            var list = new List<string>();

            // A delimiter is appended so that the last field also ends in one and is matched, so
            // every match ends with exactly one delimiter; for the record x,,"b,c" the three
            // matches yield x, an empty string and "b,c".
            foreach (Match match in regex.Matches(record + delimiter.ToString()))
            {
                string value = match.Value;
                // Dropping the last character removes the trailing delimiter; Trim then strips
                // whitespace outside the quotes, while spaces inside a quoted value remain after
                // TrimQuotationMark.
                list.Add(value.Substring(0, value.Length - 1).Trim());
            }

            return list.ToArray();
        }

        /// <summary>
        /// 文字列から二重引用符のエスケープ文字を除去する。
        /// </summary>
        /// <param name="value">対象となる文字列。</param>
        /// <returns>二重引用符のエスケープを除去した文字列。</returns>
        private static string RemoveEscapeDoubleQuote(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Every pair of double quotes becomes one, so four quotes in a row become two.
            return value.Replace("\"\"", "\"");
        }

        /// <summary>
        /// 文字列の前後の引用符を削除する。
        /// </summary>
        /// <param name="value">対象となる文字列。</param>
        /// <param name="quote">引用符。</param>
        /// <returns>前後の引用符を削除した文字列。</returns>
        private static string TrimQuotationMark(
            string value,
            char quote)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Both ends must be the quote and the length at least 2, so a lone quote or a value
            // quoted at only one end is returned unchanged, while two quotes alone give an empty
            // string.
            if ((value.Length > 1) && (value[0] == quote) && (value[value.Length - 1] == quote))
            {
                return value.Substring(1, value.Length - 2);
            }

            return value;
        }

        /// <summary>
        /// 文字数を数える。
        /// </summary>
        /// <param name="target">対象文字列。</param>
        /// <param name="value">数えたい文字。</param>
        /// <returns>文字数を表す数値。</returns>
        private static int CountChar(
            string target,
            char value)
        {
            if (target == null)
            {
                return 0;
            }

            // The count is the length lost when every occurrence is removed; for a"b"c that is 5
            // minus 3, giving 2.
            return target.Length - target.Replace(value.ToString(), string.Empty).Length;
        }

        /// <summary>
        /// 本インスタンスが使用している<see cref="IDisposable"/>に属するオブジェクトを
        /// 解放する。
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize follows the cleanup so that the finalizer does not run it a second
            // time.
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
            // After the first call, later calls do nothing.
            if (this.alreadyDisposed_)
            {
                return;
            }

            // The TextReader is disposed only on an explicit Dispose; the finalizer path leaves it
            // alone, because during finalization it may already have been finalized.
            if (disposing)
            {
                // NOTE: 解放する依存したIDisposableオブジェクトをここに記述。
                this.Reader.Dispose();
            }

            this.alreadyDisposed_ = true;
        }

        /// <summary>
        /// ファイナライザ。<see cref="Dispose()"/>メソッドが呼ばれなかった場合、
        /// <see cref="Dispose(bool)"/>メソッドを呼び出すために使用する。
        /// </summary>
        ~CsvReader()
        {
            this.Dispose(false);
        }
    }
}
