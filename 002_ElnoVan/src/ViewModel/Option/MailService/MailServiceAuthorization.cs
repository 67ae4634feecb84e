/*
 * Picks an OAuth2 authorization object from a numeric service code and forwards log-in, silent
 * log-in, expiration lookup and token removal to it. Only codes 0 and 1 set serviceAuth, so the
 * forwarding methods need one of those codes.
 */
using System;
using System.Threading.Tasks;

namespace ElnoVan.ViewModel.Option.MailService
{
	class MailServiceAuthorization
	{
		private OAuth2AuthorizationBase serviceAuth;
		private int service = -1;

		public MailServiceAuthorization(int service)
		{
			this.service = service;

			if (service == 0 || service == 1)
				serviceAuth = MicrosoftAuthorization.GetInstance();
		}

		public async Task<string> LogInService()
		{
			return await serviceAuth.LogIn();
		}

		public string SilentLogInService(string UseName)
		{
			return serviceAuth.SilentLogIn(UseName);
		}

		public string GetLogInExpiration()
		{
			return serviceAuth.GetLogInExpiration();
		}

		public void RemoveUnnecessaryToken(string UserName)
        {
			serviceAuth.RemoveUnnecessaryToken(UserName);
        }
	}
}
