/*
 * Carries a single group ID, with a ToString for logging.
 */
using System;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace  Mivolix.DeviceAdmin.Agent.Core
{

    /// <summary>
    /// グループのIDを管理する。
    /// </summary>
    [Serializable]
    public class GroupParameter
    {
        /// <summary>GROUP_ID</summary>
        public long GroupId { get; set; }
        #region メソッド
        /// <summary>
        /// 文字列形式の情報に変換する。
        /// </summary>
        /// <returns>情報を含む文字列<br />
        /// 含む情報は ID</returns>
        public override string ToString()
        {
            // For GroupId 7 this produces "{id: 7}", with a space after the colon.
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("id: {0}", GroupId);
            builder.Append("}");
            return builder.ToString();
        }
        #endregion
    }
}
