/*
 * Signs a user in through MSAL for the Outlook SMTP.Send scope, as the single lazily created
 * OAuth2AuthorizationBase for Microsoft accounts. The token cache is read from and written to a
 * file in the database directory, protected with DPAPI at machine scope. LogIn signs in
 * interactively and returns the user name. SilentLogIn later returns an access token for that
 * named account, and RemoveUnnecessaryToken drops every other cached account. A 90-day expiration,
 * tracked in memory, is reported by GetLogInExpiration.
 */
using Mivolix.EDAdmin.ComLib.Dto.Base;
using Microsoft.Identity.Client;
using System;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows;

namespace ElnoVan.ViewModel.Option.MailService
{
    /// <summary>
    ///  Microsoft Authentication Class
    /// </summary>
    class MicrosoftAuthorization : OAuth2AuthorizationBase
    {
        private IPublicClientApplication m_clientApp;
        private AuthenticationResult m_authResult;
        private static MicrosoftAuthorization m_instance = null;

        private string m_tokenCacheFile = System.IO.Path.Combine(Common.EDAConstants.DatabaseDirectory, "token_cache.dat");
        private string[] m_scopes = { "https://outlook.office.com/SMTP.Send" };
        private string m_clientId = "YOUR_CLIENT_ID";
        /// <summary>
        /// MinValue means no login has set an expiration, and GetLogInExpiration then returns an
        /// empty string.
        /// </summary>
        private DateTime m_logInExpiration = DateTime.MinValue;

        #region Properties

        private MicrosoftAuthorization()
        {
            InitializePublicClientApp();
        }

        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns></returns>
        public static MicrosoftAuthorization GetInstance()
        {

            if (m_instance == null)
            {
                m_instance = new MicrosoftAuthorization();
            }

            return m_instance;
        }

        #endregion

        #region Methods

        private void InitializePublicClientApp()
        {
            // The common authority on the public cloud accepts both work and personal accounts;
            // the localhost redirect is what system-browser sign-in returns to.
            m_clientApp = PublicClientApplicationBuilder
                .Create(m_clientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, "common")
                .WithRedirectUri("http://localhost")
                .Build();

            // Cache
            m_clientApp.UserTokenCache.SetAfterAccess(args =>
            {
                // Writes only when MSAL reports the cache changed, overwriting the file; if
                // protection fails, Encrypt returns an empty array and an empty file is written.
                if (args.HasStateChanged)
                {
                    byte[] plainData = args.TokenCache.SerializeMsalV3();
                    byte[] proctectData = Encrypt(plainData);

                    System.IO.File.WriteAllBytes(m_tokenCacheFile, proctectData);
                }
            });

            m_clientApp.UserTokenCache.SetBeforeAccess(args =>
            {
                // Reloads the file before every cache access; with no file the cache is left as
                // MSAL holds it.
                if (System.IO.File.Exists(m_tokenCacheFile))
                {
                    byte[] proctectData = System.IO.File.ReadAllBytes(m_tokenCacheFile);
                    byte[] plainData = Decrypt(proctectData);
                    args.TokenCache.DeserializeMsalV3(plainData);
                }
            });
        }

        /// <summary>
        /// Encrypt the cache file
        /// </summary>
        /// <returns></returns>
        public byte[] Encrypt(byte[] plainData)
        {
            try
            {
                // LocalMachine scope ties the protection to this machine rather than to the
                // current user; any exception yields an empty array.
                return System.Security.Cryptography.ProtectedData.Protect(plainData, null, System.Security.Cryptography.DataProtectionScope.LocalMachine);
            }
            catch
            { }

            return new byte[0];
        }

        /// <summary>
        /// Decrypt the cache file
        /// </summary>
        /// <returns></returns>
        public byte[] Decrypt(byte[] encrypted)
        {
            try
            {
                return System.Security.Cryptography.ProtectedData.Unprotect(encrypted, null, System.Security.Cryptography.DataProtectionScope.LocalMachine);
            }
            catch
            { }

            return new byte[0];
        }

        /// <summary>
        /// Log in to Exchange of authentication type "OAuth2"
        /// </summary>
        /// <returns>UserName</returns>
        public async override Task<string> LogIn()
        {
            // Rebuilding the client app re-registers the cache callbacks, so the next access
            // reloads the file.
            InitializePublicClientApp();

            string result = "";

            try
            {
                // WithUseEmbeddedWebView(false) uses the system browser; the expiration is then a
                // fixed 90 days from now, not taken from the token.
                m_authResult = await m_clientApp.AcquireTokenInteractive(m_scopes)
                    .WithUseEmbeddedWebView(false)
                    .ExecuteAsync();

                m_logInExpiration = DateTime.UtcNow.AddDays(90);

                result = m_authResult.Account.Username;
            }
            catch (HttpRequestException)
            {
                // A network failure shows a warning; every failure returns an empty string.
                MessageBox.Show(Properties.Resources.Index2917, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Logging information as the selected user
        /// </summary>
        /// <returns>Access Token</returns>
        public override string SilentLogIn(string UserName)
        {
            InitializePublicClientApp();

            string accessToken = "";

            try
            {
                // Blocks on the async MSAL calls, so the calling thread waits for them.
                var accounts = m_clientApp.GetAccountsAsync().GetAwaiter().GetResult();
                foreach (var acc in accounts)
                {
                    if (string.Equals(UserName, acc.Username, StringComparison.OrdinalIgnoreCase))
                    {
                        var result = m_clientApp.AcquireTokenSilent(m_scopes, acc).ExecuteAsync().GetAwaiter().GetResult();
                        // A token from the identity provider means a refresh happened: the
                        // returned account is checked again, a mismatch stops the loop before any
                        // token is taken, and a match restarts the 90-day expiration.
                        if (result.AuthenticationResultMetadata.TokenSource == TokenSource.IdentityProvider)
                        {
                            if (!string.Equals(UserName, result.Account.Username, StringComparison.OrdinalIgnoreCase))
                            {
                                break;
                            }


                            // Get token again, the limited epierd is extended
                            m_logInExpiration = DateTime.UtcNow.AddDays(90);
                        }

                        accessToken = result.AccessToken;
                    }
                }
            }
            catch (Exception)
            {
                accessToken = "";
            }

            return accessToken;
        }

        /// <summary>
        /// Return the valid period(ex "2021-03-01T12:00:00Z")
        /// </summary>
        /// <returns></returns>
        public override string GetLogInExpiration()
        {
            if (m_logInExpiration != DateTime.MinValue)
            {
                return ServiceConvert.ConvertDateTimeToUtcStr(m_logInExpiration);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Remove from Cache of the Msal
        /// </summary>
        public override void RemoveUnnecessaryToken(string UserName)
        {
            // Keeps only the account matching UserName, compared case-insensitively; it uses the
            // current client app without rebuilding it, and all failures are ignored.
            try
            {
                var accounts = m_clientApp.GetAccountsAsync().GetAwaiter().GetResult();
                foreach (var acc in accounts)
                {
                    if (!string.Equals(UserName, acc.Username, StringComparison.OrdinalIgnoreCase))
                    {
                        m_clientApp.RemoveAsync(acc).GetAwaiter().GetResult();
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion
    }

    [DataContract]
    class User
    {
        /// <summary>
        /// Maps the userPrincipalName data member to this property for data contract serialization.
        /// </summary>
        [DataMember(Name = "userPrincipalName")]
        public string UserPrincipalName { get; set; }
    }
}
