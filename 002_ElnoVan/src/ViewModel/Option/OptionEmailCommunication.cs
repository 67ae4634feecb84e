/*
 * Sends a plain-text mail over SMTP and probes whether an SMTP host accepts a connection, both
 * through MailKit. SendMailWithSmtp picks one connection path: OAuth2 with a token from
 * MailServiceAuthorization when service is non-negative, otherwise a TLS mode chosen by secure
 * followed by optional login. Its result is 0 on success, the server's SMTP status code when a
 * command is rejected, 530 when no token is obtained, and -1 for any other failure. TestSMTPHost
 * only connects and reports whether that worked. Both methods accept a server certificate that
 * does not validate only when the chain's single problem is unknown or offline revocation and its
 * root sits in the current user's Root store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using MimeKit;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using ElnoVan.Common;
using System.Security.Cryptography;
using ElnoVan.ViewModel.Option.MailService;

namespace ElnoVan.ViewModel.Option
{
	/// <summary>
	/// メール送信
	/// </summary>
	class OptionEmailCommunication
	{
		#region メール送信
		/// <summary>
		/// Send mail
		/// </summary>
		/// <param name="serv">host name</param>
		/// <param name="port">port number</param>
		/// <param name="user">login ID</param>
		/// <param name="pass">password</param>
		/// <param name="fadr">sender address</param>
		/// <param name="toAddrList">destination list</param>
		/// <param name="subj">test email subject</param>
		/// <param name="body">test email body</param>
		/// <param name="timeout">time out</param>
		/// <returns>error code</returns>
		public int SendMailWithSmtp(string serv, int port,
									string user, string pass,
									string fadr, List<string> toAddrList,
									string subj, string body,
									int timeout, int secure, int service)
		{
			// Created before the try so the finally block can dispose the message and disconnect
			// the client on every exit path, including the early 530 return.
			MimeMessage mimeMessage = new MimeMessage();
			int ret = 0;
			SmtpClient client = new SmtpClient();

			try
			{
				//Mail Data settings
				mimeMessage.Subject = subj;
				mimeMessage.Body = new TextPart("plain")
				{
					Text = body,
				};
				// The sender address is used as both the display name and the mailbox.
				mimeMessage.From.Add(new MailboxAddress(fadr, fadr));
				for (int i = 0; i < toAddrList.Count; i++)
				{
					// Blank entries are skipped; any other malformed address makes Parse throw,
					// which lands in the general catch and gives -1.
					if (toAddrList[i] != "")
					{
						mimeMessage.To.Add(MailboxAddress.Parse(toAddrList[i]));
					}
				}
				//Connection settings
				client.Timeout = timeout;		// time-out Msec

				// A non-negative service selects the OAuth2 path, and secure is ignored there;
				// MailKit chooses the TLS mode itself with Auto.
				if (service >= 0)
				{
					client.Connect(serv, port, SecureSocketOptions.Auto);
					string token = "";
					MailServiceAuthorization authorization = new MailServiceAuthorization(service);
					token = authorization.SilentLogInService(fadr);
					// An empty or null token means silent login failed, so 530 is returned without
					// sending; 530 is the value the caller treats as an authentication error.
					if (!string.IsNullOrEmpty(token))
					{
						// The OAuth2 user name is the sender address in lower case.
						SaslMechanismOAuth2 authOAuth2 = new SaslMechanismOAuth2(fadr.ToLower(), token);
						client.Authenticate(authOAuth2);
					}
					else
					{
						return 530; //なんかエラーコードを返さないと判別できない
					}
				}
				else
				{
					// secure selects TLS: 0 connects plain then upgrades with STARTTLS, any
					// positive value uses TLS from the first byte, and a negative value skips TLS.
					if (secure >= 0)
					{
						// The callback must be set before Connect, because certificate validation
						// runs during the TLS handshake.
						client.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
						{
							if (sslPolicyErrors == SslPolicyErrors.None)
							{
								return true;
							}

							if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
							{
								const X509ChainStatusFlags allowedFlags = X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.OfflineRevocation;
								// For example, a chain whose statuses are only
								// RevocationStatusUnknown passes this test, while one that also
								// has UntrustedRoot fails it.
								if (chain.ChainStatus.All(status => (status.Status & ~allowedFlags) == 0))
								{
									// The last chain element is the root, so the certificate is
									// accepted only when that root is installed for the current
									// user.
									var ca = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
									using (X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
									{
										store.Open(OpenFlags.ReadOnly);
										return store.Certificates.Contains(ca);
									}
								}
							}
							return false;
						};

						if (secure == 0)
						{
							client.Connect(serv, port, MailKit.Security.SecureSocketOptions.StartTls);
						}
						else
						{
							client.Connect(serv, port, MailKit.Security.SecureSocketOptions.SslOnConnect);
						}
					}
					else
					{
						client.Connect(serv, port, MailKit.Security.SecureSocketOptions.None);
					}

					// An empty user skips authentication and sends without logging in.
					if (user != "")
					{
						//Authentication (ID and PASS are sent in Base64.)
						client.Authenticate(user, pass);
					}
				}

				//Sending of mail
				client.Send(mimeMessage);
			}
			catch (SmtpCommandException ex) // Undefined to this code, MAILKit
			{
				// The MailKit status enum holds SMTP reply numbers, so for example a rejected
				// login gives 535.
				ret = (int)ex.StatusCode;
			}
			catch (Exception)
			{
				ret = -1;
			}
			finally
			{
				//Disposal of obtained resources
				if (mimeMessage != null)
				{
					mimeMessage.Dispose();
				}
				if (client != null)
				{
					//Disconnection from server
					client.Disconnect(true);
				}
			}

			return ret;
		}
		#endregion


		/// <summary>
		/// SMTPサーバ接続テスト
		/// </summary>
		/// <param name="host">host name</param>
		/// <param name="portNumber">port number</param>
		/// <param name="secure">TLS mode</param>
		/// <returns>test result</returns>
		public static bool TestSMTPHost(string host, int portNumber, int secure)
		{
			SmtpClient client = new SmtpClient();
			// Fixed 5-second limit for the connection probe.
			client.Timeout = 5000; // Msec

			try
			{
				//TLSモードに応じた接続
				if (secure >= 0)
				{
					client.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
					{
						if (sslPolicyErrors == SslPolicyErrors.None)
						{
							return true;
						}

						if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
						{
							const X509ChainStatusFlags allowedFlags = X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.OfflineRevocation;
							if (chain.ChainStatus.All(status => (status.Status & ~allowedFlags) == 0))
							{
								var ca = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
								using (X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
								{
									store.Open(OpenFlags.ReadOnly);
									return store.Certificates.Contains(ca);
								}
							}
						}
						return false;
					};

					if (secure == 0)
					{
						client.Connect(host, portNumber, MailKit.Security.SecureSocketOptions.StartTls);
					}
					else
					{
						client.Connect(host, portNumber, MailKit.Security.SecureSocketOptions.SslOnConnect);
					}
				}
				else
				{
					//TLS無しで接続
					client.Connect(host, portNumber, MailKit.Security.SecureSocketOptions.None);
				}
			}
			catch (Exception)
			{
				return false;
			}

			// True means only that the connection and any TLS handshake succeeded; no login and no
			// mail are attempted.
			return true;
		}
	}
}
