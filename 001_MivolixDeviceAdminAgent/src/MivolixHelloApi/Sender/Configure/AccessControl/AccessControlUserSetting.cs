/*
 * Holds one access-control user entry: a user name, its authentication password, and a list of
 * function-restriction flags that is kept as strings.
 */
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.AccessControl
{
    public class AccessControlUserSetting
    {
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName { set; get; }

        /// <summary>
        /// ユーザー認証パスワード
        /// </summary>
        public string Password { set; get; }

        /// <summary>
        /// 機能制限フラグ
        /// </summary>
        public List<string> FuncControlFlag { set; get; }
    }
}
