/*
 * Sends alert and report mail through MailKit, using connection settings read from the application
 * settings when an instance is created. The public send methods all lead into SendMail, which
 * validates the settings for one of two account modes and builds a multipart MIME message. It then
 * connects either to a configured SMTP server with optional TLS and SMTP AUTH or POP-before-SMTP,
 * or to a service host authenticated with an OAuth2 token, and sends. A static semaphore lets only
 * one send run at a time. Failures are rethrown as MailSendFailedException, or as
 * MailSendSomeFailedException when only some recipients failed.
 */
using Mivolix.Core;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MimeKit;
using log4net;
using log4net.Config;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    public class SmtpClient : DisposableObject
    {
        #region constant
        /// <summary>
        /// With a count of one, the semaphore below admits a single SendMail call at a time.
        /// </summary>
        private static readonly int MaxConcurrentSmtpConnections = 1;

        /// <summary>
        /// Because it is static, every SmtpClient shares it; it starts with one free slot and can
        /// never hold more than one.
        /// </summary>
        private static readonly SemaphoreSlim _smtpThrottle = new SemaphoreSlim(MaxConcurrentSmtpConnections, MaxConcurrentSmtpConnections);
        /// <summary>
        /// Log management instance.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 0 selects the directly configured SMTP server fields and 1 selects the Svc fields with
        /// OAuth2 login; SendMail rejects any other value.
        /// </summary>
        private readonly int MailAccountSetting;
        /// <summary>
        /// Port for the direct-mode server; SendMail rejects zero or negative values.
        /// </summary>
        private readonly int SMTPPortNumber;
        private readonly int SecureSMTP; //0:Off, 1:On
        private readonly int SecSMTPMethod; //0:STARTLS, 1:SSL/TLS
        private readonly int Authentification; //0:Off, 1:On
        private readonly int AuthMethod; //0:SMTP Auth, 1:POP before SMTP
        /// <summary>
        /// 1 makes POP-before-SMTP use SMTPHostName as the POP host; 0 uses PopHostName, which must
        /// then be non-empty.
        /// </summary>
        private readonly int UseSMTPHost;
        /// <summary>
        /// Assigned to MailKit's Timeout, which is in milliseconds, so this is 30 seconds.
        /// </summary>
        private const int TIMEOUT_SMTP = 30000;
        private const int authMethod_SMTP_AUTH = 0;
        private const int authMethod_POP_BEFORE_SMTP = 1;
        private const ushort POP3_PORT = 110; /* POP3 port (RFC 1939) */
        private const ushort POP3S_PORT = 995; /* POP3S port (RFC 2595) */
        /// <summary>
        /// Passed to MailServiceAuthorization in service mode; SendMail rejects only negative
        /// values.
        /// </summary>
        private readonly int Service;
        private readonly int SvcSMTPPortNumber;

        /// <summary>
        /// INVALIED is stored as the token status when the service login returns no access token.
        /// </summary>
        public enum TokenStatusType
        {
            NORMAL,
            INVALIED
        };
        #endregion constant

        #region variable
        private readonly string SMTPHostName = string.Empty;
        private readonly string SourceMailAddress = string.Empty;
        private readonly string PopHostName = string.Empty;
        private readonly string LoginID = string.Empty;
        private readonly string Password = string.Empty;
        private readonly string SvcSMTPHostName = "";
        private readonly string SvcSrcMailAddr = "";
        /// <summary>
        /// Expiration text in the yyyyMMddTHHmmss form, read as UTC; service mode refuses to send
        /// once this time has passed.
        /// </summary>
        private readonly string SvcLogInExpiration = "";
        #endregion variable

        #region constructor

        /// <summary>
        /// Settings are read once here into readonly fields, so changes saved later affect only
        /// instances created afterwards.
        /// </summary>
        public SmtpClient()
        {
            OptionSettings Settings = DBAccessProcedure.GetAppSetting();
            SMTPHostName = Settings.SMTPSetting.SMTPHostName;
            SMTPPortNumber = Settings.SMTPSetting.SMTPPortNumber;
            SourceMailAddress = Settings.SMTPSetting.SourceMailAddress;
            SecureSMTP = Settings.SMTPSetting.SecureSMTP;
            SecSMTPMethod = Settings.SMTPSetting.SecSMTPMethod;
            Authentification = Settings.SMTPSetting.Authentification;
            AuthMethod = Settings.SMTPSetting.AuthMethod;
            UseSMTPHost = Settings.SMTPSetting.UseSMTPHost;
            PopHostName = Settings.SMTPSetting.PopHostName;
            LoginID = Settings.SMTPSetting.LoginID;
            string decryptPassword = string.Empty;
            bool decryptResult;
            // A failed decryption leaves Password empty, and SMTP AUTH in SendMail then throws
            // before authenticating.
            decryptResult = Utils.AuthenticationUtility.DecryptPassword(Settings.SMTPSetting.Password, out decryptPassword);
            Password = decryptResult ? decryptPassword : string.Empty;
            // Service-mode values are copied as stored; SendMail validates them only when
            // MailAccountSetting is 1.
            Service = Settings.SMTPSetting.Service;
            MailAccountSetting = Settings.SMTPSetting.MailAccountSetting;
            SvcSMTPHostName = Settings.SMTPSetting.SvcSMTPHostName;
            SvcSMTPPortNumber = Settings.SMTPSetting.SvcSMTPPortNumber;
            SvcSrcMailAddr = Settings.SMTPSetting.SvcSrcMailAddr;
            SvcLogInExpiration = Settings.SMTPSetting.SvcLogInExpiration;
        }
        #endregion constructor

        #region method
        /// <summary>
        /// E-mail to send to e-mail address of a specific receiver.
        /// </summary>
        /// <param name="to"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns>Error message</returns>
        public string SendMailForAlert(string to, string subject, string body)
        {
            // Sends a plain-text body with no attachment and returns an empty string on success;
            // failures are thrown as MailSendFailedException rather than returned.
            return this.SendMail(to, null, null, subject, null, body, false);
        }

        /// <summary>
        /// Send e-mail with the address of the registered report recipient.
        /// </summary>
        /// <param name="to"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns>Error message</returns>
        public string SendMailForReportHTML(string to, string subject, string body)
        {
            // Same path as the alert send, with the body marked as HTML.
            return this.SendMail(to, null, null, subject, null, body, true);
        }

        /// <summary>
        /// Send e-mail with the address of the registered report recipient.
        /// </summary>
        /// <param name="to"></param>
        /// <param name="subject"></param>
        /// <param name="filePath"></param>
        /// <returns>Error message</returns>
        public string SendMailForReportCSV(string to, string subject, string filePath)
        {
            // Sends the file as a base64 attachment with no body part, so the multipart holds only
            // the attachment.
            return this.SendMail(to, null, null, subject, filePath, null, false);
        }

        /// <summary>
        /// POP before SMTPproccessing.
        /// </summary>
        /// <param name="serv">POPserver host name</param>
        /// <param name="port">POPserver host port number</param>
        /// <param name="user">user name</param>
        /// <param name="pass">password</param>
        /// <returns>true:Succeeded to make POP connection</returns>
        /// <remarks>Need to code encrypted communications by SSL.</remarks>
        private bool PopBeforeSmtp(string serv, int port, string user, string pass)
        {
            // Speaks POP3 by hand over plain TCP. The greeting, USER, PASS and STAT must each get
            // a reply beginning with +OK, and the QUIT reply is read but not checked. Any failure
            // is rethrown as MailServerAuthenticationException, so a normal return is always true.
            try
            {
                using (TcpClient cli = new TcpClient())
                {
                    // Connect throws on an unknown host or a refused port, and the catch below
                    // turns that into an authentication failure.
                    cli.Connect(serv, port);
                    using (NetworkStream stm = cli.GetStream())
                    {
                        // Check connection
                        string res = this.WriteAndRead(stm, "");
                        // IndexOf equal to zero requires the reply to start with +OK, so a -ERR
                        // reply or an empty read both fail.
                        if (res.IndexOf("+OK") != 0)
                        {
                            throw new ApplicationException("connect response is invalid.");
                        }

                        // Send USER
                        res = this.WriteAndRead(stm, "USER " + user + "\r\n");
                        if (res.IndexOf("+OK") != 0)
                        {
                            throw new ApplicationException("userid or password is invalid.");
                        }

                        // Send PASS
                        res = this.WriteAndRead(stm, "PASS " + pass + "\r\n");
                        if (res.IndexOf("+OK") != 0)
                        {
                            throw new ApplicationException("userid or password is invalid..");
                        }

                        // Send STAT
                        res = this.WriteAndRead(stm, "STAT\r\n");
                        if (res.IndexOf("+OK") != 0)
                        {
                            throw new ApplicationException("status is invalid.");
                        }

                        // Send QUIT
                        res = this.WriteAndRead(stm, "QUIT\r\n");

                        // Terminate
                        stm.Close();
                    }
                    cli.Close();
                }
            }
            catch (Exception ex)
            {
                throw new MailServerAuthenticationException("smtp server (POP before SMTP) authentication failed.", ex);
            }

            return true;
        }

        /// <summary>
        /// POP password for clear text
        /// </summary>
        /// <param name="stream">A stream to send the value is set</param>
        /// <param name="request">I send it to server</param>
        /// <returns>Answer from the server</returns>
        private string WriteAndRead(NetworkStream stream, string request)
        {
            // Request
            if (request != "")
            {
                Byte[] data = Encoding.ASCII.GetBytes(request);
                stream.Write(data, 0, data.Length);
            }

            // Wait in steps of 10 milliseconds, up to about three seconds, until data arrives.
            for (int i = 1; i < 300; i++)
            {
                // The loop polls 299 times with 10 ms sleeps, giving up after about 2.99 seconds;
                // if nothing has arrived, the read loop below is skipped and an empty string is
                // returned.
                if (stream.DataAvailable)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10);
            }

            // Get a response
            string ret = "";
            Byte[] recv = new Byte[1024];
            // Keeps reading while bytes are buffered and appends each chunk decoded as ASCII, so a
            // reply split across reads is joined.
            while (stream.DataAvailable)
            {
                int i = stream.Read(recv, 0, recv.Length);
                if (i > 0)
                {
                    // The buffer is cut to the number of bytes read so GetString decodes only the
                    // received part.
                    Array.Resize(ref recv, i);
                    ret += Encoding.ASCII.GetString(recv);
                }
            }

            return ret;
        }


        /// <summary>
        /// POP before SMTPprocessing (SSL/TLS).
        /// </summary>
        /// <param name="serv">POPserver host name</param>
        /// <param name="port">POPserver host port number</param>
        /// <param name="user">user name</param>
        /// <param name="pass">password</param>
        /// <returns>true:Succeeded to make POP(SSL/TLS) connection</returns>
        /// <remarks>
        /// https://msdn.microsoft.com/ja-jp/library/system.net.security.sslaplicationprotocols(v=vs.110).aspx
        /// https://msdn.microsoft.com/ja-jp/library/system.security.cryptography.x509certificates.x509store(v=vs.110).aspx
        /// https://msdn.microsoft.com/ja-jp/library/system.security.cryptography.x509certificates.x509revocationmode(v=vs.110).aspx
        ///
        /// https://msdn.microsoft.com/ja-jp/library/system.security.cryptography.x509certificates.x509chain(v=vs.110).aspx#Summary
        /// </remarks>
        private bool PopOverSslBeforeSmtp(string serv, int port, string user, string pass)
        {
            // TLS variant of the POP3 exchange. The stream is authenticated through TLSHelper
            // before the greeting is read. Most replies only need to start with +, STAT must start
            // with +OK, and unlike the plain variant the QUIT reply is checked as well.
            try
            {
                using (TcpClient cli = new TcpClient())
                {
                    cli.Connect(serv, port);
                    using (SslStream stm = new SslStream(cli.GetStream()))
                    {
                        TLSHelper.AuthenticateAsClient(stm, serv);

                        // Check connection
                        string res = this.StreamWriteAndRead(stm, "");
                        // StartsWith("+") accepts any positive POP3 reply, while a reply starting
                        // with -ERR fails.
                        if (!res.StartsWith("+"))
                        {
                            throw new ApplicationException("connect response is invalid.");
                        }

                        // Send USER
                        res = this.StreamWriteAndRead(stm, "USER " + user + "\r\n");
                        if (!res.StartsWith("+"))
                        {
                            throw new ApplicationException("userid or password is invalid.");
                        }

                        // Send PASS
                        res = this.StreamWriteAndRead(stm, "PASS " + pass + "\r\n");
                        if (!res.StartsWith("+"))
                        {
                            throw new ApplicationException("userid or password is invalid..");
                        }

                        // Send STAT
                        res = this.StreamWriteAndRead(stm, "STAT\r\n");
                        if (res.IndexOf("+OK") != 0)
                        {
                            throw new ApplicationException("status is invalid.");
                        }

                        // Send QUIT
                        res = this.StreamWriteAndRead(stm, "QUIT\r\n");
                        if (!res.StartsWith("+"))
                        {
                            throw new ApplicationException("quit is invalid.");
                        }

                        // Terminate
                        stm.Close();
                    }
                    cli.Close();
                }
            }
            catch (Exception ex)
            {
                throw new MailServerAuthenticationException("smtp server (SSL/TLS) authentication failed.", ex);
            }

            return true;
        }

        /// <summary>
        /// POP password for clear text
        /// </summary>
        /// <param name="stm">A stream to send the value is set</param>
        /// <param name="req">I send it to server</param>
        /// <returns>Answer from the server</returns>
        private string StreamWriteAndRead(SslStream stm, string req)
        {
            // Request
            if (req != "")
            {
                // Each request is flushed so it leaves before the blocking Read below waits for
                // the reply.
                Byte[] data = Encoding.ASCII.GetBytes(req);
                stm.Write(data, 0, data.Length);
                stm.Flush();
            }

            // Get a response
            string ret = "";
            byte[] recv = new byte[0];
            // Buffer of 1,048,576 bytes (1024 × 1024). A single Read fills it, so the reply is
            // whatever that one read returned, trimmed to its length.
            Array.Resize(ref recv, 1048576);

            // Read blocks until the server sends something; zero bytes leave the result empty,
            // which fails the caller's + check.
            int i = stm.Read(recv, 0, recv.Length);
            if (i > 0)
            {
                Array.Resize(ref recv, i);
                ret = Encoding.ASCII.GetString(recv);
            }

            return ret;
        }

        /// <summary>
        /// Send the mail.
        /// </summary>
        /// <param name="to">Address to be sent</param>
        /// <param name="cc">Address to be copy</param>
        /// <param name="bcc">Address to be blind copy</param>
        /// <param name="subject">Title</param>
        /// <param name="fileName">Attachment File name</param>
        /// <param name="body">Text</param>
        /// <param name="isHtml">Whether Html</param>
        /// <returns>Error message on error, empty string on normal terminations.</returns>
        private string SendMail(string to, string cc, string bcc,
            string subject, string fileName, string body, bool isHtml)
        {
            // Null or blank arguments split into empty arrays, so the alert and report callers,
            // which pass null for Cc and Bcc, count only their To addresses.
            string[] addrsTo = SmtpUtility.SplitMailAddresses(to);
            string[] addrsCc = SmtpUtility.SplitMailAddresses(cc);
            string[] addrsBcc = SmtpUtility.SplitMailAddresses(bcc);
            int receiverCount = addrsTo.Length + addrsCc.Length + addrsBcc.Length;
            Attachment at = null;
            FileStream fs = null;
            // Taken before the try so that the Release in finally always pairs with a successful
            // Wait; sends on other threads block here until the current one finishes.
            _smtpThrottle.Wait();
            MailKit.Net.Smtp.SmtpClient smtpClient = null;
            try
            {
                // Every validation failure throws ApplicationException, which the general catch at
                // the end rewraps as MailSendFailedException with the same message.
                if (receiverCount == 0)
                {
                    throw new ApplicationException("No receiver defined.");
                }
                // The account mode is checked first because every later check and the connection
                // path depend on it.
                if (MailAccountSetting != 0 && MailAccountSetting != 1)
                {
                    throw new ApplicationException("MailAccountSetting is not valid.");
                }
                // Direct mode requires flags of 0 or 1, a positive port, and a non-empty sender
                // and host; the POP host checks apply only when authentication is on.
                if (MailAccountSetting == 0)
                {
                    if (SecureSMTP != 0 && SecureSMTP != 1)
                    {
                        throw new ApplicationException("SecureSMTP is not valid.");
                    }

                    if (Authentification != 0 && Authentification != 1)
                    {
                        throw new ApplicationException("Authentification is not valid.");
                    }

                    if (SMTPPortNumber <= 0)
                    {
                        throw new ApplicationException("SMTPPortNumber is not valid.");
                    }

                    if (string.IsNullOrEmpty(SourceMailAddress))
                    {
                        throw new ApplicationException("SourceMailAddress is not valid.");
                    }

                    if (string.IsNullOrEmpty(SMTPHostName))
                    {
                        throw new ApplicationException("SMTPHostName is not valid.");
                    }

                    if (Authentification == 1) //Authentication: ON
                    {
                        if (AuthMethod != 0 && AuthMethod != 1)
                        {
                            throw new ApplicationException("AuthMethod is not valid.");
                        }
                        if (UseSMTPHost != 0 && UseSMTPHost != 1)
                        {
                            throw new ApplicationException("UseSMTPHost is not valid.");
                        }
                        // When authentication is on and UseSMTPHost is 0, a POP host is required
                        // whichever AuthMethod is chosen.
                        if (UseSMTPHost == 0 && string.IsNullOrEmpty(PopHostName))
                        {
                            throw new ApplicationException("PopHostName is not valid.");
                        }
                    }
                }

                // Service mode needs a non-negative Service, a positive port, a non-empty host and
                // sender, and a stored login expiration.
                if (MailAccountSetting == 1)
                {
                    if (Service < 0)
                    {
                        throw new ApplicationException("Service is not valid.");
                    }

                    if (SvcSMTPPortNumber <= 0)
                    {
                        throw new ApplicationException("SvcSMTPPortNumber is not valid.");
                    }

                    if (string.IsNullOrEmpty(SvcSMTPHostName))
                    {
                        throw new ApplicationException("SvcSMTPHostName is not valid.");
                    }

                    if (string.IsNullOrEmpty(SvcSrcMailAddr))
                    {
                        throw new ApplicationException("SourceMailAddress is not valid.");
                    }

                    if (string.IsNullOrEmpty(SvcLogInExpiration))
                    {
                        throw new ApplicationException("SvcLogInExpiration is not valid.");
                    }
                }
                //
                // 送信者、受信者の宛先付きメールメッセージクラスを作成
                //
                smtpClient = new MailKit.Net.Smtp.SmtpClient();
                // The message and multipart are disposed at the end of this block, after Send has
                // run.
                using (MimeMessage eMail = new MimeMessage())
                {
                    //
                    // メールの構築
                    //
                    using (Multipart mult = new Multipart("mixed"))
                    {
                        // 受信者設定
                        Array.ForEach(addrsTo, receiver => eMail.To.Add(MimeKit.MailboxAddress.Parse(receiver)));
                        Array.ForEach(addrsCc, receiver => eMail.Cc.Add(MimeKit.MailboxAddress.Parse(receiver)));
                        Array.ForEach(addrsBcc, receiver => eMail.Bcc.Add(MimeKit.MailboxAddress.Parse(receiver)));
                        // 送信者設定
                        if (MailAccountSetting == 0)
                        {
                            // The sender comes from SourceMailAddress in direct mode and from
                            // SvcSrcMailAddr in service mode.
                            eMail.From.Add(MimeKit.MailboxAddress.Parse(SourceMailAddress));
                        }
                        else
                        {
                            eMail.From.Add(MimeKit.MailboxAddress.Parse(SvcSrcMailAddr));
                        }
                        eMail.Subject = subject;

                        // Body and attachment are each optional; a message with neither still goes
                        // out with an empty mixed multipart.
                        if (Argument.IsNotNullOrEmpty(body))
                        {
                            // isHtml picks text/html, otherwise text/plain, for the single body
                            // part.
                            if (isHtml)
                            {
                                mult.Add(new TextPart("html") { Text = body });
                            }
                            else
                            {
                                mult.Add(new TextPart("plain") { Text = body });
                            }
                        }

                        // A file path adds the attachment after any body part, so the body stays
                        // first in the multipart.
                        if (Argument.IsNotNullOrEmpty(fileName))
                        {

                            //
                            //ファイル名の取得
                            //
                            string attachFileName = Path.GetFileName(fileName);

                            //添付ファイル
                            //http://www.atmarkit.co.jp/fdotnet/chushin/start_mimekit_01.html
                            string mediaSubType = "octet-stream";


                            // Attached as application/octet-stream with base64 transfer encoding
                            // and named by the file name without its directory. File.OpenRead
                            // throws if the path cannot be opened, which ends the send as
                            // MailSendFailedException.
                            MimePart attachment = new MimePart("application", mediaSubType)
                            {
                                Content = new MimeContent(File.OpenRead(fileName), ContentEncoding.Default),
                                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                                ContentTransferEncoding = ContentEncoding.Base64,
                                FileName = attachFileName

                            };

                            mult.Add(attachment);
                        }

                        eMail.Body = mult;

                        //
                        // Connection process.
                        //
                        smtpClient.Timeout = TIMEOUT_SMTP; //connection timeout time.

                        //Connect with or without encryption.
                        if (MailAccountSetting == 0)
                        {
                            // SecureSMTP 0 connects in clear text; otherwise SecSMTPMethod 0
                            // upgrades with STARTTLS and any other value opens TLS immediately.
                            if (SecureSMTP == 0)
                            {
                                //
                                // Connections that specific does not use cypher.
                                //
                                smtpClient.Connect(SMTPHostName, SMTPPortNumber, MailKit.Security.SecureSocketOptions.None);
                            }
                            else
                            {
                                /**
                                 * 暗号化通信
                                 *
                                 *
                                 * */
                                //
                                // Dragging the cipher communication (SSL lead STARTTLS or) you need to specify the target of the connection and port number.
                                // Step to pull in the target for STARTTLS encrypted communications. In addition, the services STARTTLS may not be able to use, etc, it depends on the server.
                                // Step does not hear that there are problems to pull in encrypted communications from the feature port (eg STARTTLS port25 port SSL port465 port 587 or)? What do you experience, you should be able to avoid such a problem using a SSL connection.
                                //
                                smtpClient.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                                {
                                    // A certificate with no policy errors is accepted outright.
                                    if (sslPolicyErrors == SslPolicyErrors.None)
                                    {
                                        return true;
                                    }
                                    // Only a pure chain error qualifies; because the comparison is
                                    // exact, a name mismatch combined with a chain error is
                                    // rejected.
                                    if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
                                    {
                                        var allowedFlags = X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.OfflineRevocation;
                                        // Each chain status may carry only the revocation-unknown
                                        // or offline-revocation flags. For example, a status of
                                        // RevocationStatusUnknown masks to zero and passes, while
                                        // UntrustedRoot leaves a bit set and rejects the
                                        // certificate.
                                        if (chain.ChainStatus.All(s => (s.Status & ~allowedFlags) == 0))
                                        {
                                            // The last chain element is the root, and it is
                                            // accepted only if the current user's trusted root
                                            // store already contains it.
                                            var rootCert = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
                                            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
                                            {
                                                store.Open(OpenFlags.ReadOnly);
                                                var isTrust = store.Certificates.Contains(rootCert);
                                                return isTrust;
                                            }
                                        }
                                    }
                                    return false;
                                };
                                if (SecSMTPMethod == 0)
                                {
                                    smtpClient.Connect(SMTPHostName, SMTPPortNumber, MailKit.Security.SecureSocketOptions.StartTls);
                                }
                                else
                                {
                                    smtpClient.Connect(SMTPHostName, SMTPPortNumber, MailKit.Security.SecureSocketOptions.SslOnConnect);
                                }
                            }
                            //Send the mail by authenticating the user if the authentication is on.
                            if (Authentification == 1)
                            {
                                // SMTP AUTH needs both LoginID and Password to be non-empty;
                                // otherwise the send stops with an ApplicationException.
                                if (AuthMethod == 0)
                                {
                                    if (LoginID != "" && Password != "")
                                    {
                                        smtpClient.Authenticate(LoginID, Password);
                                    }
                                    else
                                    {
                                        throw new ApplicationException("LoginID or Password is not valid");
                                    }
                                }
                                else if (AuthMethod == 1)
                                {
                                    // POP-before-SMTP logs in to POP3 after the SMTP connection is
                                    // open and before sending. The POP host is SMTPHostName when
                                    // UseSMTPHost is 1, otherwise PopHostName.
                                    using (Pop3Client pop3Client = new Pop3Client()) //(4)
                                    {
                                        // Uses port 110 without encryption when SecureSMTP is 0;
                                        // otherwise port 995 with TLS from the start, reusing the
                                        // SMTP certificate rule.
                                        if (SecureSMTP == 0)
                                        {
                                            pop3Client.Connect((UseSMTPHost == 1) ? SMTPHostName : PopHostName, POP3_PORT, MailKit.Security.SecureSocketOptions.None);
                                            pop3Client.Authenticate(LoginID, Password);
                                            pop3Client.Disconnect(true);
                                        }
                                        else
                                        {
                                            pop3Client.ServerCertificateValidationCallback = smtpClient.ServerCertificateValidationCallback;
                                            pop3Client.Connect((UseSMTPHost == 1) ? SMTPHostName : PopHostName, POP3S_PORT, MailKit.Security.SecureSocketOptions.SslOnConnect);
                                            pop3Client.Authenticate(LoginID, Password);
                                            pop3Client.Disconnect(true);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A fresh copy of the settings is read so the token status and
                            // expiration can be updated and saved back below.
                            OptionSettings mailSettings = DBAccessProcedure.GetAppSetting();
                            // Repeats the earlier non-empty check so that the parse runs only on
                            // non-empty text.
                            if (!string.IsNullOrEmpty(SvcLogInExpiration))
                            {
                                try
                                {
                                    // The stored text is read as UTC. A past expiration and text
                                    // that does not match the pattern end in the same
                                    // ApplicationException, since the catch replaces whatever was
                                    // thrown inside.
                                    DateTime dt = DateTime.ParseExact(SvcLogInExpiration, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AssumeUniversal).ToUniversalTime();
                                    // Example: a stored value one hour in the past is earlier than
                                    // UtcNow, so the send stops before connecting.
                                    if (dt < DateTime.UtcNow)
                                    {
                                        throw new ApplicationException("SvcLogInExpiration is not valid.");
                                    }
                                }
                                catch
                                {
                                    throw new ApplicationException("SvcLogInExpiration is not valid.");
                                }
                            }

                            // Auto leaves MailKit to choose between TLS on connect and STARTTLS
                            // for the port and server.
                            smtpClient.Connect(SvcSMTPHostName, SvcSMTPPortNumber, MailKit.Security.SecureSocketOptions.Auto);
                            string sAccessToken = "";
                            MailServiceAuthorization authorization = new MailServiceAuthorization(Service);
                            // An empty string from the silent login skips OAuth2 authentication
                            // and marks the stored token status INVALIED.
                            sAccessToken = authorization.SilentLogInService(SvcSrcMailAddr);

                            if (!string.IsNullOrEmpty(sAccessToken))
                            {
                                // The address is lower-cased before being used as the OAuth2 user
                                // name.
                                var oauth2 = new MailKit.Security.SaslMechanismOAuth2(SvcSrcMailAddr.ToLower(), sAccessToken);
                                smtpClient.Authenticate(oauth2);
                                try
                                {
                                    // If either text fails to parse, the empty catch leaves the
                                    // stored expiration as it was; otherwise the stored value is
                                    // replaced only when the new one is later.
                                    DateTime dt1 = DateTime.ParseExact(SvcLogInExpiration, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AssumeUniversal).ToUniversalTime();
                                    DateTime dt2 = DateTime.ParseExact(authorization.GetLogInExpiration(), "yyyyMMddTHHmmss", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AssumeUniversal).ToUniversalTime();
                                    if (dt1 < dt2)
                                    {
                                        mailSettings.SMTPSetting.SvcLogInExpiration = authorization.GetLogInExpiration();
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                mailSettings.SMTPSetting.TokenStatus = (int)TokenStatusType.INVALIED;
                            }
                            // The settings are written back whether or not a token was obtained,
                            // before the message is sent.
                            DBAccessProcedure.DeleteInsertAppSetting(mailSettings);
                        }
                        //
                        // 送信
                        //
                        smtpClient.Send(eMail);
                        logger.DebugFormat("{0} Send e-Mail.", this.GetType().Name);
                    }
                }
            }
            catch (SmtpFailedRecipientsException ex)
            {
                // Every recipient failed when the failure count equals the total. For example, 3
                // receivers with 1 failure give MailSendSomeFailedException, and 3 with 3 give
                // MailSendFailedException. An exception thrown here is not caught by the catch
                // below.
                if (receiverCount == ex.InnerExceptions.Length)
                {
                    throw new MailSendFailedException(ex.Message, ex);
                }
                else
                {
                    throw new MailSendSomeFailedException(ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                // Wraps any other failure, including the validation errors above, and keeps the
                // original message and exception.
                throw new MailSendFailedException(ex.Message, ex);
            }
            finally
            {
                // Resource release
                if (Argument.IsNotNull(at))
                {
                    at.Dispose();
                    at = null;
                }
                if (Argument.IsNotNull(fs))
                {
                    fs.Dispose();
                    fs = null;
                }
                // The client is null if validation failed before it was created; otherwise it is
                // disconnected when connected and then disposed.
                if (smtpClient != null)
                {
                    if (smtpClient.IsConnected)
                    {
                        // Passing true sends QUIT to the server before the connection closes.
                        smtpClient.Disconnect(true);
                    }
                    smtpClient.Dispose();
                }

                // Released in finally so a failed send never leaves the semaphore held.
                _smtpThrottle.Release();
            }
            return string.Empty;
        }


        /// <summary>
        /// Encode the string in the mail header.
        /// </summary>
        private string EncodeHeader(string str, Encoding enc)
        {
            //BASE64 method
            string ret = System.Convert.ToBase64String(enc.GetBytes(str));

            //Written in the format of Base64
            ret = $"=?{enc.BodyName}?B?{ret}?=";
            // Produces a base64 encoded word: with UTF-8, 'Hi' gives the bytes 48 69, which encode
            // to SGk=, so the result is '=?utf-8?B?SGk=?='.
            return ret;
        }
        #endregion
    }
}
