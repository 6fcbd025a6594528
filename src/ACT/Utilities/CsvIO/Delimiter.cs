namespace ACT.Utilities.CsvIO
{
    /// <summary>
    /// 区切り文字の種類。
    /// </summary>
    public enum Delimiter
    {
        /// <summary>
        /// カンマ。
        /// </summary>
        Comma,

        /// <summary>
        /// タブ。
        /// </summary>
        Tab
    }
}
