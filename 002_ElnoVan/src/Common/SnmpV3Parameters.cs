using System;

namespace ElnoVan.Common {
  /// <summary>
  /// SNMP Ver3に使用するパラメータを設定するクラス
  /// </summary>
  public class SnmpV3Parameters : ISnmpParameters {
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
	public SnmpV3Parameters(string userName, V3AuthenticationProtocol authProtocol, string authPassword
	  , V3PrivacyProtocol privProtocol, string privPassword, string contextName) {
	  // Values are stored as given, with no check. Auth and Priv values outside the maps become
	  // empty protocol names in the packet option.
	  this.UserName = userName;
	  this.Auth = authProtocol;
	  this.AuthPassword = authPassword;
	  this.Priv = privProtocol;
	  this.PrivPassword = privPassword;
	  this.ContextName = contextName;
	}

	#endregion

	#region Properties

	/// <summary>
	/// バージョン
	/// </summary>
	public SnmpVersion Version {
	  // Fixed at Version3, so SnmpClientVersion2 takes the v3 branch and calls PrepareV3 before
	  // testing.
	  get { return SnmpVersion.Version3; }
	}

	/// <summary>
	/// ユーザ名
	/// </summary>
	public string UserName {
	  get; private set;
	}

	/// <summary>
	/// 認証プロトコル
	/// </summary>
	public V3AuthenticationProtocol Auth {
	  get; private set;
	}

	/// <summary>
	/// 認証パスワード
	/// </summary>
	public string AuthPassword {
	  get; private set;
	}

	/// <summary>
	/// 暗号プロトコル
	/// </summary>
	public V3PrivacyProtocol Priv {
	  get; private set;
	}

	/// <summary>
	/// 暗号パスワード
	/// </summary>
	public string PrivPassword {
	  get; private set;
	}

	/// <summary>
	/// コンテキスト名
	/// </summary>
	public string ContextName {
	  get; private set;
	}

	#endregion
  }
}
