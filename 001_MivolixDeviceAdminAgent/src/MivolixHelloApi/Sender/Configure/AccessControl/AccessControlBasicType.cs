namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.AccessControl
{
    /// <summary>
    /// Basic authentication settings
    /// </summary>
    public enum AccessControlBasicType
    {
        /// <summary>
        /// 利用者認証無し、匿名印刷・スキャンを許可しない（初期値）
        /// </summary>
        DisableAccessControlAndAnonymousPrintAndScan = 0,

        /// <summary>
        /// ログインが必要（認証デバイス限定）
        /// </summary>
        EnableOnlyAccessControl = 1,

        /// <summary>
        /// ログインが必要（認証デバイス限定）、匿名印刷・スキャンを許可する
        /// </summary>
        EnableAccessControlAndAnonymousPrintAndScan = 3,
    }
}
