namespace Mivolix.DeviceAdmin.Agent.DataCollection
{
    /// <summary>
    /// 公開鍵証明書有無
    /// </summary>
    public enum FwCertificateKind : int
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Trusted
        /// </summary>
        Trusted,

        // Untrusted
        Untrusted,

        // Not exists
        NotExists,
    }
}
