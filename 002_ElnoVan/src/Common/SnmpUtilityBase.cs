/*
 * Finds the first parameter set that can talk to a device. A local bind address is resolved once;
 * then, for each set in order, a SnmpClientVersion2 is created, v3 preparation runs, and a test
 * Get is sent, stopping at the first full success. details gets exactly one entry per set tried,
 * so its last entry belongs to the winner and its length shows how far the search went. Every
 * client that fails is disposed in finally; the winner is returned and the caller owns it.
 * IsSuccessSNMPComm scans such a list for a None.
 */
using System;
using System.Collections.Generic;
using ElnoVan.Common.Snmp;

namespace ElnoVan.Common {
  /// <summary>
  /// SnmpClientを生成するユーティリティクラスの基底
  /// </summary>
  public class SnmpUtilityBase {

    #region Public Method

    /// <summary>
    /// 接続可能なSnmpClientを得る
    /// </summary>
    /// <param name="ipAddress">検索IPアドレス</param>
    /// <param name="snmpParamList">Snmpパラメータの集合</param>
    /// <param name="details">試行したパラメータが通信成功しているか/失敗している場合はその理由を要素に持つ</param>
    /// <returns>接続できたSnmpClient/接続できなかった場合null</returns>
    public static SnmpClientVersion2 GetAvailableSnmpClient(string ipAddress, List<ISnmpParameters> snmpParamList,
      out List<SnmpResult> details) {

      Argument.CheckIfNullOrEmpty(ipAddress, "ipAddress");
      Argument.CheckIfNull(snmpParamList, "snmpParamList");

      SnmpClientVersion2 retSnmpClient = null;

      details = new List<SnmpResult>();

      string bindAddress = GetBindAddress(ipAddress);
      // Without a bind address no set is tried, but each still gets Error_Parameter, so details
      // stays the same length as the input list.
      if (Argument.IsNullOrEmpty(bindAddress)) {
        // details と SnmpParamList の引数説明欄に述べた通りの対応関係を確保
        foreach (ISnmpParameters snmpParamTemp in snmpParamList) {
          details.Add(SnmpResult.Error_Parameter);
        }
        return null;
      }

      foreach (ISnmpParameters snmpParam in snmpParamList) {

        SnmpClientVersion2 snmpClient = null;

        // Each failure path adds exactly one entry before continue, and the catch adds one for any
        // exception, keeping one entry per set tried.
        try {
          // SnmpClient取得
          snmpClient = GetSnmpClient(ipAddress, bindAddress, snmpParam);
          if (Argument.IsNull(snmpClient)) {
            details.Add(SnmpResult.Error_Other);
            continue;
          }

          // 通信前準備（Ver1では無処理）
          SnmpResult lResult;
          if (!ExecuteSnmpPrepare(snmpClient, out lResult)) {
            details.Add(lResult);
            continue;
          }

          // SNMP通信テスト
          SnmpResult lResult2;
          if (!TestSnmpCommunication(snmpClient, out lResult2)) {
            details.Add(lResult2);
            continue;
          }

          // 全てTRUEだったら成功
          details.Add(SnmpResult.None);
          retSnmpClient = snmpClient;
          // Clearing the local reference stops finally from disposing the client being returned.
          snmpClient = null;
          break;
        }
        catch {
          details.Add(SnmpResult.Error_Other);
          continue;
        }
        finally {
          if (Argument.IsNotNull(snmpClient)) {
            snmpClient.Dispose();
          }
        }
      }

      return retSnmpClient;
    }

    /// <summary>
    /// 結果にてSNMP通信が成功しているものが
    /// 1つでもあるか判定する
    /// </summary>
    /// <param name="results">Get ClientV2 引数で取得したresults</param>
    /// <returns>Success=true その他result=false</returns>
    public static bool IsSuccessSNMPComm(List<SnmpResult> results) {
      // A null or empty list yields false; otherwise the result is true as soon as one None is
      // found.
      bool flag = false;

      if (results == null ||
         results.Count == 0) {
        return flag;
      }

      foreach (SnmpResult pair in results) {
        if (pair.Equals(SnmpResult.None)) {
          flag = true;
          break;
        }
      }

      return flag;
      }

