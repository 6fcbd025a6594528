/*
 * Holds helpers shared by the service callers. One rewrites a URL's scheme, and two copy the
 * UserID, UUID, Host and Port from a DCAdmin.Environ into the matching Environ types of the other
 * two services.
 */
using System;

namespace ElneRex
{
    /// <summary>
    /// サンプルアプリケーションのライブラリと言える処理を持つ静的クラスです。
    /// </summary>
    static internal class Utilities
    {
        /// <summary>
        /// httpsとhttpを切り替えます。
        /// </summary>
        /// <param name="url">変換するURL</param>
        /// <param name="sslMode">true:https false:http</param>
        /// <returns>変換したURL</returns>
        public static string ChangeProtocol( string url, bool sslMode )
        {
            // Throws for null or relative input, since Uri requires an absolute URL.
            Uri originalUrl = new Uri( url );
            string protocol = ( sslMode ) ? "https" : "http";
            return string.Format( "{0}://{1}{2}", protocol, originalUrl.Authority, originalUrl.AbsolutePath );
        }

        /// <summary>
        /// DCAdmin.EnvironからDCService.Environを作成します。
        /// </summary>
        /// <param name="adminEnviron">作成の元となるDCAdmin.Environ</param>
        /// <returns>DCService.Environのインスタンス</returns>
        public static DCService.Environ GetDCServiceEnviron( DCAdmin.Environ adminEnviron )
        {
            return new DCService.Environ() { UserID = adminEnviron.UserID, UUID = adminEnviron.UUID,
                                             Host = adminEnviron.Host, Port = adminEnviron.Port };
        }

        /// <summary>
        /// DCAdmin.EnvironからGCService.Environを作成します。
        /// </summary>
        /// <param name="adminEnviron">作成の元となるDCAdmin.Environ</param>
        /// <returns>GCService.Environのインスタンス</returns>
        public static GCService.Environ GetGCServiceEnviron( DCAdmin.Environ adminEnviron )
        {
            return new GCService.Environ() { UserID = adminEnviron.UserID, UUID = adminEnviron.UUID,
                                             Host = adminEnviron.Host, Port = adminEnviron.Port };
        }
    }
}
