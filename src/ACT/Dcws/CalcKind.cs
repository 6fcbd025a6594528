namespace Act.Dcws
{
    /// <summary>
    /// 計算種別。
    /// </summary>
    public enum CalcKind
    {
        RouteNurbs
    }
}
