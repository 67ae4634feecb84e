using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Get device data input data class entity.
    /// </summary>
    public class GetDeviceDataInputData : MivolixHelloApiData
    {
        /// <summary>
        /// The password is kept in a private field with a get method, not as a public property like
        /// sequential_number.
        /// </summary>
        private string adminPassword;

        /// <summary>
        /// GetDeviceDataInputData constructor.
        /// </summary>
        public GetDeviceDataInputData()
        {
            // Only sequential_number is marked optional; section and department_field are left out
            // of the optional list.
            OptionalParameters.Add("sequential_number");
        }

        /// <summary>
        /// type of section required.
        /// </summary>
        public IEnumerable<string> section { get; set; }

        /// <summary>
        /// Sequential number.
        /// </summary>
        public long? sequential_number { get; set; }

        /// <summary>
        /// Department field
        /// </summary>
        public bool? department_field { get; set; }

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
