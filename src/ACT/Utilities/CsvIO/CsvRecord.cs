/*
 * Holds the fields of one CSV row in order, together with the delimiter and quotation mark used to
 * write them back as text. Add, Insert and the indexer store null as an empty string, so the list
 * never contains null. Reading an index out of range gives null and writing one is ignored, while
 * RemoveAt and Insert throw. ToString doubles each embedded double quote, encloses each field in
 * quotes unless the quotation mark is None, and joins the fields with the delimiter character.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ACT.Utilities.CsvIO
{
    /// <summary>
    /// CSVレコードクラス。
    /// </summary>
    public class CsvRecord
    {
        /// <summary>
        /// 二重引用符。
        /// </summary>
        private static readonly char DoubleQuote = '"';

        /// <summary>
        /// CSVフィールドの配列。
        /// </summary>
        private List<string> tokens_ = new List<string>();

        /// <summary>
        /// CSVレコードクラスのインスタンスを生成する。
        /// </summary>
        /// <param name="delimiter">区切り文字。</param>
        /// <param name="quote">二重引用符。</param>
        /// <param name="tokens">CSV各フィールドの配列。</param>
        public CsvRecord(
            Delimiter delimiter = Delimiter.Comma,
            QuotationMark quote = QuotationMark.Double,
            IEnumerable<string> tokens = null)
        {
            this.Delimiter = delimiter;
            this.QuotationMark = quote;

            if (tokens == null)
            {
                return;
            }

            // Each token goes through Add, so null tokens become empty strings.
            foreach (var token in tokens)
            {
                this.Add(token);
            }
        }

        /// <summary>
        /// CSVレコードが保持しているフィールド数。
        /// </summary>
        public int Count
        {
            get
            {
                return this.tokens_.Count;
            }
        }

        /// <summary>
        /// 区切り文字。
        /// </summary>
        public Delimiter Delimiter { get; set; }

        /// <summary>
        /// 文字としての区切り文字。
        /// </summary>
        public char DelimiterCharacter
        {
            get
            {
                // Only Comma and Tab map to characters; any other value yields the null character,
                // which ToString then writes between fields.
                char returnChar = '\0';
                switch (this.Delimiter)
                {
                    case Delimiter.Comma:
                        returnChar = ',';
                        break;
                    case Delimiter.Tab:
                        returnChar = '\t';
                        break;
                }

                return returnChar;
            }
        }

        /// <summary>
        /// 二重引用符。
        /// </summary>
        public QuotationMark QuotationMark { get; set; }

        /// <summary>
        /// 指定したインデックスにあるフィールドを取得する。
        /// </summary>
        /// <param name="index">フィールドのインデックス。</param>
        /// <returns>文字列として取得したフィールド。</returns>
        public string this[int index]
        {
            get
            {
                string token = null;
                // An out-of-range index returns null instead of throwing, so callers reading a
                // short row must check for null.
                if ((index >= 0) && (index < this.Count))
                {
                    token = this.tokens_[index];
                }

                return token;
            }

            set
            {
                // Assignments outside the current range are ignored, so the indexer cannot grow
                // the record.
                if ((index >= 0) && (index < this.Count))
                {
                    this.tokens_[index] = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// フィールドを追加する。
        /// </summary>
        /// <param name="value">フィールドの文字列。</param>
        public void Add(string value)
        {
            var _value = value;
            if (_value == null)
            {
                _value = string.Empty;
            }

            this.tokens_.Add(_value);
        }

        /// <summary>
        /// 指定したインデックスにあるフィールドを削除する。
        /// </summary>
        /// <param name="index">フィールドのインデックス。</param>
        public void RemoveAt(int index)
        {
            if ((index < 0) || (index >= this.Count))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            this.tokens_.RemoveAt(index);
        }

        /// <summary>
        /// 全てのフィールドを削除する。
        /// </summary>
        public void Clear()
        {
            this.tokens_.Clear();
        }

        /// <summary>
        /// 指定したインデックスにフィールドを挿入する。
        /// </summary>
        /// <param name="index">フィールドのインデックス。</param>
        /// <param name="value">フィールドの文字列。</param>
        public void Insert(int index, string value)
        {
            // The index must name an existing field; an index equal to Count is rejected, so
            // appending goes through Add.
            if ((index < 0) || (index >= this.Count))
            {
                throw new ArgumentOutOfRangeException("index");
            }

            this.tokens_.Insert(index, value ?? string.Empty);
        }

        /// <summary>
        /// CSV形式の文字列に変換する。
        /// </summary>
        /// <returns>
        /// CSVレコードのCSV文字表現形式を表す文字列。
        /// </returns>
        public override string ToString()
        {
            // A record with no fields gives an empty string, while a record holding one empty
            // field gives two quote characters when quoting is on.
            if (this.Count == 0)
            {
                return string.Empty;
            }

            var recordText = new StringBuilder();
            foreach (var value in this.tokens_)
            {
                // Quotes are doubled even when the quotation mark is None, so the output still
                // carries doubled quotes in that case.
                var token = AddEscapeDoubleQuote(value);

                // For fields a and b"c with Comma and Double, the loop builds "a","b""c", and a
                // trailing comma that is removed below.
                recordText.Append(EnclosedWithinQuotes(token, this.QuotationMark));
                recordText.Append(this.DelimiterCharacter);
            }

            // Removes the delimiter appended after the last field; Count is at least 1 here, so
            // the builder is never empty.
            recordText.Remove(recordText.Length - 1, 1);
            return recordText.ToString();
        }

        /// <summary>
        /// 全てのフィールドを配列で取得する。
        /// </summary>
        /// <returns>
        /// CSVレコードが保持しているCSVフィールド文字列を格納した配列。
        /// </returns>
        public string[] GetAllTokens()
        {
            // Unlike ToString, an empty record gives null here rather than an empty array;
            // otherwise the result is a new array copied from the list.
            if (this.Count == 0)
            {
                return null;
            }

            return this.tokens_.ToArray();
        }

        /// <summary>
        /// 文字列を引用符で囲う。
        /// </summary>
        /// <param name="value">引用符で囲いたい文字列。</param>
        /// <param name="quotationMark">二重引用符。</param>
        /// <returns>引用符で囲った文字列。</returns>
        private static string EnclosedWithinQuotes(
            string value,
            QuotationMark quotationMark)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (quotationMark == QuotationMark.None)
            {
                return value;
            }

            return DoubleQuote + value + DoubleQuote;
        }

        /// <summary>
        /// 文字列に二重引用符のエスケープ文字を付加する。
        /// </summary>
        /// <param name="value">対象となる文字列。</param>
        /// <returns>二重引用符のエスケープを付加した文字列。</returns>
        private static string AddEscapeDoubleQuote(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return value.Replace("\"", "\"\"");
        }
    }
}
