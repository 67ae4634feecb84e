/*
 * Holds a system name and a version string and compares them with another system's, classing the
 * target as an upgrade, a downgrade or the same version, or reporting a name or format mismatch.
 * Compare first validates the ignore flags and checks the name, optionally trims the build or
 * revision parts, parses both strings as System.Version, requires both to have the same number of
 * components, and only then orders them. Any exception raised along the way becomes the Exception
 * result instead of being thrown.
 */
using System;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// システム情報
    /// </summary>
    public class AquiredSystemInfo
    {
        private string _version;
        private string _sysname;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Info">対象オブジェクト</param>
        public AquiredSystemInfo(AquiredSystemInfo Info)
        {
            _version = Info.Version;
            _sysname = Info.SystemName;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Version">バージョン文字列</param>
        public AquiredSystemInfo(string Version)
        {
            _version = Version;
            _sysname = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="SystemName">システム名</param>
        /// <param name="Version">バージョン文字列</param>
        public AquiredSystemInfo(string SystemName, string Version)
        {
            _version = Version;
            _sysname = SystemName;
        }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// システム名
        /// </summary>
        public string SystemName
        {
            get
            {
                return _sysname;
            }
        }

        /// <summary>
        /// 比較結果種別
        /// </summary>
        public enum ASICompare
        {
            /// <summary>例外発生</summary>
            Exception = -100,
            /// <summary>システム名相違</summary>
            DifferSystem = -99,
            /// <summary>バージョン書式相違</summary>
            DifferFormat = -98,
            /// <summary>ダウングレード</summary>
            Down = -1,
            /// <summary>同一バージョン</summary>
            Same = 0,
            /// <summary>アップグレード</summary>
            Up = 1
        }

        /// <summary>
        /// 指定対象との比較
        /// </summary>
        /// <param name="TargetSystemName">対象のシステム名</param>
        /// <param name="TargetVersion">対象の比較バージョン文字列</param>
        /// <param name="IgnoreBuild">ビルド部を無視する場合、true</param>
        /// <param name="IgnoreRevision">リビジョン部を無視する場合、true。ビルド部・リビジョン部のどちらも不使用の場合のみ可</param>
        /// <returns>比較結果</returns>
        public ASICompare Compare(string TargetSystemName, string TargetVersion, bool IgnoreBuild = false, bool IgnoreRevision = false)
        {
            ASICompare result;
            try
            {
                // Ignoring the build without also ignoring the revision is rejected; the thrown
                // exception is caught below and yields Exception.
                if (IgnoreBuild && (IgnoreRevision == false))
                {
                    throw new ArgumentException();
                }
                // String inequality is ordinal, so names differing only in case count as different
                // systems, and two null names match.
                if (_sysname != TargetSystemName)
                {
                    return ASICompare.DifferSystem;
                }
                var myVersion = _version;
                var objVersion = TargetVersion;
                if (IgnoreRevision)
                {
                    // ビルド部・リビジョン部の比較無効
                    int itemCount = (IgnoreBuild) ? 2: 3;
                    myVersion = string.Join(".", myVersion.Split('.'), 0, itemCount);
                    objVersion = string.Join(".", objVersion.Split('.'), 0, itemCount);
                }
                // Version parsing throws on anything but two to four numeric parts, which also
                // yields Exception.
                var myVerData = new Version(myVersion);
                var objVerData = new Version(objVersion);
                // Build and Revision are -1 when absent, so these branches demand that the target
                // has exactly as many parts as this version: "1.2" against "1.2.3" gives
                // DifferFormat.
                if (myVerData.Revision == -1 && myVerData.Build == -1)
                {
                    // ビルド部、リビジョン部がいずれもAPIからは取れない
                    if (objVerData.Revision != -1 || objVerData.Build != -1)
                    {
                        return ASICompare.DifferFormat;
                    }
                }
                else if (myVerData.Revision == -1)
                {
                    // リビジョン部がAPIからは取れない
                    if (objVerData.Revision != -1 || objVerData.Build == -1)
                    {
                        return ASICompare.DifferFormat;
                    }
                }
                else
                {
                    // 全て情報あり
                    if (objVerData.Revision == -1 || objVerData.Build == -1)
                    {
                        return ASICompare.DifferFormat;
                    }
                }

                // A higher own version means the target is older: own 1.2.3 against target 1.2.4
                // gives Up, against 1.2.2 gives Down.
                if (myVerData > objVerData)
                {
                    result = ASICompare.Down;
                }
                else if (myVerData < objVerData)
                {
                    result = ASICompare.Up;
                }
                else
                {
                    result = ASICompare.Same;
                }
            }
            catch
            {
                result = ASICompare.Exception;
            }
            return result;
        }

        /// <summary>
        /// 対象のAquiredSystemInfo オブジェクトとの比較
        /// </summary>
        /// <param name="Info">比較対象のAquiredSystemInfo オブジェクト</param>
        /// <param name="IgnoreBuild">ビルド部を無視する場合、true</param>
        /// <param name="IgnoreRevision">リビジョン部を無視する場合、true。ビルド部・リビジョン部のどちらも不使用の場合のみ可</param>
        /// <returns>比較結果</returns>
        public ASICompare Compare(AquiredSystemInfo Info, bool IgnoreBuild = false, bool IgnoreRevision = false)
        {
            // A null Info throws before the try block is reached, so it is not turned into
            // Exception.
            return Compare(Info.SystemName, Info.Version, IgnoreBuild, IgnoreRevision);
        }
    }
}
