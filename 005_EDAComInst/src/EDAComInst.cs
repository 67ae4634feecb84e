/*
 * Exposes, through COM, setup helpers that check whether a TCP port is free, install a PFX
 * certificate into the local machine's personal store and bind it to an ip:port with netsh, undo
 * that binding and certificate, and rewrite the app.config files of three executables. The two
 * certificate pairs share InstallCertCommon and UnInstallCertCommon and differ only in the fixed
 * thumbprint each passes. Most public methods turn any exception into -1 or false instead of
 * throwing, so callers must check the return value. Nothing is kept in fields between calls; each
 * method opens its own store, process or configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

namespace EDAComInst
{
    /// <summary>
    /// COM contract for the installer helpers; because the class uses ClassInterfaceType.None, COM
    /// clients reach its members only through this interface, so a method added to the class must
    /// also be declared here to be callable.
    /// </summary>
    [Guid("51A5882F-C5C4-43BC-BA92-C81F6572701A")]
    [ComVisible(true)]
    public interface EDAComIFCertBase
    {
        int IsTCPPortUsed(int PortNum);
        int InstallCert(String LocalCAPath, String IPPort, String AppId);
        void UnInstallCert(String IPPort);

        int InstallUSBAgentCertDefault();
        int InstallUSBAgentCert(String LocalCAPath, String IPPort, String AppId);
        void UnInstallUSBAgentCert(String IPPort);

        bool IsCustomEDAVersion(String strClientExePath);

        int WriteAgentConf(String strAgentExePath, String strDBPath, int PortNum, bool isSecure);
        int WriteClientConf(String strClientExePath, String strDBPath, int PortNum, bool isSecure);
        int WriteUSBAgentConf(String strUSBAgentExePath, int PortNum);
    }

    /// <summary>
    /// Created by COM clients through the ProgId below; it holds no fields, so every call stands
    /// alone.
    /// </summary>
    [Guid("8AA6D685-5CB0-4E46-84AB-A99E1B04EF93")]
    [ProgId("EDAComInst.EDAComIFCert")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class EDAComIFCert : EDAComIFCertBase
    {
        [ComVisible(true)]
        public int InstallUSBAgentCertDefault()
        {
            // Supplies a fixed PFX path, port and app id for the USB agent; "64122" holds only
            // digits, so it passes IsValidIPPort unchanged.
            return InstallUSBAgentCert("C:\\Program Files (x86)\\MIVOLIX\\EDUSBAgent\\CA\\MivolixEDCert.pfx", "64122", "a51537cd-fec0-4b85-8986-160661a2bc2f");
        }

        [ComVisible(true)]
        public int IsTCPPortUsed(int PortNum)
        {
            try
            {
                // Seven fixed port numbers are reported as in use without asking the system, so a
                // caller never picks one of them even when it is free.
                if (161 == PortNum)
                {
                    return -1;
                }
                else if (3289 == PortNum)
                {
                    return -1;
                }
                else if (427 == PortNum)
                {
                    return -1;
                }
                else if (443 == PortNum)
                {
                    return -1;
                }
                else if (25 == PortNum)
                {
                    return -1;
                }
                else if (587 == PortNum)
                {
                    return -1;
                }
                else if (110 == PortNum)
                {
                    return -1;
                }

                // Only IPv4 listeners count, so a port held by an IPv6 listener alone is reported
                // free; the result is 0 when free and -1 when taken or when the listener query
                // throws.
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                IPEndPoint[] ipEndPoints = ipGlobalProperties.GetActiveTcpListeners();
                foreach (IPEndPoint endpoint in ipEndPoints)
                {
                    if (endpoint.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && endpoint.Port == PortNum)
                    {
                        return -1; // already used
                    }
                }

                return 0; // not used
            }
            catch
            {
                return -1;
            }
        }

        [ComVisible(true)]
        public int InstallCert(String LocalCAPath, String IPPort, String AppId)
        {
            // netsh finds the certificate in the store by this fixed hash, not by the thumbprint
            // of the file loaded from LocalCAPath, so the bind only finds it if that PFX carries
            // the same thumbprint.
            return InstallCertCommon(LocalCAPath, IPPort, AppId, "ebd5104cea5c2e77d0de59e61aac7fea7756cf00");
        }

        [ComVisible(true)]
        public int InstallUSBAgentCert(String LocalCAPath, String IPPort, String AppId)
        {
            return InstallCertCommon(LocalCAPath, IPPort, AppId, "e8a07321a9cf5fc0621bfd1fe4f0dd1b7c398fdb");
        }

        private static bool IsValidIPPort(String IPPort)
        {
            return IPPort != null && Regex.IsMatch(IPPort, "^[0-9A-Fa-f\\.:\\[\\]]+$");
        }

        private static bool IsValidAppId(String AppId)
        {
            // Accepts hex digits and hyphens only, so a GUID written without braces;
            // InstallCertCommon adds the braces itself, and a value that already has them is
            // rejected.
            return AppId != null && Regex.IsMatch(AppId, "^[0-9A-Fa-f\\-]+$");
        }

        private int InstallCertCommon(String LocalCAPath, String IPPort, String AppId, String strHash)
        {
            try
            {
                X509Store LocalMachineX509store = new X509Store(StoreName.My, StoreLocation.LocalMachine);

                // MachineKeySet with PersistKeySet stores the private key in the machine key store
                // and keeps it there after this object is gone.
                X509Certificate2 cert = new X509Certificate2(LocalCAPath, "",
                    X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.MachineKeySet);

                LocalMachineX509store.Open(OpenFlags.ReadWrite);

                // Skips the add when an equal certificate is already in the store, so repeated
                // installs do not duplicate it.
                if (!LocalMachineX509store.Certificates.Contains(cert))
                {
                    LocalMachineX509store.Add(cert);
                }

                LocalMachineX509store.Close();

                // Validation runs only after the certificate is stored, so a rejected IPPort or
                // AppId still leaves the certificate in the machine store, with no binding, and
                // returns -1.
                if (!IsValidIPPort(IPPort) || !IsValidAppId(AppId))
                {
                    return -1;
                }

                // delete sslcert
                string strDelSslcert = "http delete sslcert ipport=" + IPPort;
                // Removes any existing binding on the same ip:port first so the add below does not
                // collide with it; this command's exit code is ignored, since it fails when there
                // is nothing to remove.
                Process NetshDeleteSslCertProcess = new Process();
                NetshDeleteSslCertProcess.StartInfo.FileName = "netsh.exe";
                NetshDeleteSslCertProcess.StartInfo.Arguments = strDelSslcert;
                NetshDeleteSslCertProcess.StartInfo.UseShellExecute = false;
                NetshDeleteSslCertProcess.StartInfo.RedirectStandardOutput = true;
                NetshDeleteSslCertProcess.StartInfo.CreateNoWindow = true;
                NetshDeleteSslCertProcess.Start();
                NetshDeleteSslCertProcess.WaitForExit(10000);

                // add sslcert
                String strAddSslcert;
                strAddSslcert = "http add sslcert ipport=" + IPPort + " certhash=" + strHash + " appid={" + AppId + "}";

                Process NetShellProcess = new Process();
                NetShellProcess.StartInfo.FileName = "netsh.exe";
                NetShellProcess.StartInfo.Arguments = strAddSslcert;
                NetShellProcess.StartInfo.UseShellExecute = false;
                NetShellProcess.StartInfo.RedirectStandardOutput = true;
                NetShellProcess.StartInfo.CreateNoWindow = true;
                NetShellProcess.Start();
                NetShellProcess.WaitForExit(10000);

                // Waits up to 10 seconds; if netsh is still running, reading ExitCode throws and
                // the catch returns -1, otherwise netsh's own exit code, 0 on success, is
                // returned.
                return NetShellProcess.ExitCode;
            }
            catch
            {
                return -1;
            }
        }

        [ComVisible(true)]
        public void UnInstallCert(String IPPort)
        {
            UnInstallCertCommon(IPPort, "ebd5104cea5c2e77d0de59e61aac7fea7756cf00");
        }

        [ComVisible(true)]
        public void UnInstallUSBAgentCert(String IPPort)
        {
            UnInstallCertCommon(IPPort, "e8a07321a9cf5fc0621bfd1fe4f0dd1b7c398fdb");
        }

        private void UnInstallCertCommon(String IPPort, String strHash)
        {
            // An invalid or null IPPort skips only the netsh delete; the certificate is still
            // removed from the store below.
            if (IsValidIPPort(IPPort))
            {
                string strDelSslcert = "http delete sslcert ipport=" + IPPort;
                Process NetshDeleteSslCertProcess = new Process();
                NetshDeleteSslCertProcess.StartInfo.FileName = "netsh.exe";
                NetshDeleteSslCertProcess.StartInfo.Arguments = strDelSslcert;
                NetshDeleteSslCertProcess.StartInfo.UseShellExecute = false;
                NetshDeleteSslCertProcess.StartInfo.RedirectStandardOutput = true;
                NetshDeleteSslCertProcess.StartInfo.CreateNoWindow = true;
                NetshDeleteSslCertProcess.Start();
                NetshDeleteSslCertProcess.WaitForExit(10000);
            }

            // Store errors are not caught here and reach the COM caller, unlike on the install
            // path.
            X509Store LocalMachineX509store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            LocalMachineX509store.Open(OpenFlags.ReadWrite);

            // Matches by the fixed thumbprint, so it removes any certificate in the store that has
            // it, including one not added by InstallCertCommon; validOnly false includes expired
            // or untrusted ones.
            X509Certificate2Collection x509200Collection = LocalMachineX509store.Certificates.Find(X509FindType.FindByThumbprint,
                strHash, false);
            foreach (X509Certificate2 x509200 in x509200Collection)
                LocalMachineX509store.Remove(x509200);

            LocalMachineX509store.Close();
        }

        [ComVisible(true)]
        public int WriteAgentConf(String strAgentExePath, String strDBPath, int PortNum, bool isSecure)
        {
            try
            {
                // The DatabaseDirectory key must already exist: a missing key makes Settings[...]
                // null, the access throws, and -1 is returned before Save, so the file is left
                // unchanged.
                Configuration config = ConfigurationManager.OpenExeConfiguration(strAgentExePath);
                config.AppSettings.Settings["DatabaseDirectory"].Value = strDBPath;
                ServicesSection serviceSection = (ServicesSection)config.SectionGroups["system.serviceModel"].Sections["services"];

                foreach (ServiceElement service in serviceSection.Services)
                {
                    foreach (ServiceEndpointElement endpoint in service.Endpoints)
                    {
                        if (endpoint.Binding.Equals("webHttpBinding"))
                        {
                            UriBuilder uribuilder = new UriBuilder();
                            if (isSecure)
                            {
                                uribuilder.Scheme = "https";
                            }
                            else
                            {
                                uribuilder.Scheme = "http";
                            }
                            uribuilder.Host = "127.0.0.1";
                            uribuilder.Port = PortNum;
                            uribuilder.Path = endpoint.Address.LocalPath;
                            endpoint.Address = uribuilder.Uri;
                            if (isSecure)
                            {
                                // Selects a named binding configuration that this method does not
                                // create, so the agent's config must already define HttpsBinding
                                // and Normal.
                                endpoint.BindingConfiguration = "HttpsBinding";
                            }
                            else
                            {
                                endpoint.BindingConfiguration = "Normal";
                            }
                        }
                    }
                }
                config.Save();
                return (0);
            }
            catch
            {
                return (-1);
            }           
        }

        [ComVisible(true)]
        public bool IsCustomEDAVersion(String strClientExePath)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(strClientExePath);
                // A missing CustomizationNumber key or a config that cannot be opened throws and
                // yields false; an empty value also yields false, so only a non-empty value marks
                // a custom build.
                if   (config.AppSettings.Settings["CustomizationNumber"].Value.Length> 0)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }

        [ComVisible(true)]
        public int WriteClientConf(String strClientExePath, String strDBPath, int PortNum, bool isSecure)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(strClientExePath);
                // PortNum is written as decimal text and UseSecuredPort as lowercase "true" or
                // "false"; any missing key aborts before Save and returns -1, leaving the file
                // unchanged.
                config.AppSettings.Settings["EDAAgentPort"].Value = PortNum.ToString();
                config.AppSettings.Settings["DatabaseDirectory"].Value = strDBPath;
                if (isSecure)
                {
                    config.AppSettings.Settings["UseSecuredPort"].Value = "true";
                }
                else
                {
                    config.AppSettings.Settings["UseSecuredPort"].Value = "false";
                }
                
                config.Save();
                return (0);
            }
            catch
            {
                return (-1);
            }
        }

        [ComVisible(true)]
        public int WriteUSBAgentConf(String strUSBAgentExePath, int PortNum)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(strUSBAgentExePath);
                // Writes only ListeningPort; returns -1 without saving if the key is missing or
                // the config cannot be opened or saved.
                config.AppSettings.Settings["ListeningPort"].Value = PortNum.ToString();
                config.Save();
                return (0);
            }
            catch
            {
                return (-1);
            }
        }
    }
}
