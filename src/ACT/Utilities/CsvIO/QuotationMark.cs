namespace ACT.Utilities.CsvIO
{
    /// <summary>
    /// 引用符の種類。
    /// </summary>
    public enum QuotationMark
    {
        /// <summary>
        /// 引用符なし。
        /// </summary>
        None,

        /// <summary>
        /// 二重引用符。
        /// </summary>
        Double
    }
}
