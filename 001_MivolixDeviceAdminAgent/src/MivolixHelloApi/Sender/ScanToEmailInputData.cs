/*
 * Holds the email, file and scan parameter groups for a scan-to-email request, and checks the
 * current settings against a JSON list of forbidden setting pairs. The constructor marks the
 * account, password and PDF permission fields as optional and creates empty parameter groups.
 * CheckInvalidSettings serializes this object with ToJson, then looks for each combination's first
 * two pairs as quoted text in that JSON and returns the first combination that matches.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using System;
using System.Collections.Generic;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Scan to Email 用 InputData
    /// </summary>
    public class ScanToEmailInputData : MivolixHelloApiData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ScanToEmailInputData()
        {
            // Dotted paths into the nested parameter groups declared below, stored in
            // OptionalParameters from the base type.
            this.OptionalParameters = new HashSet<string>
            {
                "email_parameters.account",
                "email_parameters.domain",
                "email_parameters.password",
                "file_parameters.pdf_user_password",
                "file_parameters.pdf_owner_password",
                "file_parameters.pdf_user_access_permissions"
            };

            // Each group starts as a fresh instance, so callers can set nested fields without
            // creating the group first.
            this.email_parameters = new EmailParameters();
            this.file_parameters = new FileParameters();
            this.scan_parameters = new ScanParameters();
        }

        /// <summary>
        /// 現在の設定値が invalid_combinations に定義された組み合わせのいずれかに該当するかを判定するメソッド
        /// </summary>
        /// <param name="invalidCombinationsDataString">invalid_combinations を含む JSON 文字列</param>
        /// <exception cref="MivolixHelloApiException"> JSON 解析失敗時にスローされます。</exception>
        /// <returns>該当した組み合わせ。該当しない場合は null を返す。</returns>
        public ScanCapabilityInvalidCombinationsItem CheckInvalidSettings(string invalidCombinationsDataString)
        {
            dynamic invalidSetting = null;
            string scanSettings = null;
            try
            {
                invalidSetting = DynamicJson.Parse(invalidCombinationsDataString);
                scanSettings = this.ToJson();
            }
            catch (Exception e)
            {
                // Parse and serialization failures both surface as MivolixHelloApiException,
                // keeping the original exception as the inner one.
                throw new MivolixHelloApiException(e.Message, e);
            }

            // Combinations are checked in JSON order, so when several match, the earliest one
            // wins.
            foreach (var combination in invalidSetting.invalid_combinations)
            {
                List<string> keyValue = new List<string>();
                foreach (var name in combination.GetDynamicMemberNames())
                {
                    keyValue.Add(name);
                }
                // Only the first two member names of a combination are used, and extra members are
                // ignored. For example, {"a":"x","b":"y"} matches when the settings JSON contains
                // both "a":"x" and "b":"y" as text, at any nesting depth.
                var keyValuePair = string.Format("\"{0}\":\"{1}\"", keyValue[0], combination[keyValue[0]]);
                var otherKeyValuePair = string.Format("\"{0}\":\"{1}\"", keyValue[1], combination[keyValue[1]]);
                if (scanSettings.Contains(keyValuePair) && scanSettings.Contains(otherKeyValuePair))
                {
                    return ScanCapabilityInvalidCombinationsItem.Create(combination);
                }
            }
            // Null means no listed combination matched, including when the list is empty.
            return null;
        }

        public EmailParameters email_parameters { get; set; }

        public FileParameters file_parameters { get; set; }

        public ScanParameters scan_parameters { get; set; }

    }
}
