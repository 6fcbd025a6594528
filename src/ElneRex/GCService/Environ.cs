/*
 * Plain call context with the same four fields as the DCService Environ, but with no XmlType
 * namespace.
 */
namespace ElneRex.GCService
{
    /// <summary>
    /// 計算資源開放WebサービスのAPI呼び出し環境です。
    /// </summary>
    public class Environ
    {
        public string UserID { get; set; }

        public string UUID { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }
    }
}
