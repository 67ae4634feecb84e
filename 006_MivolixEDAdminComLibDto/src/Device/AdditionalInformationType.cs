namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// Bit flags combined with bitwise OR. Each member is a single bit, from 0x1 to 0x100, so test
    /// a flag with (value &amp; flag) != 0.
    /// </summary>
    public enum AdditionalInformationType
    {
        /// <summary>
        /// NW＋ポートあり(bit 0)
        /// USB＋ポートあり(bit 1)
        /// </summary>
        NwConnect = 0x1,
        /// <summary>
        /// Set together with NwConnect when a device has both kinds of port, for example 0x1 | 0x2
        /// = 0x3.
        /// </summary>
        UsbConnect = 0x2,
        /// <summary>
        /// USB off時の、MIBアクセス可否状態格納エリア(bit 2)
        /// SNMPアクセスを拒否/許可可能な機種の場合
        /// 0b1:SNMPアクセス許可
        /// 0b0:SNMPアクセス拒否
        /// その他の機種の場合
        /// 0b1:常にSNMPアクセス許可
        /// 0b0:常にSNMPアクセス許可(値の格納無し)
        /// </summary>
        MibAccessViaUsb = 0x4,

        /// <summary>
        /// ローカル認証有効状態(bit 3)
        /// 0b1:ローカル認証有効状態
        /// 0b0:ローカル認証無効状態
        /// </summary>
        LocalAuthenticationActivation = 0x8,

        /// <summary>
        /// ネットワーク‐インターフェイスオプション(bit 7…5)　
        /// 機器がEmpty時にはbitフィールドは0x7
        /// Wfixedでは、
        /// 0b000:無し
        /// 0b001:WLAN装着
        /// 0x010:有線LAN装着
        /// Eothernet_line_card(Brazil)では、
        /// 0b000:LAN1:10base-T/100base-TX/1000base-T、LAN2:表面を黒いテープで塗りつぶされている
        /// Eothernet_line_card(主に10base-Tのみの場合)
        /// 0b000:LAN1:10base-T/100base-TX (主にcobal)、LAN2:表面を黒いテープで塗りつぶされている
        /// 0b100:LAN1:10base-T/100base-TX/1000base-T、LAN2:10base-T/100base-TX
        /// 0b101:LAN1:10base-T/100base-TX、LAN2:10base-T (主にLisbon)
        /// 0b001:LAN1:10base-T/100base-TX/1000base-T、LAN2:無し
        /// </summary>
        NicOption = 0x10,

        /// <summary>
        /// スキャナーローカル認証有効状態(bit 8)
        /// 0b1:ローカル認証有効状態
        /// 0b0:ローカル認証無効状態
        /// </summary>
        ScannerLocalAuthenticationActivation = 0x20,

        /// <summary>
        /// 拡張セキュリティーデバイス状態(bit 9)
        /// 0b1:拡張セキュリティーデバイス対応
        /// 0b0:拡張セキュリティーデバイス非対応
        /// </summary>
        EnhancedSecurityDevice = 0x40,

        /// <summary>
        /// SNMPセキュリティー設定のSNMP許可状態(bit 10)
        /// 1: SNMPセキュリティー設定中
        /// 0: SNMPセキュリティー設定中ではない または SNMPセキュリティーをサポートしていない機器
        /// </summary>
        SnmpSecurityAccessEnable = 0x80,

        /// <summary> 
        /// 通常プライベートコミュニティで書込み可能かどうか(bit 11)
        /// 変更の優先度: P2
        /// 0 (false) : 書込み不可
        /// 1 (true)  : 書込み可能
        /// 
        /// 注意事項：いくつかのバージョンは、書込みを許可しないかもしれないが、
        /// 読み出しは許可するかもしれません。
        /// 
        /// </summary>
        SnmpPrivateCommunityWriteState = 0x100
    }
}
