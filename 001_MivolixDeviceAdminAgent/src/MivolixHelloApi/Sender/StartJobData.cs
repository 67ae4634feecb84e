/*
 * Request body for a start-job call, carrying the action, job id, display message and an optional
 * job tag. SetAction turns the enum into the string sent as action.
 */
using System.Collections.Generic;

using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// StartJob Request JSON定義
    /// </summary>
    public class StartJobData : MivolixHelloApiData
    {
        public StartJobData()
        {
            // The message starts as an empty string instead of null.
            display_message = string.Empty;

            // Adds to the optional-key set held by the base class, so that set must already exist.
            OptionalParameters.Add("job_tag");
        }

        /// <summary>
        /// 許可/不許可
        /// </summary>
        public string action { get; set; }

        /// <summary>
        /// ジョブID
        /// </summary>
        public int job_id { get; set; }

        /// <summary>
        /// 表示するメッセージ
        /// </summary>
        public string display_message { get; set; }

        /// <summary>
        /// ジョブ Tag
        /// </summary>
        public string job_tag { get; set; }

        /// <summary>
        /// Only Approve and Deny have strings.
        /// </summary>
        static readonly Dictionary<StartJobAction, string> StartJobActionMap = new Dictionary<StartJobAction, string>()
        {
            { StartJobAction.Approve,  "approve" },
            { StartJobAction.Deny, "deny" }
        };

        /// <summary>
        /// 実行する値を設定
        /// </summary>
        public void SetAction(StartJobAction action)
        {
            // Any other enum value makes the dictionary indexer throw KeyNotFoundException.
            this.action = StartJobActionMap[action];
        }
    }
}
