namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    public enum FwCertificateKind
    {
        /// <summary>
        /// This is the first member with no explicit value, so it is 0 and is what an unset field
        /// reads as.
        /// </summary>
        Unknown,
        /// <summary>
        /// 信頼済み証明書
        /// </summary>
        Trusted,
        /// <summary>
        /// 自己生成証明書
        /// </summary>
        Untrusted,
        /// <summary>
        /// 証明書無し
        /// </summary>
        NotExists
    }
}
