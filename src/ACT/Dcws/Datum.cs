namespace Act.Dcws
{
    /// <summary>
    /// 測地系。
    /// </summary>
    public enum Datum
    {
        Db
    }
}
