/*
 * Contract each mail-service OAuth2 provider implements: asynchronous log-in, silent log-in by
 * user name, expiration lookup and token removal.
 */
using System.Threading.Tasks;

namespace ElnoVan.ViewModel.Option.MailService
{
	abstract class OAuth2AuthorizationBase
	{
		public abstract string GetLogInExpiration();
		public abstract Task<string> LogIn();
		public abstract string SilentLogIn(string UserName);
		public abstract void RemoveUnnecessaryToken(string UserName);
	}
}
