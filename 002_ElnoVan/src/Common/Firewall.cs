/*
 * Manages the Windows Firewall through its COM interfaces: it opens a TCP port globally, checks
 * that the firewall service is running, and checks for or adds an application exception. The
 * public methods pick a path by OS major version. Version 5 or lower uses the manager/profile
 * interfaces (INetFwMgr and AuthorizedApplications), and later versions use the HNetCfg.FwPolicy2
 * rule list. COM objects are created from a CLSID or ProgID through Activator on every call, so no
 * state is kept between calls. Most failures come back as a false return instead of an exception.
 */
using System;
using System.ServiceProcess;
using System.IO;

namespace ElnoVan.Common
{
    public class Firewall
    {
        #region WIN Firewall COM/WMI COde
        /// <summary>
        /// CLSID from which GetFirewallManager creates the manager object, the root of the
        /// profile-based calls.
        /// </summary>
        const string CLSID_FIREWALL_MANAGER = "{304CE942-6E39-40D8-943A-B913C40C9CD4}";
        /// <summary>
        /// ProgID of the open-port object that GloballyOpenPort fills in and adds to the current
        /// profile.
        /// </summary>
        const string PROGID_OPEN_PORT = "HNetCfg.FWOpenPort";

        public static bool OpenTCPPort(int portNumber, string name)
        {
            Argument.CheckIfNullOrEmpty(name, "name");
            Argument.Assert(portNumber > 0, "The port number must be greater than 0.");


            try
            {
                //Make sure firewall is on.
                NetFwTypeLib.INetFwMgr manager = GetFirewallManager();
                if (Argument.IsNotNull(manager))
                {
                    bool isFirewallEnabled = false;
                    // A COM failure while reading the enabled flag is swallowed and leaves it
                    // false. The firewall is then treated as off, and the method returns true
                    // without opening anything.
                    try
                    {
                        isFirewallEnabled = manager.LocalPolicy.CurrentProfile.FirewallEnabled;
                    }
                    catch { }

                    if (isFirewallEnabled)
                    {
                        // Opens the port for all remote addresses, for TCP only, on any IP
                        // version; the result of that add becomes the method's result.
                        return GloballyOpenPort(manager, name, portNumber,
                            NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL,
                            NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP,
                            NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY);
                    }
                }
                // Reached when the manager could not be created or the firewall is disabled. No
                // port is needed, so success is reported.
                return true;
            }
            catch (Exception)
            {
                return false; // Exception on XP-Embedded, since COM/WMI Calls not allowed
            }
        }

