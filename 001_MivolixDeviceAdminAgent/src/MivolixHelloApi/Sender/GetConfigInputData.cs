namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Get Config input data class entity.
    /// </summary>
    public class GetConfigInputData : MivolixHelloApiData
    {
        /// <summary>
        /// The admin password is kept in a private field with get and set methods, not as a public
        /// property like the request fields.
        /// </summary>
        private string adminPassword;

        /// <summary>
        /// GetConfigInputData constructor.
        /// </summary>
        public GetConfigInputData()
        {
        }

        /// <summary>
        /// Set the admin password.
        /// </summary>
        /// <param name="password">admin password</param>
        public void SetAdminPassword(string password)
        {
            adminPassword = password;
        }

        /// <summary>
        /// Get the admin password.
        /// </summary>
        /// <returns>admin password</returns>
        public string GetAdminPassword()
        {
            return adminPassword;
        }
    }
}
