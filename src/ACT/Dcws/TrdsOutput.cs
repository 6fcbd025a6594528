namespace Act.Dcws
{
    /// <summary>
    /// 交通規制の出力指定。
    /// </summary>
    public enum TrdsOutput
    {
        NONE
    }
}
