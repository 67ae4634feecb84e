/*
 * Picks an OAuth2 authorizer from a numeric service type and forwards sign-in and expiry queries
 * to it.
 */
namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    class MailServiceAuthorization
    {
        OAuth2AuthorizationBase serviceAuth;
        int service = -1;
        public MailServiceAuthorization(int service)
        {
            this.service = service;
            // Only the two service types tested here get an authorizer; for any other value,
            // serviceAuth stays null.
            if (service == (int)DbAccess.DBDefinitionConst.SmtpAuthServiceType.Microsoft365 ||
                service == (int)DbAccess.DBDefinitionConst.SmtpAuthServiceType.Microsoft365wGov)
            {
                serviceAuth = MicrosoftAuthorization.GetInstance();
            }
        }
        public string SilentLogInService(string UseName)
        {
            return serviceAuth.SilentLogIn(UseName);
        }

        public string GetLogInExpiration()
        {
            return serviceAuth.GetLogInExpiration();
        }
    }
}
