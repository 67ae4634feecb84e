/*
 * Builds the parameter for device-discovery jobs and expands configured IPv4 address ranges into
 * one UsbAgentConnection per address. GetParameter picks the USB or all-device subclass.
 * SetDiscoveryConfiguration then walks every DiscoveryConfiguration and each of its ranges, calls
 * GetUsbAgentConnectionList to enumerate the addresses, and keeps the first connection seen for
 * each address string. Addresses are enumerated by converting the range ends to big-endian UInt32
 * values, counting upward, and turning each value back into dotted text. Both subclasses disallow
 * parallel execution and block while an earlier job of the same type is waiting or running.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net;
using Mivolix.Core;

using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// デバイス検索をするための必要なパラメータのインターフェースです。<br />
    /// JobParameterクラスとあわせて利用します。
    /// </summary>
    [Serializable]
    public abstract class DeviceDiscoveryParameter : JobParameter
    {
        /// <summary>
        /// 指定したジョブのタイプに対応する<br />
        /// DeviceDiscoveryParameterのインスタンスを生成します。
        /// </summary>
        /// <param name="type">必要なパラメータに対する検索するジョブのタイプ</param>
        /// <returns>デバイス検索に対する必要なパラメータ</returns>
        public static DeviceDiscoveryParameter GetParameter(JobTypes type)
        {
            // Only USB and all-device discovery are mapped; any other job type throws
            // NotSupportedException.
            switch (type)
            {
                case JobTypes.UsbDeviceDiscovery:
                    return new UsbDeviceDiscoveryParameter();
                case JobTypes.AllDeviceDiscovery:
                    return new AllDeviceDiscoveryParameter();
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DeviceDiscoveryParameter()
        {
            // Starts empty so a parameter that never had SetDiscoveryConfiguration called carries
            // no targets rather than null.
            UsbAgentConnectionList = new List<UsbAgentConnection>();
        }
        /// <summary>
        /// USB Agent Connectionのリストを取得または設定します。
        /// </summary>
        public IList<UsbAgentConnection> UsbAgentConnectionList { get; set; }

        /// <summary>
        /// デバイス検索設定情報をセットします。
        /// </summary>
        /// <param name="discoveryConfigurationList">
        /// 設定DBに登録していた更新対象のデバイス検索設定情報。
        /// </param>
        public void SetDiscoveryConfiguration(IList<DiscoveryConfiguration> discoveryConfigurationList)
        {
            // Keyed by the dotted address string, so an address that appears in several ranges or
            // configurations is contacted once; the first configuration listed wins, and its
            // Timeout and AgentPort are the ones kept.
            Dictionary<string, UsbAgentConnection> usbAgentConnectionDictionary =
                new Dictionary<string, UsbAgentConnection>();
            foreach (DiscoveryConfiguration config in discoveryConfigurationList)
            {
                foreach (IPAddressRange range in config.IPAddressRangeList)
                {
                    List<UsbAgentConnection> list = GetUsbAgentConnectionList(config, range);
                    foreach (UsbAgentConnection conn in list)
                    {
                        if (!usbAgentConnectionDictionary.ContainsKey(conn.IPAddress))
                        {
                            usbAgentConnectionDictionary.Add(conn.IPAddress, conn);
                        }
                    }
                }
            }
            // Replaces the whole list, discarding any connections set earlier; an empty
            // configuration list leaves an empty list.
            UsbAgentConnectionList =
                new List<UsbAgentConnection>(usbAgentConnectionDictionary.Values);
        }

        public static List<UsbAgentConnection> GetUsbAgentConnectionList(DiscoveryConfiguration config, IPAddressRange range)
        {
            List<UsbAgentConnection> lst = new List<UsbAgentConnection>();
            UInt32 startIP = 0;
            UInt32 endIP = 0;
            if (!ConvertIPAddressStringToUint(range.StartIPAddress, out startIP)
                || !ConvertIPAddressStringToUint(range.EndIPAddress, out endIP))
            {
                return lst;
            }

            // A reversed range is treated as empty rather than swapped.
            if (startIP > endIP)
            {
                return lst;
            }

            for (UInt32 IP = startIP; IP <= endIP; IP++)
            {
                UsbAgentConnection data = null;
                string strIPAddress;
                // An address that does not convert back successfully is skipped, so the list can
                // be shorter than the range width.
                if (ConvertIPAddressUintToString(IP, out strIPAddress))
                {
                    data = new UsbAgentConnection()
                    {
                        Timeout = config.Timeout,
                        AgentPort = config.AgentPort,
                        IPAddress = strIPAddress,
                    };
                    lst.Add(data);
                }
                if (IP == endIP)
                {
                    break;
                }
            }
            return lst;
        }

        /// <summary>
        /// IPアドレス文字列をUINT32に変換します。
        /// </summary>
        /// <param name="strIPAddress">IPアドレス文字列(xxx.xxx.xxx.xxx)</param>
        /// <param name="uintIPAddress">IPアドレスのビックエンディアンの整数値</param>
        /// <returns></returns>
        public static bool ConvertIPAddressStringToUint(string strIPAddress, out UInt32 uintIPAddress)
        {
            uintIPAddress = 0;
            IPAddress iPAddress = null;
            if (!IPAddress.TryParse(strIPAddress, out iPAddress))
            {
                return false;
            }
            
            if (BitConverter.IsLittleEndian)
            {
                byte[] bArray = iPAddress.GetAddressBytes();
                Array.Reverse(bArray); // bArray = {a,b,c,d}; Array.Reverse(bArray); => bArray = {d,c,b,a}
                uintIPAddress = BitConverter.ToUInt32(bArray, 0);
            }
            else
            {
                uintIPAddress = BitConverter.ToUInt32(iPAddress.GetAddressBytes(), 0);
            }
            return true;
        }

        /// <summary>
        /// UINT32型の整数値をIPアドレス文字列に変換します。
        /// </summary>
        /// <param name="uintIPAddress">IPアドレスのビックエンディアンの整数値</param>
        /// <param name="strIPAddress">IPアドレス文字列(xxx.xxx.xxx.xxx)</param>
        /// <returns></returns>
        public static bool ConvertIPAddressUintToString(UInt32 uintIPAddress, out string strIPAddress)
        {
            // Mirror of ConvertIPAddressStringToUint: GetBytes produces machine order, so
            // little-endian hosts reverse to network order before building the IPAddress, turning
            // 3232235521 back into 192.168.0.1.
            strIPAddress = string.Empty;
            byte[] bArray = BitConverter.GetBytes(uintIPAddress);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bArray); // bArray = {a,b,c,d}; Array.Reverse(bArray); => bArray = {d,c,b,a}
            }
            strIPAddress = new IPAddress(bArray).ToString();
            // Final acceptance is left to IPHelper.IsIPAddress; when it rejects the text,
            // strIPAddress still holds it but false is returned, and GetUsbAgentConnectionList
            // skips that address.
            if (IPHelper.IsIPAddress(strIPAddress))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// USBデバイス検索用のパラメータ。
        /// </summary>
        [Serializable]
        private sealed class UsbDeviceDiscoveryParameter : DeviceDiscoveryParameter
        {

            /// <summary>
            /// 現在のインスタンスに関連づけられた<br />
            /// ジョブのタイプを取得します。
            /// </summary>
            /// <value>ジョブのタイプ</value>
            public override JobTypes JobType
            {
                get { return JobTypes.UsbDeviceDiscovery; }
            }
            /// <summary>
            /// ジョブを並列に実行する場合は、<br />
            /// trueを返します。
            /// </summary>
            public override bool CanParallelExecution
            {
                get { return false; }
            }

            /// <summary>
            /// 指定したコントローラを利用して、<br />
            /// 現在実行可能な状態かを判定します。<br />
            /// ジョブが実行中・または実行待ちで実行可能な状態にない場合は、<br />
            /// 検索を実行できないため、falseを返します。
            /// </summary>
            /// <param name="controller">ジョブコントローラ</param>
            /// <returns>実行可能な場合はtrue</returns>
            protected override bool CanExecuteInternal(JobController controller)
            {
                // Refuses to start while the last USB discovery job recorded by the controller is
                // Waiting or Running; no earlier job, or one in any other state, allows execution.
                JobParameter last = controller.GetLastParameter(this.JobType);
                if (last == null)
                {
                    return true;
                }
                if ((last.RunState == RunStateKind.Waiting) ||
                    (last.RunState == RunStateKind.Running))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Parameter for discovery across all devices; it matches the USB variant apart from its
        /// JobType, and because the controller lookup is keyed by JobType, the two kinds are gated
        /// independently.
        /// </summary>
        [Serializable]
        private sealed class AllDeviceDiscoveryParameter : DeviceDiscoveryParameter
        {

            /// <summary>
            /// 現在のインスタンスに関連づけられた<br />
            /// ジョブのタイプを取得します。
            /// </summary>
            /// <value>ジョブのタイプ</value>
            public override JobTypes JobType
            {
                get { return JobTypes.AllDeviceDiscovery; }
            }
            /// <summary>
            /// ジョブを並列に実行する場合は、<br />
            /// trueを返します。
            /// </summary>
            public override bool CanParallelExecution
            {
                get { return false; }
            }

            /// <summary>
            /// 指定したコントローラを利用して、<br />
            /// 現在実行可能な状態かを判定します。<br />
            /// ジョブが実行中・または実行待ちで実行可能な状態にない場合は、<br />
            /// 検索を実行できないため、falseを返します。
            /// </summary>
            /// <param name="controller">ジョブコントローラ</param>
            /// <returns>実行可能な場合はtrue</returns>
            protected override bool CanExecuteInternal(JobController controller)
            {
                JobParameter last = controller.GetLastParameter(this.JobType);
                if (last == null)
                {
                    return true;
                }
                if ((last.RunState == RunStateKind.Waiting) ||
                    (last.RunState == RunStateKind.Running))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
