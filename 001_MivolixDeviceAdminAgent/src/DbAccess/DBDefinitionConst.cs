namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    /// <summary>
    /// Code values stored in the settings and firmware-update records.
    /// </summary>
    public static class DBDefinitionConst
    {
        /// <summary>
        /// SMTPSetting.Service: the mail service of a service account (MailAccountSetting 1).
        /// </summary>
        public enum SmtpAuthServiceType
        {
            Microsoft365 = 0,
            Microsoft365wGov = 1
        }

        /// <summary>
        /// Firmware update state of one device in a running schedule
        /// (see FwUpdateProgressParameter: 0 not sent yet, 1 sent, 2 and up the codes 004 reports).
        /// </summary>
        public enum FwUpStatType
        {
            MachineReady = 0,
            NowProgress = 1,
            SendingWaiting = 12
        }
    }
}
