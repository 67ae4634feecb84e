/*
 * Builds the request body for a scan-to-folder call and checks it against a list of forbidden
 * setting pairs. The constructor fills in the folder, file and scan parameter sections and names
 * the nested keys that may be left out. CheckInvalidSettings parses the capability JSON and
 * serializes this request with ToJson. It then compares each entry of invalid_combinations with
 * the serialized text and returns the first entry whose pairs both appear.
 */
using System;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// ScanToFolder Request JSON定義
    /// </summary>
    public class ScanToFolderInputData : MivolixHelloApiData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ScanToFolderInputData()
        {
            // Assigns a fresh set, naming nested keys by their section and field joined with a
            // dot.
            OptionalParameters = new HashSet<string>() {
                "folder_parameters.account",
                "folder_parameters.domain",
                "folder_parameters.password",
                "folder_parameters.ftp_port",
                "folder_parameters.ftp_transfer_mode",
                "file_parameters.pdf_user_password",
                "file_parameters.pdf_owner_password",
                "file_parameters.pdf_user_access_permissions",
            };
            // All three sections exist from the start, so callers can set fields on them directly
            // without a null check.
            folder_parameters = new FolderParameters();
            file_parameters = new FileParameters();
            scan_parameters = new ScanParameters();
        }

        /// <summary>
        /// フォルダパラメータ
        /// </summary>
        public FolderParameters folder_parameters { get; set; }

        /// <summary>
        /// ファイルパラメータ
        /// </summary>
        public FileParameters file_parameters { get; set; }

        /// <summary>
        /// スキャンパラメータ
        /// </summary>
        public ScanParameters scan_parameters { get; set; }


        /// <summary>
        /// 出力不可組み合わせの情報と設定の妥当性チェック
        /// </summary>
        public ScanCapabilityInvalidCombinationsItem CheckInvalidSettings(string invalidCombinationsDataString)
        {
            dynamic parseData = null;
            string clientDataString;

            // A failure to parse the capability data or to serialize this request is rethrown
            // wrapped as an MivolixHelloApiException.
            try
            {
                parseData = DynamicJson.Parse(invalidCombinationsDataString);
                clientDataString = ToJson();
            }
            catch (Exception ex)
            {
                // 本来起きるはずのない例外なので Unexpected Error 扱い
                MivolixHelloApiException caught = new MivolixHelloApiException(ex.Message, ex);
                throw caught;
            }

            // Entries are checked in order, and the loop stops at the first match.
            foreach (var item in parseData.invalid_combinations)
            {
                // それぞれの項目で含まれているキーを取得
                List<string> keys = new List<string>();
                foreach (var eachKey in item.GetDynamicMemberNames())
                {
                    keys.Add(eachKey);
                }

                // 取得したキーのJSONを作成
                string targetString = string.Format("\"{0}\":\"{1}\"", keys[0], item[keys[0]]);
                string targetString2 = string.Format("\"{0}\":\"{1}\"", keys[1], item[keys[1]]);

                // This is plain text search, so it matches only when ToJson writes the pair with
                // quoted key and value and no spaces around the colon, in any section.
                if (clientDataString.Contains(targetString) && (clientDataString.Contains(targetString2)))
                {
                    // 不可組み合わせで発生した項目
                    return ScanCapabilityInvalidCombinationsItem.Create(item);
                }
            }

            // Null means no listed combination is present in this request.
            return null;
        }
    }
}
