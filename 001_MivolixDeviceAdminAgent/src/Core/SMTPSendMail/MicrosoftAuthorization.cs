/*
 * Gets an access token for sending mail over SMTP without user interaction, through a public
 * client application whose token cache lives in a file beside the database and is encrypted with
 * machine-scoped data protection. GetInstance hands out one shared instance. Each SilentLogIn
 * rebuilds the client, so the before-access hook reloads the cache file and the after-access hook
 * writes it back only when its contents changed. A token newly issued by the identity provider
 * moves the reported login expiration ninety days ahead, and GetLogInExpiration returns that
 * expiration as text.
 */
using Mivolix.DeviceAdmin.Agent.Utils;
using Microsoft.Identity.Client;
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    internal class MicrosoftAuthorization : OAuth2AuthorizationBase
    {
        private string m_tokenCacheFile = Path.Combine(DbAccess.DBAccessCore.GetDatabaseDirectory(), "token_cache.dat");
        private IPublicClientApplication m_clientApp;
        private AuthenticationResult m_authResult;
        private string[] m_scopes = new string[] { "https://outlook.office.com/SMTP.Send" };
        private string m_clientId = "00000000-0000-0000-0000-000000000000";
        private static MicrosoftAuthorization m_instance;
        /// <summary>
        /// Stays MinValue until the identity provider issues a token, and while it is MinValue
        /// GetLogInExpiration returns an empty string.
        /// </summary>
        private DateTime m_logInExpiration = DateTime.MinValue;

        private MicrosoftAuthorization()
        {
            InitializePublicClientApp();
        }

        public static MicrosoftAuthorization GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MicrosoftAuthorization();
            }

            return m_instance;
        }

        private void InitializePublicClientApp()
        {
            m_clientApp = PublicClientApplicationBuilder.Create(m_clientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, "common")
                .WithRedirectUri("http://localhost")
                .Build();

            // Saves the cache only when MSAL reports a change, so reads served purely from the
            // cache leave the file untouched.
            m_clientApp.UserTokenCache.SetAfterAccess(args =>
            {
                if (args.HasStateChanged)
                {
                    var serializedData = args.TokenCache.SerializeMsalV3();
                    var encrypted = Encrypt(serializedData);
                    File.WriteAllBytes(m_tokenCacheFile, encrypted);
                }
            });

            // Loads the saved cache into the new client without clearing entries it already holds;
            // if there is no file, the cache starts empty.
            m_clientApp.UserTokenCache.SetBeforeAccess(args =>
            {
                if (File.Exists(m_tokenCacheFile))
                {
                    var encrypted = File.ReadAllBytes(m_tokenCacheFile);
                    var serializedData = Decrypt(encrypted);
                    args.TokenCache.DeserializeMsalV3(serializedData, shouldClearExistingCache: false);
                }
            });
        }

        /// <summary>
        /// Encryption is bound to the local machine rather than to a user, and any failure returns
        /// an empty array instead of throwing.
        /// </summary>
        public byte[] Encrypt(byte[] plainData)
        {
            try
            {
                return ProtectedData.Protect(
                    plainData,
                    optionalEntropy: null,
                    scope: DataProtectionScope.LocalMachine);
            }
            catch
            {
                return new byte[0];
            }
        }

        public byte[] Decrypt(byte[] encrypted)
        {
            try
            {
                return ProtectedData.Unprotect(
                    encrypted,
                    optionalEntropy: null,
                    DataProtectionScope.LocalMachine);
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Blocks on the async calls, looks for a cached account whose name matches UserName
        /// ignoring case, and acquires a token for it silently; no match or any exception gives an
        /// empty string.
        /// </summary>
        public override string SilentLogIn(string UserName)
        {
            InitializePublicClientApp();
            string sResult = "";
            try
            {
                var accounts = m_clientApp.GetAccountsAsync().GetAwaiter();

                foreach (var account in accounts.GetResult())
                {
                    if (string.Equals(UserName, account.Username, StringComparison.OrdinalIgnoreCase))
                    {
                        m_authResult = m_clientApp.AcquireTokenSilent(m_scopes, account).ExecuteAsync().GetAwaiter().GetResult();
                        // Only a token fetched from the provider, not one served from cache, is
                        // checked against the requested name and moves the expiration ninety days
                        // past the current UTC time.
                        if (m_authResult.AuthenticationResultMetadata.TokenSource == TokenSource.IdentityProvider)
                        {
                            if (!string.Equals(UserName, m_authResult.Account.Username, StringComparison.OrdinalIgnoreCase))
                            {
                                return sResult;
                            }
                            m_logInExpiration = DateTime.UtcNow.AddDays(90);
                        }
                        sResult = m_authResult.AccessToken;
                    }
                }
            }
            catch (Exception)
            {
                sResult = "";
            }
            return sResult;
        }

        public override string GetLogInExpiration()
        {
            if (m_logInExpiration != DateTime.MinValue)
            {
                // Writes year, month, day, a literal T, then hours, minutes and seconds, the same
                // pattern SmtpClient parses back as UTC.
                return m_logInExpiration.ToString("yyyyMMddTHHmmss", CultureInfo.InvariantCulture.DateTimeFormat);
            }
            else
            {
                return "";
            }
        }
    }
}
