namespace Act.Dcws
{
    /// <summary>
    /// 経路座標の出力指定。
    /// </summary>
    public enum PntsOutput
    {
        NONE
    }
}
