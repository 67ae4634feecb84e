/*
 * Builds an ordered list of SNMP parameter sets from the option settings, tries them against a
 * device through SnmpUtilityBase, and records which set worked for that device. All v3 common
 * settings come first when v3 is enabled, then one v1 entry when v1 is enabled, and the set last
 * recorded for deviceId is moved to the front. The result code and the decision to persist come
 * from the position of the winning set. BuildMivolixSecurityParam separately builds security
 * parameters from the stored device password.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElnoVan.Common {
  /// <summary>
  /// SnmpClient生成ユーティリティ
  /// </summary>
  public class SnmpUtility {

    #region Public Methods

    /// <summary>
    /// 接続可能なSnmpClientを得る
    /// </summary>
    /// <param name="ipAddress">検索IPアドレス</param>
    /// <param name="details">詳細結果</param>
    /// <param name="deviceId">デバイスのID（任意）</param>
    /// <returns>接続できたSnmpClient/接続できなかった場合null</returns>
    public static SnmpClientVersion2 GetAvailableSnmpClient(string ipAddress, out SnmpResult details, string deviceId = null) {

      // Only null is rejected here; an empty address goes on to SnmpUtilityBase, whose own check
      // throws.
      Argument.CheckIfNull(ipAddress, "ipAddress");

      details = SnmpResult.None;

      int usingSettingsIndex;
      List<ISnmpParameters> snmpParamList = SnmpUtility.BuildSnmpParamList(deviceId, out usingSettingsIndex);
      if (Argument.IsNull(snmpParamList) || snmpParamList.Count == 0) {
        details = SnmpResult.Error_Parameter;
        return null;
      }

      List<SnmpResult> assumpDetails;
      SnmpClientVersion2 snmpClient = SnmpUtilityBase.GetAvailableSnmpClient(ipAddress, snmpParamList, out assumpDetails);

      if (Argument.IsNotNull(snmpClient)) {
        // The base stops at the first set that works, so its details list ends with that set's
        // None, and Count - 1 is that set's index in snmpParamList. Example: the first set fails
        // and the second works, giving details [error, None] and successIndex 1.
        int successIndex = assumpDetails.Count - 1;
        details = assumpDetails[successIndex];

        // 初回通信時（自動探索かつ初めて人が指定したコミュニティ名等でない場合）に
        // 接続できたパラメータを設定に保存する
        if (usingSettingsIndex == -1 || successIndex != 0) {
          // Saved when nothing was recorded (-1) or the winner is not the recorded set at index 0.
          // When the recorded set wins at index 0, nothing is written.
          UpdateUsingSettings(deviceId, snmpParamList[successIndex]);
          return snmpClient;
        }
      }
      else {
        // When all attempts fail, details is read at index 0 or 1. An empty parameter list has
        // already returned above, and index 1 is read only when the list holds the moved entry
        // and at least one more.
        int existsSettingsIndex = (usingSettingsIndex > 0) ? 1 : 0; //指定パラメータ（0番目）があるなら1番目のデータを探査対象にする
        details = assumpDetails[existsSettingsIndex];
      }

      return snmpClient;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Snmpパラメータの集合を作成
    /// </summary>
    /// <param name="deviceId">デバイスのID(任意)</param>
    /// <param name="usingSettingsIndex">
    /// ・INIの接続可能パラメータを参照した場合のパラメータインデックス。
    /// ・無い場合-1
    /// </param>
    /// <returns>Snmpパラメータ集合</returns>
    private static List<ISnmpParameters> BuildSnmpParamList(string deviceId, out int usingSettingsIndex) {
      List<ISnmpParameters> snmpParamList = new List<ISnmpParameters>();

      // usingSettingsIndex is a position in snmpParamList as built, counted by index across v3 and
      // then v1 entries.
      usingSettingsIndex = -1;
      int index = 0;

      OptionSettings opSetting = OptionSettings.GetInstance();

      if (opSetting.SNMPv3Settings.UseSNMPv3 == 1) {
        // The loop runs over a copy, so it does not depend on the settings collection staying
        // unchanged.
        List<CommonSettingsGroup> copiedList = new List<CommonSettingsGroup>(opSetting.SNMPv3Settings.SNMPv3CommonSettings);
        foreach (CommonSettingsGroup settingsGroup in copiedList) {
          snmpParamList.Add(new SnmpV3CommonParameters(settingsGroup.SNMPv3UserName,
            (V3AuthenticationProtocol)settingsGroup.AuthAlgorithm, settingsGroup.AuthPassword,
            (V3PrivacyProtocol)settingsGroup.EncAlgorithm, settingsGroup.EncPassword,
            settingsGroup.ContextName, settingsGroup.SettingNo));
          // If deviceId is recorded in several groups, the last match wins because later matches
          // overwrite the index.
          if (settingsGroup.ArrayUsingDeviceId.Contains(deviceId)) {
            usingSettingsIndex = index;
          }
          ++index;
        }
      }

      if (opSetting.SNMPv1Settings.UseSNMPv1 == 1) {
        string communityName = string.Empty;
        // communityName stays empty unless user community names are enabled. An empty community
        // makes SnmpClientVersion2 keep its default community.
        if (opSetting.DiscoverSetting.UseUserCommunityName != 0) {
          communityName = opSetting.DiscoverSetting.GetAvailableSNMPCommunityName();
        }

        snmpParamList.Add(new SnmpV1Parameters(communityName));
        if (opSetting.SNMPv1Settings.ArrayUsingDeviceId.Contains(deviceId)) {
          usingSettingsIndex = index;
        }
      }

      // 使われたパラメータを先頭に格納するように調整する
      if (usingSettingsIndex > 0) {
        // Example: v3 sets A and B plus v1 set C, with the device recorded on C at index 2, gives
        // the list C, A, B. Index 0 needs no move.
        ISnmpParameters snmpParam = snmpParamList[usingSettingsIndex];
        snmpParamList.RemoveAt(usingSettingsIndex);
        snmpParamList.Insert(0, snmpParam);
      }

      return snmpParamList;
    }

    /// <summary>
    /// Mivolix Securityパラメータを作成する
    /// </summary>
    /// <param name="macAddress">指定機器のMacAddress</param>
    /// <returns>Mivolix Forward Securityパラメータ</returns>
    public static MivolixSecurityParameters BuildMivolixSecurityParam(string macAddress) {

      if (Argument.IsNullOrEmpty(macAddress)) {
        return null;
      }

      string devicePassword = string.Empty;

      OptionSettings option = OptionSettings.GetInstance();
      PasswordSet pwSet = option.PasswordManager.GetDevicePasswordInfo(macAddress);

      // The stored password is used only if an entry exists, automatic management is on globally
      // and automatic authentication is on for the device. Otherwise the parameters are still
      // built, with an empty password.
      if (Argument.IsNotNull(pwSet) &&
        option.PassManager.AutoPWManagement != 0 &&
        pwSet.UseAutoAuthentication != 0) {
        devicePassword = pwSet.Password;
      }

      MivolixSecurityParameters epSecParam = new MivolixSecurityParameters(devicePassword, false);

      return epSecParam;
    }

    /// <summary>
    /// 通信可能として見つかった該当deviceIdのINIデータを設定ファイルに保存する
    /// </summary>
    /// <param name="deviceId">デバイスのID</param>
    /// <param name="snmpParam">Snmpパラメータ</param>
    private static void UpdateUsingSettings(string deviceId, ISnmpParameters snmpParam) {
      // Nothing is saved without a device ID or parameters.
      if (string.IsNullOrEmpty(deviceId) || snmpParam == null) {
        return;
      }

      OptionSettings option = OptionSettings.GetInstance();

      // IDの記録を削除
      foreach (CommonSettingsGroup g in option.SNMPv3Settings.SNMPv3CommonSettings) {
        // The ID is removed from every v3 group and from v1 first, so that it ends up recorded
        // under exactly one set.
        g.DeleteUsingDeviceId(deviceId);
      }
      option.SNMPv1Settings.DeleteUsingDeviceId(deviceId);

      // 通信できたパラメータにデバイスIDを記録する
      if (snmpParam.Version == SnmpVersion.Version1) {
        option.SNMPv1Settings.AddUsingDeviceId(deviceId);
      } else if (snmpParam.Version == SnmpVersion.Version3
        && snmpParam is SnmpV3CommonParameters) {
        // SNMPわからないものバージョンになったらなった時点で設計見直し
        option.SNMPv3Settings.SNMPv3CommonSettings[((SnmpV3CommonParameters)snmpParam).SettingsNo - 1]
          .AddUsingDeviceId(deviceId);
      }

      // Listeners are notified once, after the removal and the addition are both done.
      option.NotifyChanged();
    }

    #endregion
  }
}
