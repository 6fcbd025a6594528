namespace Act.Dcws
{
    /// <summary>
    /// 料金所の出力指定。
    /// </summary>
    public enum TollOutput
    {
        NONE
    }
}
