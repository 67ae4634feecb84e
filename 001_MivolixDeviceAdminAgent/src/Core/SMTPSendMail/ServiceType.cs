namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    /// <summary>
    /// Mail service type
    /// </summary>
    public enum ServiceType : int
    {
        /// <summary>
        /// Zero is the default, so an unset value selects MICROSOFT_EXCHANGE_ONLINE.
        /// </summary>
        MICROSOFT_EXCHANGE_ONLINE = 0,
        OUTLOOK_COM = 1,
    }
}
