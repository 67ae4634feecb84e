/*
 * Carries a single device ID between job parameters and workers, with a ToString for logging.
 */
using System;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace  Mivolix.DeviceAdmin.Agent.Core
{

    /// <summary>
    /// デバイスのIDを管理する。
    /// </summary>
    [Serializable]
    public class DeviceParameter
    {
        /// <summary>DEVICE_ID</summary>
        public long DeviceId { get; set; }
        #region メソッド
        /// <summary>
        /// 文字列形式の情報に変換する。
        /// </summary>
        /// <returns>情報を含む文字列<br />
        /// 含む情報は ID</returns>
        public override string ToString()
        {
            // Produces text such as "{id: 42}" for DeviceId 42, with a space after the colon.
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("id: {0}", DeviceId);
            builder.Append("}");
            return builder.ToString();
        }
        #endregion
    }
}