    #endregion

    #region Private Method

    /// <summary>
    /// バインドIPアドレスを取得する
    /// </summary>
    /// <param name="ipAddress">検索IPアドレス</param>
    /// <returns>バインドIP、取得できない場合空文字</returns>
    private static string GetBindAddress(string ipAddress) {
      Argument.CheckIfNullOrEmpty(ipAddress, "ipAddress");

      // 161 is the standard SNMP agent port; the helper picks the local address used to reach the
      // device there.
      return IPHelper.GetValidLocalIPbyUDP(ipAddress, 161);
    }

    /// <summary>
    /// SnmpClientオブジェクトを取得する
    /// </summary>
    /// <param name="ipAddress">指定IPアドレス</param>
    /// <param name="bindAddress">バインドアドレス</param>
    /// <param name="snmpParam">Snmpパラメータ</param>
    /// <returns>正しく作成できたらSnmpClientオブジェクト、できなければnull</returns>
    private static SnmpClientVersion2 GetSnmpClient(string ipAddress, string bindAddress, ISnmpParameters snmpParam) {
      Argument.CheckIfNullOrEmpty(ipAddress, "ipAddress");
      Argument.CheckIfNullOrEmpty(bindAddress, "bindAddress");
      Argument.CheckIfNull(snmpParam, "snmpParam");

      SnmpClientVersion2 snmpClient = null;
      try {
        // No security parameters are passed, so a v1 client made here always uses the base
        // SnmpClient path. A constructor exception becomes null, which the caller records as
        // Error_Other.
        snmpClient = new SnmpClientVersion2(ipAddress, bindAddress, snmpParam);
      }
      catch {
        snmpClient = null;
      }
      return snmpClient;
    }

    /// <summary>
    /// Snmp通信前の準備を行なう
    /// </summary>
    /// <param name="snmpClient">SnmpClient</param>
    /// <param name="prepareResult"><see cref="SnmpResult"/></param>
    /// <returns>準備成功時true、失敗時false</returns>
    private static bool ExecuteSnmpPrepare(SnmpClientVersion2 snmpClient, out SnmpResult prepareResult) {
      Argument.CheckIfNull(snmpClient, "snmpClient");

      prepareResult = SnmpResult.None;
      // v1 clients skip preparation and report None.
      if (snmpClient.SnmpParameters.Version == SnmpVersion.Version3) {
        if (!snmpClient.PrepareV3(out prepareResult)) {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Snmp通信のテスト
    /// </summary>
    /// <param name="snmpClient"><see cref="SnmpClientVersion2"/></param>
    /// <param name="details">SnmpResult</param>
    /// <returns>通信成功時true、失敗時false</returns>
    private static bool TestSnmpCommunication(SnmpClientVersion2 snmpClient, out SnmpResult details) {
      Argument.CheckIfNull(snmpClient, "snmpClient");
      details = SnmpResult.None;

      try {
        // テストとして名前のOIDを返してみる
        // value != nullで目的を担保

        string value = snmpClient.Get("1.3.6.1.2.1.25.3.2.1.3.1", out details);
        // A null or empty value counts as failure. If no specific code came back, details is
        // forced to Error_Other so that a failed test never carries None, which the caller would
        // read as success.
        if (Argument.IsNullOrEmpty(value)) {
          if (details.Equals(SnmpResult.None)) {
            details = SnmpResult.Error_Other;
          }
          return false;
        }
      }
      catch {
        // details may already hold a code set before the exception; only None is replaced.
        if (details.Equals(SnmpResult.None)) {
          details = SnmpResult.Error_Other;
        }
        return false;
      }
      return true;
    }

    #endregion

  }
}
