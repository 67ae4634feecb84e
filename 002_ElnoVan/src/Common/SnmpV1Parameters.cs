using System;

namespace ElnoVan.Common {
  /// <summary>
  /// SNMP Ver1に使用するパラメータを設定するクラス
  /// </summary>
  public class SnmpV1Parameters : ISnmpParameters {
    #region Constructors

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SnmpV1Parameters() : this("public") {
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="community">コミュニティ名</param>
    public SnmpV1Parameters(string community) {
      // Null is accepted here. Null and empty both mean that the client's default community is
      // used.
      this.Community = community;
    }

    #endregion

    #region Properties

    /// <summary>
    /// バージョン
    /// </summary>
    public SnmpVersion Version {
      // Fixed at Version1. SnmpClientVersion2 uses this value to cast the object to
      // SnmpV1Parameters.
      get { return SnmpVersion.Version1; }
    }

    /// <summary>
    /// コミュニティ
    /// </summary>
    public string Community {
      get; private set;
    }

    #endregion
  }
}
