/*
 * Resolves a device's IP address from its MAC address through one shared client instance. A probe
 * option built from the MAC is applied first, and only if that succeeds does the lookup run, with
 * a limit of 2000, into a string buffer. An empty string is returned when the option cannot be
 * set.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Mivolix.PCC;

namespace Mivolix.Core
{
    public class BoronCustomClientForEDA : BoronCustomClient
    {
        private static object m_Lock = new object();
        private static object m_DeleteLock = new object();
        private static BoronCustomClientForEDA m_Singleton;

        private BoronCustomClientForEDA()
        {
        }

        /// <summary>
        /// Both locks are held while the instance is created, so the first caller creates it and
        /// every later caller gets the same object.
        /// </summary>
        public static BoronCustomClientForEDA GetInstance()
        {
            lock (m_Lock)
            {
                lock (m_DeleteLock)
                {
                    if (m_Singleton == null)
                    {
                        if (m_Singleton == null)
                        {
                            m_Singleton = new BoronCustomClientForEDA();
                        }
                    }
                    return m_Singleton;
                }
            }
        }

        public string GetIpAddress(string inIpAddress, string inMacAddress)
        {
            // NOTE: Custom Client IPC
            byte a = 0x00;
            // One-byte unmanaged block passed to SetOption; it is freed on both the failure and
            // the success path.
            IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(a));

            BoronCustomClientOptionForProbe opt = ConfigurationHelperENPC.Default.MakeProbeOption(inMacAddress);
            if (!this.SetOption(opt, ptr))
            {
                Marshal.FreeCoTaskMem(ptr);
                return "";
            }

            StringBuilder sb = new StringBuilder(18);

            BoronCustomClient.GetIPAddrFromMac(inIpAddress, inMacAddress, 2000u, sb);

            Marshal.FreeCoTaskMem(ptr);
            return sb.ToString();
        }

    }
}
