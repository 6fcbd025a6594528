namespace Act.Dcws
{
    /// <summary>
    /// 経路リンクの出力指定。
    /// </summary>
    public enum RnsOutput
    {
        NONE
    }
}
