namespace ElnoVan.Common {
  /// <summary>
  /// USMコミュニティインデックスに設定されているパスワードを使用する設定のSNMP Ver3に使用するパラメータを設定するクラス
  /// </summary>
  public class SnmpV3CommonParameters : SnmpV3Parameters {
    #region Constructors

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="userName">ユーザ名</param>
    /// <param name="authProtocol">認証プロトコル</param>
    /// <param name="authPassword">認証パスワード</param>
    /// <param name="privProtocol">暗号プロトコル</param>
    /// <param name="privPassword">暗号パスワード</param>
    /// <param name="contextName">コンテキスト名</param>
    /// <param name="settingsNo">参照しているユーザ設定項目No</param>
    public SnmpV3CommonParameters(string userName, V3AuthenticationProtocol authProtocol, string authPassword
      , V3PrivacyProtocol privProtocol, string privPassword, string contextName, int settingsNo)
      : base(userName, authProtocol, authPassword, privProtocol, privPassword, contextName) {
        // The 1-based number of the common settings entry this set came from. UpdateUsingSettings
        // uses it to record which device uses the entry.
        this.SettingsNo = settingsNo;
    }

    #endregion

    #region Properties

    /// <summary>
    /// 参照しているユーザ設定項目No
    /// </summary>
    public int SettingsNo {
      get; private set;
    }

    #endregion
  }
}
