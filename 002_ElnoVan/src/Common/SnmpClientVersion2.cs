/*
 * Wraps SnmpClient so that plain SNMPv1 requests without security parameters go to the base class,
 * while SNMPv3 requests and secured v1 requests go through the shared BoronCustomClient instance.
 * The constructor allocates a tiny unmanaged block and uses its address as this client's key
 * inside BoronCustomClient: lock dictionary, packet options, sends and login all hang off that
 * key. Every public Get/Set overload applies the same version-and-security test, then sends
 * through GetBase, GetNextBase or SetBase, which turn the native result code into a SnmpResult via
 * ConvertToSnmpResult. Cleanup logs out if needed and releases everything registered under the
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;
using ElnoVan.Common.Snmp;

namespace ElnoVan.Common {
  /// <summary>
  /// Paculator用SnmpClient(Snmp Ver1/Ver3対応)
  /// </summary>
  public class SnmpClientVersion2 : SnmpClient {
    #region Constructors

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="ipAddress">指定IPアドレス</param>
    /// <param name="snmpParam"><see cref="ISnmpParameters"/>オブジェクト</param>
    /// <param name="epSecParam">MivolixSecurityParameters</param>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">IPAddressの文字列が不正</exception>
    public SnmpClientVersion2(string ipAddress, string bindAddress, ISnmpParameters snmpParam, MivolixSecurityParameters epSecParam = null) : base(ipAddress) {
      // These checks run after base(ipAddress) but before any unmanaged allocation, so a rejected
      // argument leaves nothing to free.
      Argument.CheckIfNullOrEmpty(ipAddress, "ipAddress");
      Argument.CheckIfNullOrEmpty(bindAddress, "bindAddress");
      Argument.CheckIfNull(snmpParam, "snmpParam");

      m_SnmpParam = snmpParam;
      m_EpSecParam = epSecParam;

      // Only a v1 parameter object with a non-empty community overrides both the get and set
      // community kept by the base class; otherwise the base defaults stay, and MakePacketOption
      // later reads this.Community. An object reporting Version1 must be a SnmpV1Parameters,
      // because the as-cast would otherwise yield null and the property access would throw.
      if (snmpParam.Version == SnmpVersion.Version1) {
        string v1Community = (snmpParam as SnmpV1Parameters).Community;
        if (Argument.IsNotNullOrEmpty(v1Community)) {
          this.Community = v1Community;
          this.SetCommunity = v1Community;
        }
      }

      // The block is allocated only for its address. The pointer is the key passed to every
      // BoronCustomClient call and lock-dictionary operation for this instance, so it must stay
      // allocated until Cleanup frees it.
      byte bByte = 0x0;
      m_pvObject = Marshal.AllocCoTaskMem(Marshal.SizeOf(bByte));

      // Per-client state is not kept in this object; it lives inside the instance returned by
      // GetInstance, filed under m_pvObject.
      m_Client = BoronCustomClient.GetInstance();

      // ロック用のDictionaryを追加
      BoronCustomClient.GetInstance().CreateLockDic(m_pvObject);
	  
      // If SetOption refuses the options, the constructor unwinds the registration: it cancels
      // sends, drops the dictionary entries, frees the block and zeroes m_pvObject so Cleanup
      // skips the release. The object is still constructed and returned to the caller.
      BoronCustomClientOptionForPacket option = MakePacketOption(this.EndPoint, bindAddress, snmpParam, epSecParam);
      if (m_Client.SetOption(option, m_pvObject) == false) {
        BoronCustomClient.CancelSendSimplePacket(m_pvObject);
        BoronCustomClient.GetInstance().RemoveEntryFromAllDictionaries(m_pvObject);
        Marshal.FreeCoTaskMem(m_pvObject);
        m_pvObject = IntPtr.Zero;
        return;
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// クライアントのSnmpパラメータを取得します
    /// </summary>
    public ISnmpParameters SnmpParameters {
      get { return m_SnmpParam; }
    }

    /// <summary>
    /// クライアントのEpsonSecurityパラメータを取得します
    /// </summary>
    public MivolixSecurityParameters EpSecParameters {
      get { return m_EpSecParam; }
    }

    /// <summary>
    /// ログイン状態取得
    /// </summary>
    public bool IsLogin {
      get { return m_IsLogin; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// デフォルトコミュニティ名を更新する
    /// </summary>
    /// <param name="newDefaultCommunity">新しいデフォルトコミュニティ</param>
    public void UpdateDefaultCommunity(string newDefaultCommunity) {

      // When the v1 parameters fixed a community at construction, the whole update is skipped and
      // the packet options keep that community. In every other case, v3 included, both the base
      // property and the native option are updated.
      Argument.CheckIfNullOrEmpty(newDefaultCommunity, "newDefaultCommunity");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 &&
        Argument.IsNotNullOrEmpty((this.SnmpParameters as SnmpV1Parameters).Community)) {
        // バージョン1かつパラメータでコミュニティ名が指定されている場合、
        // プロパティへの代入だけでは通信に反映されないのでやらない
        return;
      }

      // The property is set before the native option so both hold the same name. Example: v1 with
      // an empty configured community and newDefaultCommunity "abc" sets Community to "abc", then
      // sends an option carrying only Type and Community "abc".
      this.Community = newDefaultCommunity;
      this.UpdatePacketOptionV1Settings(newDefaultCommunity);
    }

    /// <summary>
    /// デフォルトセットコミュニティ名を更新する
    /// </summary>
    /// <param name="newDefaultSetCommunity">新しいデフォルトセットコミュニティ</param>
    public void UpdateDefaultSetCommunity(string newDefaultSetCommunity) {

      // The guard is the same as in UpdateDefaultCommunity. Both methods push their name through
      // the same UpdatePacketOptionV1Settings call, so the native side holds whichever of the two
      // names was passed last.
      Argument.CheckIfNullOrEmpty(newDefaultSetCommunity, "newDefaultCommunity");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 &&
        Argument.IsNotNullOrEmpty((this.SnmpParameters as SnmpV1Parameters).Community)) {
        // バージョン1かつパラメータでコミュニティ名が指定されている場合、
        // プロパティへの代入だけでは通信に反映されないのでやらない
        return;
      }

      this.SetCommunity = newDefaultSetCommunity;
      this.UpdatePacketOptionV1Settings(newDefaultSetCommunity);
    }

    /// <summary>
    /// MivolixSecurity パラメータを更新する
    /// </summary>
    /// <param name="epSecParam">新しい Mivolix セキュリティ認証情報</param>
    public void UpdateSecurityParameters(MivolixSecurityParameters epSecParam) {
      // Null is accepted and sends EnableV1Security false. Because every overload tests
      // EpSecParameters, a v1 client also switches back to the base-class path after this call.
      m_EpSecParam = epSecParam;
      UpdatePacketOptionEpSecSettings(epSecParam);
    }

    /// <summary>
    /// 入力した OID と次の OID が指す値 (String型) を返します。
    /// OID の指す値が null の場合は String.Empty を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <returns>取得値の文字列</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    public override string Get(string oidStr) {
      // Shared dispatch rule for all overloads below: only v1 with no security parameters uses the
      // base SnmpClient. v3, or v1 with security parameters, goes through BoronCustomClient. Here
      // a failed native request (null list) yields an empty string and its result code is dropped.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.Get(oidStr);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetBase(oidStr, out lResult);
      if (Argument.IsNotNull(vars)) {
        return SnmpClient.GetValue(vars);
      }
      return string.Empty;
    }

    /// <summary>
    /// 入力した OID と次の OID が指す値 (String型) を返します。
    /// OID の指す値が null の場合は String.Empty を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="details">詳細情報</param>
    /// <returns>取得値の文字列</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    public string Get(string oidStr, out SnmpResult details) {
      // This overload also reports a result code. The base path gives none, so details is inferred
      // from the value: a null or empty string becomes Error_Other and anything else None.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        details = SnmpResult.None;
        string result = base.Get(oidStr);
        if (Argument.IsNullOrEmpty(result)) {
          details = SnmpResult.Error_Other;
        }
        return result;
      }
      // On the native path details is exactly what GetBase reported, and a null list still returns
      // an empty string.
      IList<Variable> vars = GetBase(oidStr, out details);
      if (Argument.IsNotNull(vars)) {
        return SnmpClient.GetValue(vars);
      }
      return string.Empty;
    }

    /// <summary>
    /// OIDが指す値を指定した型で(基本はString型) 返しますが、取得できなかった場合はnullを返します
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="type">値のタイプ</param>
    /// <returns>OIDが指す値を指定した型で(基本はString型)　値が取得できなかった場合はnull</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string Get(string oidStr, SnmpGetValueType type) {
      // Unlike Get(string), a failed request returns null rather than an empty string, so callers
      // can tell no value from an empty value.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.Get(oidStr, type);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetBase(oidStr, out lResult);
      if (Argument.IsNotNull(vars)) {
      	return GetValue(vars, type);
      }
      return null;
    }


    /// <summary>
    /// 入力した OID と次の OID が指す値 (String型) を返します。
    /// OID の指す値が null の場合は null を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="retry">エラー時リトライ回数</param>
    /// <returns>取得値の文字列 エラー時は "-"</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    public override string GetIntString(string oidStr, int retry) {
      // The loop makes retry + 1 attempts: 0 means one request and 2 means three. A failed request
      // (null list) returns an empty string at once without retrying. Only data that does not
      // parse as an int starts another attempt, and if every attempt gets such data the result is
      // "-". A negative retry skips the loop and returns "-" without sending anything.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetIntString(oidStr, retry);
      }
      IList<Variable> vars = null;
      for (int i=0; i <= retry; i++) {
        SnmpResult lResult;
        vars = GetBase(oidStr, out lResult);
        if (Argument.IsNotNull(vars)) {
          // The body runs only when vars[0] and its Data are not null. Null data goes straight to
          // GetValue.
          if (Argument.IsNotNull(vars[0]) && Argument.IsNotNull(vars[0].Data)) {
            // 期待値の再チェック
            // GetValue内でのチェックだけでは、Integer型の期待のTypeConversion.ToIntに戻された数値が変なOIDの中身に
            // 含まれる場合、正常な値が返った場合でもエラーとして扱われてしまう。
            // 数値が入っていない場合は異常値の可能性が有るので3回までリトライを行う方法を採択。
            int SnmpvarData = 0;
            // Example: data "42" parses and GetValue formats the list. Data "abc" fails TryParse
            // and the loop sends a fresh request.
            if (int.TryParse(vars[0].Data.ToString(), out SnmpvarData) == false) {
              // 正しい値が得られていない可能性が有るためリトライ処理
              continue;
            }
          }
          return GetValue(vars);
        }
        else {
          return string.Empty;
        }
      }
      return "-";
    }

    /// <summary>
    /// 16進数表示の入力した OID と次の OID が指す値 (String型) を返します。
    /// OID の指す値が null の場合は null を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <returns>取得値の文字列</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string GetHexString(string oidStr) {
      // Failure returns null here, not an empty string, matching GetNextChildValue and Get with a
      // type.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetHexString(oidStr);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetBase(oidStr, out lResult);
      if (Argument.IsNotNull(vars)) {
        return SnmpClient.GetValueAsHexString(vars);
      }
      return null;
    }

    /// <summary>
    /// 入力した OID と次の OID が指す値 (String型) を返します。
    /// OID の指す値が null の場合は String.Empty を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <returns>取得値の文字列</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string GetLocalizedString(string oidStr) {
      // Same native path as Get, formatted through GetValueAsLocalizedString; failure yields an
      // empty string.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetLocalizedString(oidStr);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetBase(oidStr, out lResult);
      if (Argument.IsNotNull(vars)) {
        return GetValueAsLocalizedString(vars);
      }
      return string.Empty;
    }

    /// <summary>
    /// コンソール文字 で 入力した OID と次の OID が指す値 (String型) を返します。
    /// OID の指す値が null の場合は String.Empty を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <returns>取得値の文字列</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string GetConsoleLocalizedString(string oidStr) {
      // Same as GetLocalizedString but formatted for console text; failure yields an empty string.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetConsoleLocalizedString(oidStr);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetBase(oidStr, out lResult);
      if (Argument.IsNotNull(vars)) {
        return GetValueAsConsoleLocalizedString(vars);
      }
      return string.Empty;
    }

    /// <summary>
    /// <para>入力した parentOID の子供の OID と、その OID が指す値 (指定した型) を返す</para>
    /// <para>基本的には String 型で返すが、Boolean 型で返すこともできる</para>
    /// </summary>
    /// <param name="parentOidStr">親のOIDの文字列</param>
    /// <param name="nextChildOidStr">1つ前の子供の OID の文字列。初回は String.Empty を入力する</param>
    /// <param name="type">性能測定クラスの Get* 系メソッドの実装状況を参考にして指定する。</param>
    /// <returns>parentOID の子供の OID と、その OID が指す値 (指定した型)</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string GetNextChildValue(string parentOidStr, ref string nextChildOidStr, SnmpGetValueType type) {
      // nextChildOidStr is both input and output. Null or empty starts the walk at the parent OID,
      // and each call stores the returned OID so passing it back advances one step. It becomes
      // null when the request fails or the reply lies outside the parent subtree, which serves as
      // the stop signal.
      Argument.CheckIfNullOrEmpty(parentOidStr, "parentOidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetNextChildValue(parentOidStr, ref nextChildOidStr, type);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetNextChildBase(parentOidStr, nextChildOidStr, out lResult);

      if (Argument.IsNull(vars)) {
        nextChildOidStr = null;
        return null;
      }

      nextChildOidStr = SnmpClient.GetOid(vars);
      return GetValue(vars, type);
    }

    /// <summary>
    /// <para>入力した OID と次の OID が指す値 (指定した型) を返します。</para>
    /// <para>基本的には String 型で返すが、Boolean 型で返すこともできます</para>
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="nextOidStr">1つ前の OID の文字列。初回は String.Empty を入力する</param>
    /// <param name="type">Get* 系メソッドの実装状況を参考にして指定する。</param>
    /// <returns>入力した OID と次の OID が指す値 (指定した型)</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string GetNextValue(string oidStr, ref string nextOidStr, SnmpGetValueType type) {
      // nextOidStr is only written here and never read. Each call asks for the successor of
      // oidStr, so a caller walking a table must pass the returned OID back in as the next oidStr.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetNextValue(oidStr, ref nextOidStr, type);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetNextBase(oidStr, out lResult);
      if (Argument.IsNull(vars)) {
        nextOidStr = null;
        return null;
      }

      nextOidStr = SnmpClient.GetOid(vars);
      return GetValue(vars, type);
    }

    /// <summary>
    /// 入力した OID と次の OID が指す値 (Oid型) を返します。
    /// 取得できなかった場合は String.Empty を返します。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <returns>取得時に次のレスポンスが返す OID</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    public override string GetNextOID(string oidStr) {
      // Only the successor OID is returned, never its value; a failed request gives an empty
      // string.
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.GetNextOID(oidStr);
      }
      SnmpResult lResult;
      IList<Variable> vars = GetNextBase(oidStr, out lResult);
      return vars != null ? SnmpClient.GetOid(vars) : String.Empty;
    }

    /// <summary>
    /// <para>入力した OID が指す値に int で設定する</para>
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="value">設定したい値</param>
    /// <returns>設定成功true, 失敗false</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    public override bool Set(string oidStr, int value) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.Set(oidStr, value);
      }
      // The variable list SetBase returns is not used.
      SnmpResult lResult;
      // On this path these Set overloads return true only when SetBase reports no error.
      SetBase(oidStr, value, out lResult);
      return lResult == SnmpResult.None;
    }

    /// <summary>
    /// 入力したOIDが指す値にStringで設定する。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="value">設定したい値</param>
    /// <returns>設定成功true, 失敗false</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    /// <exception cref="FormatException">引数の値がおかしい</exception>
    public override bool Set(string oidStr, string value) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.Set(oidStr, value);
      }
      SnmpResult lResult;
      // The value goes to SetBase as object, and SnmpClient.GetVariables builds the typed variable
      // from it. SetBase checks value before its try block, so a null value throws to the caller
      // instead of becoming Error_Other.
      SetBase(oidStr, value, out lResult);
      return lResult == SnmpResult.None;
    }

    /// <summary>
    /// 入力した OID が指す値に IPAddress で設定する
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="value">設定したい値</param>
    /// <returns>設定成功true, 失敗false</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    public override bool Set(string oidStr, IPAddress value) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.Set(oidStr, value);
      }
      SnmpResult lResult;
      SetBase(oidStr, value, out lResult);
      return lResult == SnmpResult.None;
    }

    /// <summary>
    /// 入力したOIDが指す値にOctetStringで設定する。
    /// </summary>
    /// <param name="oidStr">OIDの文字列</param>
    /// <param name="value">設定したい値</param>
    /// <returns>設定成功true, 失敗false</returns>
    /// <exception cref="ArgumentNullException">引数がnull</exception>
    /// <exception cref="ArgumentException">引数の値がおかしい</exception>
    /// <exception cref="OverflowException">引数の値がおかしい</exception>
    /// <exception cref="FormatException">引数の値がおかしい</exception>
    public override bool Set(string oidStr, byte[] value) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      if (this.SnmpParameters.Version == SnmpVersion.Version1 && Argument.IsNull(this.EpSecParameters)) {
        return base.Set(oidStr, value);
      }
      SnmpResult lResult;
      SetBase(oidStr, value, out lResult);
      return lResult == SnmpResult.None;
    }

    /// <summary>
    /// ログイン処理を行う
    /// 入力切替するものは 入力切替前に ログインしておく必要がある
    /// </summary>
    /// <param name="details">詳細情報　SetClient.ENCM_RESULT.ENCM_RESULT_DONE ログイン完了 ENCM_RESULT_PASSWORDERR パスワードエラー</param>
    /// <returns>true:成功 false:失敗</returns>
    public bool Login(out SnmpResult details) {
      BoronCustomClient.ENCM_RESULT encmResult;
      // m_IsLogin is set only on success, so a failed attempt leaves the earlier state. Cleanup
      // reads this flag to decide whether to log out. details is converted whether or not the call
      // succeeded.
      bool ret = m_Client.Login(out encmResult, m_pvObject);
      if(ret){
        this.m_IsLogin = true;
      }
      details = ConvertToSnmpResult(encmResult);
      return ret;
    }

    /// <summary>
    /// ログアウト処理を行う
    /// FWに対してログインセッション解除依頼（MIVOLIX_PRN製品で独自仕様）
    /// </summary>
    /// <param name="details">詳細情報</param>
    /// <returns>true:成功 false:失敗</returns>
    public bool Logout(out SnmpResult details) {
      BoronCustomClient.ENCM_RESULT encmResult;
      // The flag is cleared only when logout succeeds, so after a failed logout Cleanup will try
      // again.
      bool ret = m_Client.Logout(out encmResult, m_pvObject);
      if (ret) {
        this.m_IsLogin = false;
      }
      details = ConvertToSnmpResult(encmResult);
      return ret;
    }

    /// <summary>
    /// SNMPv３通信前準備処理を行う
    /// </summary>
    /// <param name="details">詳細情報</param>
    /// <returns>true：成功 false：失敗</returns>
    public bool PrepareV3(out SnmpResult details) {
      BoronCustomClient.ENCM_RESULT encmResult;
      // PrepareV3 changes no state in this class. SnmpUtilityBase calls it for v3 clients before
      // the first request.
      bool ret = m_Client.PrepareV3(out encmResult, m_pvObject);
      details = ConvertToSnmpResult(encmResult);
      return ret;
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Dispose 処理の実装
    /// </summary>
    protected override void Cleanup() {
      // The check on m_pvObject lets a second Cleanup, or one after a failed SetOption in the
      // constructor, skip the native release. Logout comes first because it still needs the key,
      // and its result is ignored. Pending sends, cached privacy data and the per-key lock are
      // then cleared, and the dictionary entries removed. The block is freed last so no native
      // entry refers to a freed address.
      if (IntPtr.Zero != m_pvObject) {
        if (this.IsLogin) {
          SnmpResult lResult;
          this.Logout(out lResult);
        }
        BoronCustomClient.CancelSendSimplePacket(m_pvObject);
        BoronCustomClient.ClearPrivacyDataCache(m_pvObject);
        BoronCustomClient.ClearIndivLock(m_pvObject);

        BoronCustomClient.GetInstance().RemoveEntryFromAllDictionaries(m_pvObject);
        Marshal.FreeCoTaskMem( m_pvObject );
        m_pvObject = IntPtr.Zero;
      }

      // base.Cleanup runs in every case, after the native state has been released.
      base.Cleanup();
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Maps the v3 authentication enum to the protocol name the packet option expects.
    /// MakePacketOption guards the lookup with ContainsKey, so an enum value not listed here is
    /// sent as an empty string.
    /// </summary>
    private static readonly Dictionary<V3AuthenticationProtocol, string> m_AuthProtocolDict = new Dictionary<V3AuthenticationProtocol, string> {
      { V3AuthenticationProtocol.None, "" },
      { V3AuthenticationProtocol.MD5  , "HMAC-MD5"    },
      { V3AuthenticationProtocol.SHA1 , "HMAC-SHA"    },
      { V3AuthenticationProtocol.SHA224, "HMAC-SHA224" },
      { V3AuthenticationProtocol.SHA256, "HMAC-SHA256" },
      { V3AuthenticationProtocol.SHA384, "HMAC-SHA384" },
      { V3AuthenticationProtocol.SHA512, "HMAC-SHA512" }
    };

    /// <summary>
    /// Only three privacy values are mapped; any other V3PrivacyProtocol value falls back to an
    /// empty string in MakePacketOption.
    /// </summary>
    private static readonly Dictionary<V3PrivacyProtocol, string> m_PrivProtocolDict = new Dictionary<V3PrivacyProtocol, string> {
      { V3PrivacyProtocol.None   , ""        },
      { V3PrivacyProtocol.DES    , "DES"     },
      { V3PrivacyProtocol.AES128 , "AES-128" }
    };

    /// <summary>
    /// GetBase, GetNextBase and SetBase share one pattern: build the request list with
    /// SnmpClient.GetVariables, send it through m_Client under m_pvObject, and convert the native
    /// code. An exception inside the try, from building or sending, becomes Error_Other with a null
    /// list, so callers see null instead of an exception. The argument check sits before the try
    /// and still throws.
    /// </summary>
    private IList<Variable> GetBase(string oidStr, out SnmpResult details) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      try {
        IList<Variable> vars = SnmpClient.GetVariables(oidStr);
        BoronCustomClient.ENCM_RESULT encmResult;
        IList<Variable> retVars = m_Client.Get(vars, out encmResult, m_pvObject);
        details = ConvertToSnmpResult(encmResult);
        return retVars;
      } catch {
        details = SnmpResult.Error_Other;
        return null;
      }
    }

    /// <summary>
    /// Same as GetBase but sends a GetNext, so the reply carries the OID that follows oidStr.
    /// </summary>
    private IList<Variable> GetNextBase(string oidStr, out SnmpResult details) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

      try {
        IList<Variable> vars = SnmpClient.GetVariables(oidStr);
        BoronCustomClient.ENCM_RESULT encmResult;
        IList<Variable> retVars = m_Client.GetNext(vars, out encmResult, m_pvObject);
        details = ConvertToSnmpResult(encmResult);
        return retVars;
      } catch {
        details = SnmpResult.Error_Other;
        return null;
      }
    }

    private IList<Variable> GetNextChildBase(string parentOidStr, string nextChildOidStr, out SnmpResult details) {
      Argument.CheckIfNullOrEmpty(parentOidStr, "parentOidStr");

      string getOidStr = nextChildOidStr;
      if (Argument.IsNullOrEmpty(getOidStr)) {
        getOidStr = parentOidStr;
      }

      IList<Variable> vars = GetNextBase(getOidStr, out details);
      if (Argument.IsNull(vars)) {
        // A null list passes through with GetNextBase's code. An empty OID or an out-of-subtree
        // OID also returns null but leaves details as reported, which may be None.
        return vars;
      }
      string retOid = SnmpClient.GetOid(vars);
      if (Argument.IsNullOrEmpty(retOid)) {
        return null;
      }
      // オブジェクト ID の先頭は親 OID の先頭と同じ文字列になっているか
      string parentPrefix = parentOidStr.EndsWith(".") ? parentOidStr : parentOidStr + ".";
      // The appended dot keeps a sibling such as "1.2.30" from matching the parent "1.2.3".
      // Ordinal comparison applies no culture rules to the digit strings.
      return retOid.StartsWith(parentPrefix, StringComparison.Ordinal) ? vars : null;
    }

    /// <summary>
    /// Unlike the two getters, value is also checked before the try, so a null value throws rather
    /// than returning Error_Other.
    /// </summary>
    private IList<Variable> SetBase(string oidStr, object value, out SnmpResult details) {
      Argument.CheckIfNullOrEmpty(oidStr, "oidStr");
      Argument.CheckIfNull(value, "value");

      try {
        IList<Variable> vars = SnmpClient.GetVariables(oidStr, value);
        BoronCustomClient.ENCM_RESULT encmResult;
        IList<Variable> retVars = m_Client.Set(vars, out encmResult, m_pvObject);
        details = ConvertToSnmpResult(encmResult);
        return retVars;
      } catch {
        details = SnmpResult.Error_Other;
        return null;
      }
    }

    /// <summary>
    /// Client.SetOptionに渡すパケットオプションを作成する
    /// </summary>
    /// <param name="endPoint">指定するエンドポイント</param>
    /// <param name="bindAddress">バインドアドレス</param>
    /// <param name="snmpParam">SNMPパラメータ</param>
    /// <returns>共通モジュールのSetOptionに渡すパケットオプションのインスタンス</returns>
    private BoronCustomClientOptionForPacket MakePacketOption(IPEndPoint endPoint, string bindAddress, ISnmpParameters snmpParam, MivolixSecurityParameters epSecParam) {
      // Missing inputs give null instead of an exception; the constructor passes that result
      // straight to SetOption.
      if (Argument.IsNull(endPoint) || Argument.IsNullOrEmpty(bindAddress) || Argument.IsNull(snmpParam)) {
        return null;
      }

      BoronCustomClientOptionForPacket packetOption = new BoronCustomClientOptionForPacket();

      // The endpoint comes from the base class, built from ipAddress; address and port are sent as
      // strings.
      packetOption.IPAddress = endPoint.Address.ToString();
      packetOption.BindAddress = bindAddress;
      packetOption.SNMPPort = endPoint.Port.ToString();
      packetOption.Type = BoronCustomClientOptionForPacket.PacketType.SNMP;

      // Only v1 and v3 get version-specific fields, and both set the same TimeOut and MaxRetry.
      // Any other version leaves just address, bind address, port and type.
      if (snmpParam.Version == SnmpVersion.Version1) {
        packetOption.TimeOut = 3000;
        packetOption.MaxRetry = 2;

        SnmpV1Parameters v1Param = snmpParam as SnmpV1Parameters;
        // Community precedence for v1: the configured community if non-empty, otherwise the base
        // class's current Community. With security parameters and no configured community, the
        // fixed literal below replaces that default.
        packetOption.Community = Argument.IsNullOrEmpty(v1Param.Community) ? this.Community : v1Param.Community;

        if (Argument.IsNotNull(epSecParam)) {
          if (Argument.IsNullOrEmpty(v1Param.Community)) {
            packetOption.Community = "mivolix";
          }
          // Security parameters turn on the login with one login retry. The same four fields are
          // set in the v3 branch and in UpdatePacketOptionEpSecSettings, so all three places must
          // change together.
          packetOption.EnableV1Security = true;
          packetOption.Password = epSecParam.Password;
          packetOption.ServiceSup = epSecParam.UseServiceSup;
          packetOption.LoginMaxRetry = 1;
        }
      } else if (snmpParam.Version == SnmpVersion.Version3) {
        packetOption.TimeOut = 3000;
        packetOption.MaxRetry = 2;

        // An object reporting Version3 must be a SnmpV3Parameters, or the cast yields null and the
        // next line throws.
        SnmpV3Parameters v3Param = snmpParam as SnmpV3Parameters;

        packetOption.EnableV3 = true;
        packetOption.V3UserName = v3Param.UserName;
        packetOption.V3Auth = m_AuthProtocolDict.ContainsKey(v3Param.Auth) ? m_AuthProtocolDict[v3Param.Auth] : string.Empty;
        packetOption.V3AuthPassword = v3Param.AuthPassword;
        packetOption.V3Priv = m_PrivProtocolDict.ContainsKey(v3Param.Priv) ? m_PrivProtocolDict[v3Param.Priv] : string.Empty;
        packetOption.V3PrivPassword = v3Param.PrivPassword;

        packetOption.V3ContextName = v3Param.ContextName;

        if (Argument.IsNotNull(epSecParam)) {
          packetOption.EnableV1Security = true;
          packetOption.Password = epSecParam.Password;
          packetOption.ServiceSup = epSecParam.UseServiceSup;
          packetOption.LoginMaxRetry = 1;
        }
      }

      return packetOption;
    }

    /// <summary>
    /// V1Securityのコミュニティ(スタンダード)を更新する
    /// </summary>
    /// <param name="community">コミュニティ名</param>
    private void UpdatePacketOptionV1Settings(string community) {
      Argument.CheckIfNullOrEmpty(community, "community");

      // A fresh option object carries only Type and Community. The other fields set at
      // construction are not part of what SetOptionV1Settings receives.
      BoronCustomClientOptionForPacket packetOption = new BoronCustomClientOptionForPacket();
      packetOption.Type = BoronCustomClientOptionForPacket.PacketType.SNMP;
      packetOption.Community = community;

      this.m_Client.SetOptionV1Settings(packetOption, this.m_pvObject);
    }

    /// <summary>
    /// セキュリティパラメータを更新する
    /// </summary>
    /// <param name="epSecParam">新しい Mivolix セキュリティ認証情報</param>
    private void UpdatePacketOptionEpSecSettings(MivolixSecurityParameters epSecParam) {

      BoronCustomClientOptionForPacket packetOption = new BoronCustomClientOptionForPacket();
      packetOption.Type = BoronCustomClientOptionForPacket.PacketType.SNMP;
      // A null epSecParam sends EnableV1Security false with no password or retry count. This is
      // how UpdateSecurityParameters(null) turns the login off.
      packetOption.EnableV1Security = Argument.IsNotNull(epSecParam) ? true : false;
      if (packetOption.EnableV1Security) {
        packetOption.Password = epSecParam.Password;
        packetOption.ServiceSup = epSecParam.UseServiceSup;
        packetOption.LoginMaxRetry = 1;
      }

      this.m_Client.SetOptionEpSecSettings(packetOption, this.m_pvObject);
    }

    /// <summary>
    ///  内部通信用の結果をSnmpResultに変換します
    /// </summary>
    /// <param name="encmResult">内部通信用の結果</param>
    /// <returns>SnmpResult</returns>
    private SnmpResult ConvertToSnmpResult(BoronCustomClient.ENCM_RESULT encmResult) {
      // Each listed native code maps to one SnmpResult, and any unlisted code becomes Error_Other.
      // DONE is the only code that maps to None, which callers treat as success.
      switch (encmResult) {
        case BoronCustomClient.ENCM_RESULT.ENCM_RESULT_DONE:
          return SnmpResult.None;
        case BoronCustomClient.ENCM_RESULT.ENCM_RESULT_PASSWORDERR:
          return SnmpResult.Error_Sec_Password;
        case BoronCustomClient.ENCM_RESULT.ENCM_RESULT_LOGINSESSIONERR:
          return SnmpResult.Error_Sec_LoginSession;
        case BoronCustomClient.ENCM_RESULT.ENCM_RESULT_V3_USERNAMEERR:
          return SnmpResult.Error_V3_UserName;
        case BoronCustomClient.ENCM_RESULT.ENCM_RESULT_V3_AUTHERR:
          return SnmpResult.Error_V3_Authentication;
        case BoronCustomClient.ENCM_RESULT.ENCM_RESULT_V3_DECRYPTERR:
          return SnmpResult.Error_V3_Decryption;
        default:
          return SnmpResult.Error_Other;
      }
    }

    /// <summary>
    /// Fixed for the object's life. Its Version, and for v1 its Community, drive the dispatch and
    /// the community guards.
    /// </summary>
    private readonly ISnmpParameters m_SnmpParam;
    /// <summary>
    /// Can be replaced through UpdateSecurityParameters; null means no security login and, for v1,
    /// the base-class path.
    /// </summary>
    private MivolixSecurityParameters m_EpSecParam;
    /// <summary>
    /// Key block from the constructor; zero after Cleanup or a failed SetOption.
    /// </summary>
    private IntPtr m_pvObject = IntPtr.Zero;
    /// <summary>
    /// Set by Login and cleared by Logout; Cleanup logs out while it is true.
    /// </summary>
    private bool m_IsLogin = false;
    private BoronCustomClient m_Client;
    #endregion
  }
}
