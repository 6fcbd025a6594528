namespace Act.Dcws
{
    /// <summary>
    /// 経路種別。
    /// </summary>
    public enum RouteKind
    {
        Distance
    }
}
