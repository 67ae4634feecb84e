/*
 * Builds base REST URIs from connection settings: the scheme is chosen by IsSecure, the host and
 * port come from ConnectInfo, and the path is formed from the fixed prefix plus a resource
 * segment. URI_BASECLASS holds the accepted resource segment names and URI_SCHEMA holds the two
 * scheme strings.
 */
using System;

using Mivolix.EDAdmin.ComLib.IF;

namespace Mivolix.EDAdmin.ComLib.Util
{
    public class EDAURI
    {
        /// <summary>
        /// The first path segment of every URI built by GenerateBaseUri.
        /// </summary>
        public const String URI_BASE = "edaa";

         /// <summary>
        /// 共通処理 : URI構築処理 
        /// </summary>
        /// <param name="stconnInfo">コネクト情報</param>
        /// <param name="UriBaseClass">基本リソースクラス</param>
        /// <returns>URI</returns>
        public static String GenerateBaseUri(ConnectInfo stconnInfo, String UriBaseClass)
        {
            UriBuilder stUriBuilder = new UriBuilder();

            // URIスキーマを切り替える
            if (stconnInfo.IsSecure)
            {
                stUriBuilder.Scheme = URI_SCHEMA.URI_SCHEMA_HTTPS;
            }
            else
            {
                stUriBuilder.Scheme = URI_SCHEMA.URI_SCHEMA_HTTP;
            }

            stUriBuilder.Host = stconnInfo.ServerName;
            // UriBuilder.Port throws ArgumentOutOfRangeException for values below -1 or above
            // 65535.
            stUriBuilder.Port = (int)stconnInfo.PortNum;
            // The trailing slash lets callers append a further path segment directly after the
            // resource class.
            stUriBuilder.Path = URI_BASE + "/" + UriBaseClass + "/";

            return stUriBuilder.ToString();
        }

        /// <summary>
        /// URI構成要素構造体 
        /// </summary>
        public struct URI_BASECLASS
        {
            /// <summary>DEVICE</summary>
            public const String DEVICE = "device";
            /// <summary>GROUP</summary>
            public const String GROUP = "group";
            /// <summary>CONFIG</summary>
            public const String CONFIG = "config";
            /// <summary>ALERT</summary>
            public const String ALERT = "alert";
            /// <summary>DATA_COLLECT</summary>
            public const String DATA_COLLECT = "datacollect";
            /// <summary>REPORT</summary>
            public const String REPORT = "report";
            /// <summary>APP_SETTING</summary>
            public const String APP_SETTING = "option";
            /// <summary>FIRMWARE</summary>
            public const String FIRMWARE = "firmware";

            /// <summary>POLLING</summary>
            public const String POLLING = "polling";

            /// <summary>GDPR</summary>
            public const String GDPR = "gdpr";
        };

        /// <summary>
        /// URI構成要素 - URIスキーマ構造体 
        /// </summary>
        public struct URI_SCHEMA
        {
            /// <summary>URI_SCHEMA_HTTP</summary>
            public const String URI_SCHEMA_HTTP = "http";
            /// <summary>URI_SCHEMA_HTTPS</summary>
            public const String URI_SCHEMA_HTTPS = "https";
        };
    }
}
