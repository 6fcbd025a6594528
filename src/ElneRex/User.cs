/*
 * Holds the credentials and endpoint for calls to the resource-management service, along with two
 * timestamps the caller refreshes and two service objects it stores. The constructor captures the
 * ID, password, URL and SSL flag. GetAdminEnviron packages the ID and password into a
 * DCAdmin.Environ, and AdminUrl rewrites the stored URL's scheme through Utilities.ChangeProtocol
 * on every read.
 */
using ElneRex.DCAdmin;

namespace ElneRex
{
    /// <summary>
    /// 計算資源管理WebサービスのAPI呼び出しで使用するユーザー情報を保持するクラスです。
    /// </summary>
    public class User
    {
        private string userID_;
        private string password_;
        private string adminUrl_;
        private bool   sslMode_;
        /// <summary>
        /// Both timestamps stay at DateTime.MinValue until the matching Update method is first
        /// called.
        /// </summary>
        private System.DateTime lastDCTime_;
        private System.DateTime lastGCTime_;
        private NWInfo nwInfo_;
        private UserInformation2 userInfo_;

        /// <summary>
        /// ユーザー情報を指定して、Userクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="userID">管理DBユーザーID</param>
        /// <param name="password">管理DBパスワード</param>
        /// <param name="adminUrl">計算資源管理WebサービスのURL</param>
        /// <param name="sslMode">true:https false:http</param>
        public User( string userID, string password, string adminUrl, bool sslMode )
        {
            userID_ = userID;
            password_ = password;
            adminUrl_ = adminUrl;
            sslMode_ = sslMode;
        }

        /// <summary>
        /// このインスタンスが保持するユーザー情報からDCAdmin.Environを作成します。
        /// </summary>
        public Environ GetAdminEnviron()
        {
            // The password travels in the UUID field, and Host and Port are left at their defaults
            // for the caller to fill.
            return new Environ() { UserID = userID_, UUID = password_ };
        }

        /// <summary>
        /// 前回計算資源配備呼び出し時刻を更新します。
        /// </summary>
        public void UpdateLastDCTime()
        {
            lastDCTime_ = System.DateTime.Now;
        }

        /// <summary>
        /// 前回計算資源開放呼び出し時刻を更新します。
        /// </summary>
        public void UpdateLastGCTime()
        {
            lastGCTime_ = System.DateTime.Now;
        }

        public string UserID { get { return userID_; } }

        public string Password { get { return password_; } }

        /// <summary>
        /// The URL is rebuilt on each read, so the scheme written in adminUrl_ is ignored and any
        /// query string is dropped.
        /// </summary>
        public string AdminUrl { get { return Utilities.ChangeProtocol(adminUrl_, sslMode_); } }

        public bool SslMode { get { return sslMode_; } }

        public System.DateTime LastDCTime { get { return lastDCTime_; } }

        public System.DateTime LastGCTime { get { return lastGCTime_; } }

        public NWInfo NWInfo
        {
            get { return nwInfo_; }
            set { nwInfo_ = value; }
        }

        public UserInformation2 UserInfo
        {
            get { return userInfo_; }
            set { userInfo_ = value; }
        }
    }
}
