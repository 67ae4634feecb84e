/*
 * Keeps one shared instance whose constructor starts a background thread. The thread prepares the
 * helper's two XML settings files, then adopts an answering ENConfig.exe from the Config folder or
 * launches a new one and polls it with acknowledgement commands. Callers poll IsReady. It turns
 * true once the thread has adopted an answering process, or once it has launched one and finished
 * the retry loop. The thread and UpdateCorrespondingProcess take m_Lock when they replace the
 * process reference. ExitNdSetting sends an exit command to an answering helper and kills one that
 * does not answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ElnoVan.Properties;

namespace ElnoVan.Common {
  /// <summary>
  /// 名刺設定処理クラス
  /// </summary>
  public class NdSettingProcess : DisposableObject {
    #region Fields
    /// <summary> 最大試行回数 </summary>
    private const int MAX_RETRY_COUNT = 6;

    /// <summary> 待ち時間 </summary>
    private const int WAIT_TIME = 5000;

    /// <summary> シングルトンインスタンス </summary>
    private static NdSettingProcess m_Instance;


    /// <summary> 名刺設定ソフトProcessオブジェクト </summary>
    private Process m_ConfigProcess;

    /// <summary> 名刺設定ソフト起動スレッドオブジェクト </summary>
    private Thread m_ConfigBootThread;

    /// <summary> 準備状態 </summary>
    private bool m_IsReady;

    /// <summary> ロックオブジェクト </summary>
    private object m_Lock = new object();
    #endregion

    #region Constructor
    /// <summary>
    /// シングルトン用のプライベートコンストラクタ
    /// </summary>
    private NdSettingProcess() {
      try {
        // スレッド起動
        m_ConfigBootThread = new Thread(StartTread);
        // The constructor returns at once. File setup and the helper launch run on the thread, so
        // GetInstance does not wait for them.
        m_ConfigBootThread.Start();

      } catch {
        m_ConfigBootThread.Abort();
      }
    }
    #endregion Constructor

    #region Properties
    /// <summary>
    /// プロセスの終了
    /// </summary>
    public bool HasExited {
      get {
        // With no process held, this reports "not exited". UpdateCorrespondingProcess therefore
        // searches again only after a process it holds has ended.
        if (Argument.IsNull(m_ConfigProcess)) {
          return false;
        }

        return m_ConfigProcess.HasExited;
      }
    }

    public bool Responding {
      get {
        // With no process held this is false. ExitNdSetting and the acknowledgement loop then
        // treat the helper as not answering.
        if (Argument.IsNull(m_ConfigProcess)) {
          return false;
        }

        return m_ConfigProcess.Responding;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// シングルトンインスタンスの取得
    /// </summary>
    /// <returns></returns>
    public static NdSettingProcess GetInstance() {
      // The first call builds the instance and so starts the setup thread. Later calls return that
      // same object.
      if (m_Instance == null) {
        m_Instance = new NdSettingProcess();
      }

      return m_Instance;
    }

    /// <summary>
    /// 名刺設定アプリケーションを終了
    /// </summary>
    public void ExitNdSetting() {
      if (m_ConfigProcess != null) {
        // Exceptions from sending the exit command or from Kill are swallowed. After Kill the
        // reference is cleared, so HasExited and Responding report false from then on.
        try {
          // EDAがスリープ中の可能性を踏まえて応答状態のみクローズ処理を行う
          if (Responding) {
            NdSettingPerformExit exit = new NdSettingPerformExit();
            exit.Call();
          } else {
            m_ConfigProcess.Kill();
            m_ConfigProcess = null;
          }
        } catch {

        }
      }
    }

    /// <summary>
    /// 準備状態の判定
    /// </summary>
    /// <returns>trueの場合は準備完了</returns>
    public bool IsReady() {
      // The lock orders this read after the thread's write. While the thread holds the lock during
      // launch and retries, this call waits.
      lock (m_Lock) {
        return m_IsReady;
      }
    }
    #endregion Public methods

    #region Private methods
    /// <summary>
    /// 対応するプロセスを更新
    /// </summary>
    public void UpdateCorrespondingProcess() {
      // If a running matching helper is found, it replaces the ended one. If none is found, the
      // ended process stays held and IsReady is unchanged.
      if (HasExited) {
        lock (m_Lock) {
          Process process = GetNdSettingProcess();
          if (Argument.IsNotNull(process)) {
            m_ConfigProcess = process;
          }
        }
      }
    }

    /// <summary>
    /// スレッドを開始する
    /// 設定ファイルから表示言語を取得しアプリケーションごとに適用する（会社名）
    /// </summary>
    private void StartTread() {
      // Any exception ends the thread silently. If it comes before the lock block, m_IsReady stays
      // false and no helper is started.
      try {
        // 起動するアプリケーションの表示言語設定
        if (EDAConstants.Language != "auto") {
          // "auto" keeps the thread's default culture. Any other value also sets the culture that
          // GetAcceptLanguage reads later, and an unknown culture name throws, which ends the
          // thread.
          Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
          Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
        }

        // 名刺管理アプリケーションの起動要求
        bool initialize = false;

        // コンフィグファイル
        string linkConfigFilePath = Path.Combine(GetConfigPath(), "LinkParams.xml");
        XmlDocument linkConfigFile = new XmlDocument();
        // LinkParams.xml is rebuilt when it is missing or is not well-formed XML.
        if (File.Exists(linkConfigFilePath)) {
          try {
            linkConfigFile.Load(linkConfigFilePath);
          } catch (XmlException) {
              initialize = true;

          }
        } else {
          initialize = true;
        }

        if (initialize) {
          // 名刺管理アプリケーション起動設定ファイルの初期化（リソースからコピー）
          string resourceConfigFilePath = Path.Combine(GetConfigPath(), @"Resources\Default\enres102.dat");
          if (File.Exists(resourceConfigFilePath)) {
            // The bundled enres102.dat overwrites LinkParams.xml. If that resource is absent too,
            // the thread returns without starting the helper, so IsReady stays false.
            File.Copy(resourceConfigFilePath, linkConfigFilePath, true);
          } else {
            return;
          }
          linkConfigFile.Load(linkConfigFilePath);
        }

        string title = string.Empty;

        #region OemSupport Hook for customize run client title
        // The title from the OEM hook becomes the value attribute of the first AppName element.
        // The attribute is created if it is missing.
        OEMSupportUtility.GetOemTitle(out title);

        var appName = linkConfigFile.GetElementsByTagName("AppName");
        if (appName != null) {
          if (appName.Item(0).Attributes.GetNamedItem("value") == null) {
            XmlAttribute value = linkConfigFile.CreateAttribute("value");
            value.Value = title;
            appName.Item(0).Attributes.Append(value);
          } else {
            appName.Item(0).Attributes.GetNamedItem("value").Value = title;
          }
        }
        #endregion OemSupport Hook

        // The first ExecName element gets this executable's file name, without its directory.
        var exeName = linkConfigFile.GetElementsByTagName("ExecName");
        if (exeName != null) {
          if (exeName.Item(0).Attributes.GetNamedItem("value") == null) {
            XmlAttribute value = linkConfigFile.CreateAttribute("value");
            value.Value = Path.GetFileName(Application.ExecutablePath);
            exeName.Item(0).Attributes.Append(value);
          } else {
            exeName.Item(0).Attributes.GetNamedItem("value").Value = Path.GetFileName(Application.ExecutablePath);
          }
        }

        // Saving happens before the helper is located or launched, so a newly launched helper
        // starts with the updated values.
        linkConfigFile.Save(linkConfigFilePath);
        // 名刺管理アプリケーション起動オプションファイル更新
        XmlDocument optConfigFile = new XmlDocument();
        // Options.xml sits under the user's roaming application data folder. It gets the same
        // rebuild-when-missing-or-malformed rule as LinkParams.xml.
        string optConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Mivolix\Mivolix Device Admin\Options.xml");
        // コンフィグファイル
        bool createNewOption = false;
        if (File.Exists(optConfigFilePath)) {
          try {
            optConfigFile.Load(optConfigFilePath);
          } catch (XmlException) {
            createNewOption = true;
          }
        } else {
          createNewOption = true;
        }

        if (createNewOption) {
          // オプション設定ファイルの初期化（リソースからコピー）
          string resourceOptConfigFilePath = Path.Combine(GetConfigPath(), @"Resources\Default\enres101.dat");
          if (File.Exists(resourceOptConfigFilePath)) {
            File.Copy(resourceOptConfigFilePath, optConfigFilePath, true);
          } else {
            return;
          }
          // ファイルが出来上がっただけなので中身を触る
          using (var configFile = new StreamReader(optConfigFilePath, true)) {
            string text = configFile.ReadToEnd();
            if (text != "") {
              text = text.Replace("Configs", "Options");
            }

            // The reader is closed before the writer opens the same path for overwriting.
            configFile.Close();

            using (var optionFile = new StreamWriter(optConfigFilePath, false, System.Text.Encoding.UTF8)) {
              optionFile.Write(text);
              optionFile.Close();
            }
          }

          optConfigFile.Load(optConfigFilePath);
        }

        //言語
        var language = optConfigFile.GetElementsByTagName("AcceptLanguage");
        // The first AcceptLanguage element's value attribute is set, or created, from
        // GetAcceptLanguage.
        if (language.Item(0).Attributes.GetNamedItem("value") == null) {
          XmlAttribute value = optConfigFile.CreateAttribute("value");
          value.Value = GetAcceptLanguage();
          language.Item(0).Attributes.Append(value);
        } else {
          language.Item(0).Attributes.GetNamedItem("value").Value = GetAcceptLanguage();
        }


        optConfigFile.Save(optConfigFilePath);

        // The lock is held through the launch and the retry loop. IsReady and
        // UpdateCorrespondingProcess block until the launch and retry loop finish.
        lock (m_Lock) {
          // 念のため存在チェック
          m_ConfigProcess = GetNdSettingProcess();
          if (Argument.IsNotNull(m_ConfigProcess)) {
            m_IsReady = true;
            // 起動済みの場合
          } else {
            // アプリケーションの起動
            string configApplication = Path.Combine(GetConfigPath(), "ENConfig.exe");
            if (File.Exists(configApplication)) {
              // When EDAConstants.ENConfigDbg is set, the helper is launched with the "-dbg"
              // argument.
              if (EDAConstants.ENConfigDbg) {
                m_ConfigProcess = Process.Start(configApplication, "-dbg");
              } else {
                m_ConfigProcess = Process.Start(configApplication);
              }
            }

            // If ENConfig.exe is missing, m_ConfigProcess stays null and m_IsReady stays false.
            if (Argument.IsNotNull(m_ConfigProcess)) {
              // 起動確認
              NdSettingPerform perform = new NdSettingPerformAck();
              // Up to 6 tries with a 5000 ms sleep after each failed try, so about 30 seconds at
              // most. m_IsReady becomes true after the loop even if no acknowledgement succeeded.
              for (int index = 0; index < MAX_RETRY_COUNT; index++) {
                if (HasExited == false && Responding && perform.Call() == 0) {
                  break;
                }
                Thread.Sleep(WAIT_TIME);
              }
              m_IsReady = true;
            }
          }
        }
      } catch (Exception) {
      }
    }

    /// <summary>
    /// 名刺管理アプリケーションの設定ファイル格納先取得
    /// </summary>
    /// <returns>格納先</returns>
    public static string GetConfigPath() {
      // The folder is "Config" beside the entry assembly. For example, Main.exe in folder D gives
      // D\Config.
      return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Config");
    }

    /// <summary>
    /// コンフィグソフトで使用する言語のパラメータを取得
    /// </summary>
    /// <returns></returns>
    private string GetAcceptLanguage() {
      // Languages other than Chinese and Portuguese pass on their two-letter code, for example
      // "ja". For "zh" and "pt" the full UI culture name is mapped through
      // ConfigLanguageConverter, for example "zh-CHS" becomes "zh-CN" and "pt-PT" becomes "pt".
      string acceptLanguage = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
      if (acceptLanguage.CompareTo("zh") == 0 || acceptLanguage.CompareTo("pt") == 0) {
        string uiCulture = Thread.CurrentThread.CurrentUICulture.Name;

        if (ConfigLanguageConverter.TryGetValue(uiCulture, out acceptLanguage)) {
        } else {
          // An unmapped Chinese name tries its parent culture's name in the table. An unmapped
          // name, Chinese or Portuguese, otherwise passes through unchanged.
          if (uiCulture.StartsWith("zh") && Thread.CurrentThread.CurrentUICulture.Parent != null) {
            string parentUICulture = Thread.CurrentThread.CurrentUICulture.Parent.Name;
            if (ConfigLanguageConverter.TryGetValue(parentUICulture, out acceptLanguage)) {
            } else {
              acceptLanguage = uiCulture;
            }
          } else {
            acceptLanguage = uiCulture;
          }
        }
      }
      return acceptLanguage;
    }

    /// <summary>
    /// 名刺管理アプリケーションのプロセス取得
    /// フルパスで指定したパスと一致する。
    /// （起動済みファイルを取得する為）
    /// </summary>
    /// <returns>名刺管理アプリケーションのプロセス、一致しない場合はnull</returns>
    private Process GetNdSettingProcess() {
      try {
        Process process = null;
        string path = Path.Combine(GetConfigPath(), "ENConfig.exe");
        // Candidates are found by process name, then filtered by the full executable path.
        Process[] processes = Process.GetProcessesByName("ENConfig");
        foreach (Process tmpProcess in processes) {
          // Matching on the full path skips helpers with the same name started from another
          // folder; a helper whose module cannot be read, such as another user's, is skipped.
          string fileName;
          try {
            fileName = tmpProcess.MainModule.FileName;
          } catch (System.ComponentModel.Win32Exception) {
            continue;
          }
          if (path.Equals(fileName)) {
            process = tmpProcess;
            break;
          }
        }

        // A matching helper is returned only if it is responding and answers an acknowledgement
        // with 0. Otherwise it is killed and null is returned, so the caller launches a fresh one.
        if (Argument.IsNotNull(process)) {
          if (process.Responding == true) {
            NdSettingPerformAck perform = new NdSettingPerformAck();
            if (perform.Call() == 0) {
              return process;
            }
          }
          process.Kill();
          process = null;
        }
      } catch {
      }

      // Null is also returned when no match exists or when any step throws.
      return null;
    }
    #endregion Private methods

   #region 定数
    /// <summary>
    /// 名刺管理アプリケーションで使用する言語のパラメータ一覧
    /// </summary>
    private static Dictionary<string, string> ConfigLanguageConverter = new Dictionary<string, string>() {
      {"zh-CHT","zh-TW"},
      {"zh-CHS","zh-CN"},
      {"pt-PT","pt"},
      {"pt-BR","pt-BR"}
    };
    #endregion
  }
}
