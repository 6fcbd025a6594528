/*
 * Defines the settings kept in CalcRoute.config beside the executable, and reads and writes them
 * as DataContract XML. The static constructor fixes the paths once. Save serializes the instance
 * and reports an I/O or serialization failure as false, while Load returns a new instance or null
 * on any failure. Only members marked DataMember round-trip, so Password is neither written nor
 * restored.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace ElneRex
{
    /// <summary>
    /// サンプルアプリケーションの設定ファイルのデータ構造を定義し、
    /// ファイルからの読込、ファイルへの保存機能を持つクラスです。
    /// </summary>
    [DataContract]
    internal class UserSettings
    {
        public static readonly string SettingFilePath = null;
        public static readonly string UsersGuideFilePath = null;
        /// <summary>
        /// Field initializers run in textual order before the static constructor body, so this
        /// directory is already set when the constructor combines it.
        /// </summary>
        private static readonly string AppPathDirectoryName = Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath );
        private static readonly string SettingFileName = "CalcRoute.config";
        private static readonly string UsersGuideFileName = "サンプルツール・ユーザーズガイド.pdf";

        static UserSettings()
        {
            SettingFilePath = Path.Combine( AppPathDirectoryName, SettingFileName );
            UsersGuideFilePath = Path.Combine( AppPathDirectoryName, UsersGuideFileName );
        }

        /// <summary>
        /// ユーザーID
        /// </summary>
        [DataMember]
        public string UserID { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 計算資源管理WebサービスのURL
        /// </summary>
        [DataMember]
        public string AdminUrl { get; set; }

        /// <summary>
        /// 計算データファイルのパス
        /// </summary>
        [DataMember]
        public string InputFilePath { get; set; }

        /// <summary>
        /// CSVファイルの出力パス
        /// </summary>
        [DataMember]
        public string OutputFilePath { get; set; }

        /// <summary>
        /// 計算方式
        /// </summary>
        [DataMember]
        public CalcSettings.CalcRouteMethod CalcRouteMethod { get; set; }

        /// <summary>
        /// このインスタンスが持つデータをファイルに書き込んで保存します。
        /// </summary>
        /// <param name="path">保存するファイルのパス</param>
        public bool Save( string path )
        {
            // ファイルパスがnull、または長さが0の場合、引数エラーとして例外を送出。
            if (String.IsNullOrWhiteSpace( path ))
            {
                // The argument checks sit outside the try block, so these exceptions reach the
                // caller instead of turning into a false return.
                throw new ArgumentNullException( "path" );
            }

            // 保存ファイルの親ディレクトリが存在しない場合、引数エラーとして例外を送出。
            if (!Directory.Exists( Path.GetDirectoryName( path ) ))
            {
                // A path with no directory part, such as a bare file name, gives an empty
                // directory name and also lands here.
                throw new DirectoryNotFoundException( path + "は存在しません。" );
            }

            // ファイルの保存中に発生する例外を制御するため、try-catch文を使用します。
            // 例外が発生した場合、処理を中断して、戻り値falseを返します。
            try
            {
                // Passing append as false overwrites any existing file, and UTF8Encoding(false)
                // writes no byte-order mark, matching the encoding Load reads with.
                using (var streamWriter = new StreamWriter( path, false, new UTF8Encoding( false ) ))
                {
                    using (var xmlWriter = XmlWriter.Create( streamWriter ))
                    {
                        var serializer = new DataContractSerializer( typeof( UserSettings ) );
                        serializer.WriteObject( xmlWriter, this );
                    }
                }
            }
            catch
            {
                // A failure after the file has been opened may leave it truncated or partly
                // written.
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルからデータを読込み、UserSettingsのインスタンス作成して返します。
        /// </summary>
        /// <param name="path">データを読込むファイルのパス</param>
        /// <returns>読込んだデータを含む、UserSettingsのインスタンス</returns>
        public static UserSettings Load( string path )
        {
            // ファイルパスがnull、または長さが0の場合、引数エラーとして例外を送出。
            if (String.IsNullOrWhiteSpace( path ))
            {
                throw new System.ArgumentNullException( "path" );
            }

            // Stays null when reading or deserializing fails, which is the only failure signal
            // callers get.
            UserSettings loadData = null;

            // ファイルの読込中に発生する例外を制御するため、try-catch文を使用します。
            // 例外が発生した場合、処理を中断しnullを返します。
            try
            {
                using (var streamReader = new StreamReader( path, new UTF8Encoding( false ) ))
                {
                    using (var xmlReader = XmlReader.Create( streamReader ))
                    {
                        var serializer = new DataContractSerializer( typeof( UserSettings ) );
                        // The serializer does not run constructors, so Password comes back null
                        // and any member missing from the file keeps its type default.
                        loadData = (UserSettings)serializer.ReadObject( xmlReader );
                    }
                }
            }
            catch { }

            // Callers must check for null, because a missing file, malformed XML or a wrong root
            // element all end here.
            return loadData;
        }
    }
}
