/*
 * Contract for silent token acquisition by user name and for reporting the login expiration.
 */
namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    internal abstract class OAuth2AuthorizationBase
    {
        public abstract string GetLogInExpiration();
        public abstract string SilentLogIn(string UseName);
    }
}
