/*
 * Queries a device for its ENPC device type, IP setting type, model name and MAC address through
 * the client returned by BoronCustomClient.GetInstance. MakePacketOption builds the packet option
 * from an IP address and a MAC address. Each getter validates the option, tries a unicast query
 * when option.CanUnicast, and falls back to broadcast when the result is still UNKNOWN or empty
 * and option.CanBroadcast allows it. Any exception from the client is caught and returned as
 * UNKNOWN or an empty string, so a failed query looks the same as a device that gave no answer.
 */
using System;
using Mivolix.Core;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// ENPCの通信を担うクラス
    /// </summary>
    public class EnpcCommunicationModel
    {
        private Mivolix.Core.BoronCustomClient m_BCClient;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EnpcCommunicationModel()
        {
            // The client is fetched once here and reused by every query on this instance.
            this.m_BCClient = Mivolix.Core.BoronCustomClient.GetInstance();
        }


        /// <summary>
        /// jobid get要求を作成する
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="macAddress">MACアドレス</param>
        /// <returns>BoronCustomClientOptionForPacket</returns>
        public BoronCustomClientOptionForPacket MakePacketOption(string ipAddress, string macAddress)
        {
            // Returns null only when Argument.IsNullOrEmpty holds for both addresses; either one
            // alone is enough to build an option.
            if (Argument.IsNullOrEmpty(ipAddress) && Argument.IsNullOrEmpty(macAddress))
            {
                return null;
            }

            BoronCustomClientOptionForPacket packetOption = new BoronCustomClientOptionForPacket();
            // Every option gets the same TimeOut of 5000 and a MaxRetry of 1, whatever address it
            // targets.
            packetOption.TimeOut = 5000;
            packetOption.MaxRetry = 1;

            // Both addresses are stored as given, so one of them may still be null or empty.
            packetOption.IPAddress = ipAddress;
            packetOption.MacAddress = macAddress;
            packetOption.Type = BoronCustomClientOptionForPacket.PacketType.Full;

            return packetOption;
        }


        /// <summary>
        /// デバイスタイプを取得する
        /// </summary>
        /// <param name="option">BoronCustomClientOptionForPacket</param>
        /// <returns>DeviceTypeForENPCを返す</returns>
        /// <remarks>
        /// MIVOLIX Network Print Config Custom.pdfより
        /// 「ブロードキャスト通信は、指定したIPアドレスと同一セグメントのネットワークに属するすべての、デバイス情報収集・ネットワーク設定コマンドに応答しているデバイスが対象となります。」
        /// 「ユニキャスト通信は、IPアドレスで指定したデバイスのみが対象となります。
        ///  ただし、PCにルーターやゲートウェイなどのネットワークデバイスが設置されている場合は、このデバイスも対象となる可能性があります。」
        /// </remarks>
        public DeviceTypeForENPC GetDeviceTypeForENPC(BoronCustomClientOptionForPacket option)
        {
            if (option == null)
            {
                return DeviceTypeForENPC.UNKNOWN;
            }
            // An option with neither address yields UNKNOWN without contacting the client.
            if (Argument.IsNullOrEmpty(option.IPAddress) && Argument.IsNullOrEmpty(option.MacAddress))
            {
                return DeviceTypeForENPC.UNKNOWN;
            }

            try
            {
                DeviceTypeForENPC result = DeviceTypeForENPC.UNKNOWN;

                // Unicast comes first, and broadcast runs only if unicast was not allowed or
                // returned UNKNOWN. With both flags true and an UNKNOWN unicast answer, two
                // queries are made; with both flags false, no query runs and UNKNOWN is returned.
                if (option.CanUnicast)
                {
                    result = this.m_BCClient.GetDeviceType(option, true);
                }
                if (result == DeviceTypeForENPC.UNKNOWN && option.CanBroadcast)
                {
                    result = this.m_BCClient.GetDeviceType(option, false);
                }
                return result;
            }
            catch
            {
                // 原因不明、分からないデバイスの場合は例外が返ってくる場合があったので、その包括対応。

                return DeviceTypeForENPC.UNKNOWN;
            }
        }


        /// <summary>
        /// IPアドレス設定タイプを取得する
        /// </summary>
        /// <param name="option">BoronCustomClientOptionForPacket</param>
        /// <returns>IPSettingTypeForENPCを返す</returns>
        /// <remarks>
        /// MIVOLIX Network Print Config Custom.pdfより
        /// 「ブロードキャスト通信は、指定したIPアドレスと同一セグメントのネットワークに属するすべての、デバイス情報収集・ネットワーク設定コマンドに応答しているデバイスが対象となります。」
        /// 「ユニキャスト通信は、IPアドレスで指定したデバイスのみが対象となります。
        ///  ただし、PCにルーターやゲートウェイなどのネットワークデバイスが設置されている場合は、このデバイスも対象となる可能性があります。」
        /// </remarks>
        public IPSettingTypeForENPC GetIPSettingTypeForENPC(BoronCustomClientOptionForPacket option)
        {
            if (option == null)
            {
                return IPSettingTypeForENPC.UNKNOWN;
            }
            if (Argument.IsNullOrEmpty(option.IPAddress) && Argument.IsNullOrEmpty(option.MacAddress))
            {
                return IPSettingTypeForENPC.UNKNOWN;
            }

            try
            {
                IPSettingTypeForENPC result = IPSettingTypeForENPC.UNKNOWN;

                // Uses the same unicast-then-broadcast order as the device type query, keyed on
                // IPSettingTypeForENPC.UNKNOWN.
                if (option.CanUnicast)
                {
                    result = this.m_BCClient.GetIPSettingType(option, true);
                }
                if (result == IPSettingTypeForENPC.UNKNOWN && option.CanBroadcast)
                {
                    result = this.m_BCClient.GetIPSettingType(option, false);
                }
                return result;
            }
            catch
            {
                // 原因不明、分からないデバイスの場合は例外が返ってくる場合があったので、その包括対応。

                return IPSettingTypeForENPC.UNKNOWN;
            }
        }


        /// <summary>
        /// 機種名を取得する
        /// </summary>
        /// <param name="option">BoronCustomClientOptionForPacket</param>
        /// <param name="deviceType">DeviceTypeForENPC</param>
        /// <returns>機種名を返す</returns>
        /// <remarks>
        /// MIVOLIX Network Print Config Custom.pdfより
        /// 「ブロードキャスト通信は、指定したIPアドレスと同一セグメントのネットワークに属するすべての、デバイス情報収集・ネットワーク設定コマンドに応答しているデバイスが対象となります。」
        /// 「ユニキャスト通信は、IPアドレスで指定したデバイスのみが対象となります。
        ///  ただし、PCにルーターやゲートウェイなどのネットワークデバイスが設置されている場合は、このデバイスも対象となる可能性があります。」
        /// </remarks>
        public string GetModelName(BoronCustomClientOptionForPacket option, DeviceTypeForENPC deviceType)
        {
            // A null option returns an empty string rather than null.
            if (option == null)
            {
                return string.Empty;
            }
            if (Argument.IsNullOrEmpty(option.IPAddress) && Argument.IsNullOrEmpty(option.MacAddress) &&
                deviceType != DeviceTypeForENPC.UNKNOWN)
            {
                return string.Empty;
            }

            try
            {
                string name = string.Empty;

                if (option.CanUnicast)
                {
                    // The caller's deviceType is passed to both queries. A unicast name for which
                    // Argument.IsNullOrEmpty holds triggers the broadcast attempt.
                    name = this.m_BCClient.GetModelName(deviceType, option, true);
                }
                if (Argument.IsNullOrEmpty(name) && option.CanBroadcast)
                {
                    name = this.m_BCClient.GetModelName(deviceType, option, false);
                }
                return name;
            }
            catch
            {
                // 原因不明、分からないデバイスの場合は例外が返ってくる場合があったので、その包括対応。

                return string.Empty;
            }
        }


        /// <summary>
        /// MacAddressを取得する
        /// </summary>
        /// <param name="option">BoronCustomClientOptionForPacket</param>
        /// <returns>MacAddressを返す</returns>
        /// <remarks>
        /// MIVOLIX Network Print Config Custom.pdfより
        /// 「ブロードキャスト通信は、指定したIPアドレスと同一セグメントのネットワークに属するすべての、デバイス情報収集・ネットワーク設定コマンドに応答しているデバイスが対象となります。」
        /// 「ユニキャスト通信は、IPアドレスで指定したデバイスのみが対象となります。
        ///  ただし、PCにルーターやゲートウェイなどのネットワークデバイスが設置されている場合は、このデバイスも対象となる可能性があります。」
        /// </remarks>
        public string GetMacAddress(BoronCustomClientOptionForPacket option)
        {
            if(option == null)
            {
                return string.Empty;
            }
            // Unlike the other getters, this query needs an IP address; an option carrying only a
            // MAC returns an empty string.
            if(Argument.IsNullOrEmpty(option.IPAddress))
            {
                return string.Empty;
            }

            try
            {
                string mac = string.Empty;

                if(option.CanUnicast)
                {
                    // Broadcast is tried only when Argument.IsNullOrEmpty holds for the unicast
                    // answer and broadcasting is allowed.
                    mac = this.m_BCClient.GetMacAddress(option, true);
                }
                if(Argument.IsNullOrEmpty(mac) && option.CanBroadcast)
                {
                    mac = this.m_BCClient.GetMacAddress(option, false);
                }
                return mac;
            }
            catch
            {
                // 原因不明、分からないデバイスの場合は例外が返ってくる場合があったので、その包括対応。

                return string.Empty;
            }
        }
    }
}
