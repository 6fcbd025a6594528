namespace Act.Dcws
{
    /// <summary>
    /// 輸送モード。
    /// </summary>
    public enum Transport
    {
        Car
    }
}
