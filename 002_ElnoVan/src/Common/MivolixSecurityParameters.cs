/*
 * Carries a password and the UseServiceSup flag, both fixed at construction because the setters
 * are private.
 */
namespace ElnoVan.Common
{
    public class MivolixSecurityParameters
    {
        public MivolixSecurityParameters(string password, bool useServiceSup)
        {
            Password = password;
            UseServiceSup = useServiceSup;
        }

        /// <summary>
        /// Stored as given, with no check for null or empty.
        /// </summary>
        public string Password { get; private set; }

        public bool UseServiceSup { get; private set; }
    }
}
