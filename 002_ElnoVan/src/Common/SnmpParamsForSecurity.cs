namespace ElnoVan.Common {
  /// <summary>
  /// セキュリティ用SNMPパラメータの保存クラス
  /// </summary>
  public class SnmpParamsForSecurity {
    #region Constructors

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SnmpParamsForSecurity() {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Seciruity用のV1通信モードが可能かどうか
    /// </summary>
    public bool V1Security { get; set; }
    /// <summary>
    /// EpSecパスワード
    /// </summary>
    public string Password { get; set; }
    /// <summary>
    /// サービス権限を要求するかどうか
    /// </summary>
    public bool UseServiceSup { get; set; }
    /// <summary>
    /// バインドアドレス
    /// </summary>
    public string BindAddress { get; set; }

    #endregion
  }
}
