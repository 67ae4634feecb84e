/*
 * Saves one device's settings as a new template and then adds the result to the shared
 * configuration data. Execute marks the SaveAsTemplate command as running, shows the progress bar
 * and disables the main window. It then drives the model in order: SetInputItemDict,
 * SetTemplateItem, DoSetting, and finally the two result calls. On either failure path it shows an
 * error box and restores the window through SetDefaultWindow before returning. On success it
 * restores the window first and only then registers the new template. SetTargetDevice must be
 * assigned before Execute, because that device is the only one put into the request.
 */
using System.Collections;
using System.Reflection;
using System.Windows;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.View;
using log4net;
using static ElnoVan.Model.CallSettingModel;

namespace ElnoVan.ViewModel
{
    public class CallSaveAsTemplateViewModel : ElnoVan.Common.ViewModelBase
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private CallSettingModel m_CallSettingModel;
        private BindDataManager m_BindDataManager;
        private MainWindow m_MainView;

        private DataGridDevice m_targetDevice;
        /// <summary>
        /// Filled only on the success path of Execute, after DoSetting returns true.
        /// SaveAsTemplate_Complete reads its Result and TemplateId.
        /// </summary>
        private CallSettingModel.ResultTemplateInfo m_newTemplate;

        private ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }

        public CallSaveAsTemplateViewModel(MainWindow mView)
        {
            m_MainView = mView;

            // The field holds a CallSaveAsTemplateModel behind the CallSettingModel type. Its
            // Complete handler is attached only here and is detached in SetDefaultWindow, so later
            // Execute calls on the same instance run without it.
            m_CallSettingModel = new CallSaveAsTemplateModel();
            m_CallSettingModel.Complete += new AfterSettingStateArgsEventHandler(CallSettingModel_Complete);
            m_BindDataManager = BindDataManager.Instance;
        }

        #region 非公開
        #region [プロパティ]

        public DataGridDevice SetTargetDevice
        {
            get { return m_targetDevice; }
            set { m_targetDevice = value; }
        }

        #endregion

        #region [設定実行]
        public void Execute()
        {
            // 実行機能 Config[SaveAsTemplate]
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.SaveAsTemplate;
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigSaveAs, true);

            // View更新
            DoEvents();
            //----------------------
            m_MainView.IsEnabled = false;
            m_MainView.Visibility = Visibility.Visible;

            // Dictionary作成
            ArrayList SetDevices = new ArrayList();
            // The model takes an ArrayList of devices. Here it holds exactly one entry, the target
            // device, which is null if SetTargetDevice was never assigned.
            SetDevices.Add(m_targetDevice);
            if (!m_CallSettingModel.SetInputItemDict(SetDevices))
            {
                // テンプレート保存 エラー
                System.Windows.MessageBox.Show(m_MainView, Resources.Index497, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                // 新規登録結果表示(失敗)
                this.SetDefaultWindow();
                return;
            }

            // TemplateInfo作成
            m_CallSettingModel.SetTemplateItem(0, "", "");

            // 設定要求実行(※時間がかかる可能性あり)
            if (!m_CallSettingModel.DoSetting())
            {
                // テンプレート保存 エラー
                System.Windows.MessageBox.Show(m_MainView, Resources.Index497, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                // 新規登録結果表示(失敗)
                this.SetDefaultWindow();
                return;
            }

            // 戻り値(テンプレート登録結果)受け取り
            m_CallSettingModel.UpdateSettingTemplateResult();
            m_newTemplate = m_CallSettingModel.GetSettingTemplateResult();


            // The window is restored before the template is added. That means SetDefaultWindow's
            // regular-discovery check, and any restart it requests, happen before
            // GetAndAddTemplate. Once SetDefaultWindow returns, Execute still goes on to
            // SaveAsTemplate_Complete.
            this.SetDefaultWindow();

            this.SaveAsTemplate_Complete();
        }

        #endregion

        #region [設定中断]
        public void Stop()
        {
            // Forwards the stop request to the same model instance that Execute drives. Nothing
            // here resets the command state, the progress bar or the window.
            m_CallSettingModel.StopSettig();
        }

        #endregion

        /// <summary>
        /// 画面の初期化(API実行待ちだったら解除する)
        /// </summary>
        private void SetDefaultWindow()
        {
            // 実行機能 Idle
            m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;
            // Undoes the steps Execute took at its start: the command goes back to Idle, the
            // progress bar is hidden and the main window is re-enabled. This runs on both failure
            // paths and on success.
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigSaveAs, false);

            // View更新
            DoEvents();
            //----------------------
            m_MainView.IsEnabled = true;
            m_MainView.Visibility = Visibility.Visible;

            // 完了イベントの登録を解除する
            m_CallSettingModel.Complete -= new AfterSettingStateArgsEventHandler(CallSettingModel_Complete);

            //[定期探索]で別名テンプレート設定が動いている場合は終了させる
            RegularDiscoveryViewModel regularDiscoverViewModel = RegularDiscoveryViewModel.Instance;
            // When regular discovery is flagged as executing, the flag is cleared and an
            // information message built from resource strings is shown. The network setting is
            // then exited and an application restart is requested. The return leaves only this
            // method.
            if (regularDiscoverViewModel != null)
            {
                if (regularDiscoverViewModel.IsExecutingDiscover)
                {
                    regularDiscoverViewModel.IsExecutingDiscover = false;
                    System.Windows.MessageBox.Show(m_MainView, string.Format(ElnoVan.Properties.Resources.Index2814, ElnoVan.Properties.Resources.Index2805) + "\n" + ElnoVan.Properties.Resources.Index1320,
                        BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);

                    // ネットワーク設定を解除して、EDAを再起動する
                    Common.NdSettingProcess ndSetting = Common.NdSettingProcess.GetInstance();
                    ndSetting.ExitNdSetting();
                    App.Application_Restart();
                    return;
                }
            }
        }

        /// <summary>
        /// 別名設定完了時の対応
        /// </summary>
        private void SaveAsTemplate_Complete()
        {
            // TemplateInfoの反映と表示情報の更新
            // --> 成功時のみ実行
            if (m_newTemplate.Result == 0)
            {
                // A Result of 0 is treated as success. Only then is the new template id passed to
                // GetAndAddTemplate, which adds it to the shared ConfigDataManager.
                string tId = m_newTemplate.TemplateId;
                DataManager.GetAndAddTemplate(tId);
            }
        }


        /// <summary>
        /// 別名保存完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CallSettingModel_Complete(object sender, CallSettingModel.AfterSettingStateArgs e)
        {           
        }
        #endregion
    }


}
