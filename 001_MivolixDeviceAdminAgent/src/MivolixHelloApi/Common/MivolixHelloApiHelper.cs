/*
 * Offers two static helpers for MivolixHelloApi data. One shortens a platform version string to
 * its major.minor form. The other reads one top-level section out of a JSON document and returns
 * it as text. A fixed map turns each SectionName value into its JSON key, so a new enum member
 * needs an entry there.
 */
using System;
using System.Collections.Generic;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common
{
    /// <summary>
    /// MivolixHelloApi用ヘルパー
    ///
    /// MivolixHelloApi側で使用するプロパティの情報を保持させる。
    /// </summary>
    public class MivolixHelloApiHelper
    {
        /// <summary>
        /// MivolixHelloApi Section名対応
        /// </summary>
        private static readonly Dictionary<SectionName, string> SectionNameMap =
            new Dictionary<SectionName, string>()
            {
                { SectionName.Authorization, "authorization" },
                { SectionName.DeviceCapabilities, "device_capabilities" },
                { SectionName.DeviceState, "device_state" },
                { SectionName.IdCardState, "idcard_state" },
                { SectionName.JobLog, "job_log" },
                { SectionName.JobState, "job_state" },
                { SectionName.PrintingInformation, "printing_info" },
                { SectionName.QueryOperation, "query_operation" },
                { SectionName.NativeScreenAuth, "native_screen_auth" },
            };

        /// <summary>
        /// NormalizedされたPlatformバージョンを返す。
        /// </summary>
        /// <param name="originalPlatformVersionString"></param>
        /// <returns></returns>
        public static string NormalizedPlatformVersionString(string originalPlatformVersionString)
        {
            Version ver = new Version();

            // Version.TryParse needs at least major and minor parts, so "5", null or non-numeric
            // input falls through to the empty result.
            if (Version.TryParse(originalPlatformVersionString, out ver))
            {
                string ret = ver.ToString(2);
                return ret;
            }

            return string.Empty;
        }

        /// <summary>
        /// 指定のJSONフィールドの値を返却する。
        /// </summary>
        /// <param name="section">セクション</param>
        /// <param name="jsonText">json テキスト</param>
        /// <returns>存在しない場合 string.empty</returns>
        public static string GetSectionsJson(SectionName section, string jsonText)
        {
            string ret = string.Empty;
            dynamic data = DynamicJson.Parse(jsonText);
            // A SectionName with no map entry makes this indexer throw KeyNotFoundException.
            string sectionName = SectionNameMap[section];
            // A missing key keeps the empty-string result.
            if (data.IsDefined(sectionName))
            {
                ret = data[sectionName].ToString();
            }
            return ret;
        }
    }
}
