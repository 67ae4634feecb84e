using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;

namespace EDAFirmwareUpdate
{
    internal class ConfirmCertificatePolicy
    {
        public ConfirmCertificatePolicy()
        {
            // The callback is static, so it covers every ServicePointManager connection in the
            // process, and each new instance subscribes once more.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertValidation;
        }

        /// <summary>
        /// Executes a "pass through" operation for certificate
        /// validation to Firmware Update Engine at the Web Services client side.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private bool RemoteCertValidation(object sender, X509Certificate cert,
            X509Chain chain, SslPolicyErrors error)
        {
            return true;
        }

    }
}