        /// <summary>
        /// Returns true only when the firewall service for this OS has status Running. There is no
        /// catch, so an exception from reading Status reaches the caller.
        /// </summary>
        public static bool IsFirewallServiceEanble()
        {
            //windows server 2003 -> Ver4   windows XP -> Ver5
            if (Environment.OSVersion.Version.Major <= 5)
            {
                using (ServiceController ctrl = new ServiceController("SharedAccess", ".")) // windows XP에서는 SharedAccess
                {
                    if (ctrl.Status != ServiceControllerStatus.Running)
                    {
                        return false;
                    }
                }
            }
            else
            {
                using (ServiceController ctrl = new ServiceController("MpsSvc", ".")) // windows 7, win8.1에서는 MpsSvc로.
                {
                    if (ctrl.Status != ServiceControllerStatus.Running)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region Application Exception Code
        //프로그램이 실행을 시작할 때, 현재 프로그램이 방화벽의 Application exception에 등록되어 있는지 조사한다.
        public static bool IsApplicationRuleExist(string /*목록에 찾을 프로그램 파일 이름.*/ strProcessImageFileName)
        {
            OperatingSystem os = Environment.OSVersion;

            bool bResult = false;
            // A major version of 5 or lower takes the path-keyed lookup in AuthorizedApplications.
            // For example, version 6.1 goes to the FwPolicy2 rule scan instead.
            if (os.Version.Major <= 5) // Window XP
            {
                bResult = IsApplicationRuleExistForXP(strProcessImageFileName);
            }
            else
            {
                bResult = IsApplicationRuleExistForVista(strProcessImageFileName);
            }

            return bResult;
        }

        /// <summary>
        /// 윈도우 방화벽 예외 규칙목록에 현재 실행중인 프로그램 경로 및 이름을 추가하는 작업.
        /// 인스톨 시 실행되며 사용자에게 재시작으로 완료해야만 예외적용.
        /// </summary>
        public static bool AddApplication(string strProcessImageFileName, string strRegisterName)
        {
            bool bResult = false;
            // Same version split as IsApplicationRuleExist, so a rule added here is found by the
            // matching lookup path.
            if (Environment.OSVersion.Version.Major <= 5) // Window XP
            {
                bResult = AddApplicationForXP(strProcessImageFileName, strRegisterName);
            }
            else
            {
                bResult = AddApplicationRuleForVista(strProcessImageFileName, strRegisterName);
            }

            return bResult;
        }
        #endregion

        #region private method
        /// <summary>
        /// Returns null instead of throwing when the CLSID cannot be instantiated. The 'as' cast
        /// also gives null if the object lacks INetFwMgr.
        /// </summary>
        private static NetFwTypeLib.INetFwMgr GetFirewallManager()
        {
            try
            {
                Type objectType = Type.GetTypeFromCLSID(new Guid(CLSID_FIREWALL_MANAGER));
                return Activator.CreateInstance(objectType) as NetFwTypeLib.INetFwMgr;
            }
            catch
            {
                return null;
            }
        }


        private static bool GloballyOpenPort(NetFwTypeLib.INetFwMgr manager, string title, int portNo, NetFwTypeLib.NET_FW_SCOPE_ scope, NetFwTypeLib.NET_FW_IP_PROTOCOL_ protocol, NetFwTypeLib.NET_FW_IP_VERSION_ ipVersion)
        {
            try
            {
                // We can now add the port.
                Type type = Type.GetTypeFromProgID(PROGID_OPEN_PORT);
                // If the ProgID is not registered, GetTypeFromProgID returns null and
                // CreateInstance throws; the catch below turns that into false.
                NetFwTypeLib.INetFwOpenPort port = Activator.CreateInstance(type) as NetFwTypeLib.INetFwOpenPort;
                port.Name = title;
                port.Port = portNo;
                port.Scope = scope;
                port.Protocol = protocol;
                port.IpVersion = ipVersion;

                // Open the port in the firewall.
                manager.LocalPolicy.CurrentProfile.GloballyOpenPorts.Add(port);
            }
            catch
            {
                return false;
            }

            return true;
        }

        ////XP 전용 - 포트 오픈
        static bool OpenForXP(int portNumber, string name)
        {
            // Initialize is called before the port query. The port is added only when
            // IsPortEnabled reports it absent, so an already-open port returns true without a
            // second add.
            WinXPSP2FireWall xpfw = new WinXPSP2FireWall();
            xpfw.Initialize();

            bool bExist = false;
            xpfw.IsPortEnabled(portNumber, NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, ref bExist);

            if (bExist == false)
            {
                try
                {
                    xpfw.AddPort(portNumber, NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, name);
                    bExist = true;
                }
                catch (Exception)
                {
                    // A failed AddPort is reported as false rather than thrown.
                    bExist = false;
                }
            }

            return bExist;
        }

        private static bool IsApplicationRuleExistForXP(string strProcessImageFileName)
        {
            NetFwTypeLib.INetFwMgr manager = GetFirewallManager();
            // The collection is keyed by the full image path, so the lookup depends on the exact
            // path string passed in.
            NetFwTypeLib.INetFwAuthorizedApplications authApplication = manager.LocalPolicy.CurrentProfile.AuthorizedApplications;
            try
            {
                // Item signals an absent entry by throwing FileNotFoundException. Only that
                // exception means 'not found', and any other exception propagates.
                authApplication.Item(strProcessImageFileName);
                return true;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }

        private static bool IsApplicationRuleExistForVista(string strProcessImageFileName)
        {
            Type FWRule = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
            NetFwTypeLib.INetFwPolicy2 FirewallRule = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(FWRule);
            NetFwTypeLib.INetFwRules firewallRuleList = FirewallRule.Rules;
            // Scans every rule in the policy, across all profiles and directions, and stops at the
            // first one whose application path matches.
            foreach (NetFwTypeLib.INetFwRule rule in firewallRuleList)
            {
                // Rules without an application name (port or service rules) are skipped. Paths are
                // compared after lowercasing both, so "C:\App\a.exe" matches "c:\app\A.EXE".
                if (Argument.IsNotNullOrEmpty(rule.ApplicationName) && strProcessImageFileName.ToLower() == rule.ApplicationName.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        private static bool AddApplicationForXP(string strProcessImageFileName, string strRegisterName)
        {
            NetFwTypeLib.INetFwMgr manager = GetFirewallManager();
            NetFwTypeLib.INetFwAuthorizedApplications authApplication = manager.LocalPolicy.CurrentProfile.AuthorizedApplications;

            // Add a new application to the authorized applications collection.
            Type t = Type.GetTypeFromCLSID(new Guid("{EC9846B3-2762-4A6B-A214-6ACB603462D2}"));
            // Only the Add call below is guarded, so exceptions while getting the manager or
            // creating this object reach the caller.
            NetFwTypeLib.INetFwAuthorizedApplication auth = (NetFwTypeLib.INetFwAuthorizedApplication)Activator.CreateInstance(t);
            auth.ProcessImageFileName = strProcessImageFileName;
            auth.Name = strRegisterName;

            try
            {
                // Add fails if the entry cannot be registered in the current profile, and that
                // failure is reported as false.
                authApplication.Add(auth);
            }
            catch
            {
                return false;
            }

            return true;
        }

        private static bool AddApplicationRuleForVista(string strProcessImageFileName, string strRegisterName)
        {
            try
            {
                Type FWRule = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
                NetFwTypeLib.INetFwPolicy2 FirewallRule = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(FWRule);
                NetFwTypeLib.INetFwRules firewallRuleList = FirewallRule.Rules;

                //Create a new firewall rule
                NetFwTypeLib.INetFwRule objFWRule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

                //Populate the Firewallrule object
                objFWRule.Enabled = true;
                // Only enabled state, action, path and name are set. Direction, protocol and
                // profiles stay at the new rule object's defaults.
                objFWRule.Action = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                objFWRule.ApplicationName = strProcessImageFileName;
                objFWRule.Name = strRegisterName;
                // No check for an existing rule with the same name or path is made here, so
                // callers can use IsApplicationRuleExist first.
                firewallRuleList.Add(objFWRule);
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion
    }

}
