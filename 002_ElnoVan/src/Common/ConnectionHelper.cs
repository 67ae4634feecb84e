using System;
using System.Net;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace ElnoVan.Common
{
    /// <summary>
    /// Connection checks made before the agent is asked to send mail.
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// Time allowed for the SMTP server to answer (msec).
        /// </summary>
        private const int SMTP_TIMEOUT = 10000;

        /// <summary>
        /// Connects to the SMTP server and waits for its greeting, then quits without sending.
        /// </summary>
        /// <param name="host">SMTP host name</param>
        /// <param name="port">port number</param>
        /// <param name="secure">-1: no TLS, 0: STARTTLS, 1: SSL/TLS (SMTPServerSetting.SecureSmtpType)</param>
        /// <returns>true when the server greeted</returns>
        public static bool TestSMTPHost(string host, int port, int secure)
        {
            SecureSocketOptions options = SecureSocketOptions.None;
            if (secure == (int)SMTPServerSetting.SecureSmtpType.STARTTLS)
            {
                options = SecureSocketOptions.StartTls;
            }
            else if (secure == (int)SMTPServerSetting.SecureSmtpType.SSLTLS)
            {
                options = SecureSocketOptions.SslOnConnect;
            }

            try
            {
                using (SmtpClient client = new SmtpClient())
                {
                    client.Timeout = SMTP_TIMEOUT;
                    client.Connect(host, port, options);
                    client.Disconnect(true);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the update site (EDAConstants.FWConfirmURL) through the proxy.
        /// </summary>
        /// <param name="timeout">time allowed for the answer (msec)</param>
        /// <param name="proxy">proxy of the options (OptionSettings.GetAppWebProxySetting)</param>
        /// <returns>true when the site answered</returns>
        public static bool TestWebAccess(int timeout, IWebProxy proxy)
        {
            try
            {
                WebRequest request = WebRequest.Create(EDAConstants.GetConfirmURLWithAccessQuery());
                request.Timeout = timeout;
                request.Proxy = proxy;
                using (request.GetResponse())
                {
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
