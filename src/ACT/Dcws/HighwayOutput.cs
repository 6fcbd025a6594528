namespace Act.Dcws
{
    /// <summary>
    /// 有料道路の出力指定。
    /// </summary>
    public enum HighwayOutput
    {
        NONE
    }
}
