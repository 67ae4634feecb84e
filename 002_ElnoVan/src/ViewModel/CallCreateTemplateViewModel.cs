/*
 * Creates a new template by running the model's create operation while the main window is disabled
 * and a progress bar is shown. Execute works synchronously: it starts the operation, reads back
 * the created template's result and restores the window through SetDefaultWindow. On success,
 * CreateTemplate_Complete then asks ConfigDataManager to load the new template into the
 * configuration list. If a regular discovery is flagged as executing when the window is restored,
 * SetDefaultWindow clears the flag, informs the user, ends the NdSetting process and restarts the
 * application.
 */
using ElnoVan.Common;
using ElnoVan.Properties;
using log4net;
using System.Windows;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// テンプレート作成画面の表示等を行うクラスです
    /// </summary>
    public class CallCreateTemplateViewModel : ViewModelBase
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// モデルクラス
        /// </summary>
        private Model.CallSettingModel m_CallSettingModel;

        /// <summary>
        /// 共有データ操作クラス
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// View
        /// </summary>
        private View.MainWindow m_View;

        /// <summary>
        /// 新規作成テンプレートリスト
        /// </summary>
        private Model.CallSettingModel.ResultTemplateInfo m_newTemplate;


        /// <summary>
        /// コンフィギュレーション共通データ管理クラスを取得する
        /// </summary>
        private ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="view"></param>
        public CallCreateTemplateViewModel(View.MainWindow view) : base()
        {
            m_View = view;

            // The Complete subscription uses an empty handler and is removed in SetDefaultWindow.
            m_CallSettingModel = new Model.CallCreateTemplateModel();
            m_CallSettingModel.Complete += CallSettingModel_Complete;

            m_BindDataManager = BindDataManager.Instance;
        }

        /// <summary>
        /// デバイス設定を実行する
        /// </summary>
        /// <returns></returns>
        public void Execute()
        {
            // 待機状態
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigCreate, true);
            DoEvents();
            // The window stays disabled during the blocking model calls and is re-enabled in
            // SetDefaultWindow on both the failure and success paths.
            m_View.IsEnabled = false;
            m_View.Visibility = Visibility.Visible;



            // テンプレート設定（NetDevice設定を行う）
            m_CallSettingModel.SetTemplateItem(1, "", "");
            // On failure the template result is never read, so CreateTemplate_Complete does not
            // run.
            if (m_CallSettingModel.DoSetting() == false)
            {
                MessageBox.Show(m_View, Resources.Index497, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }
            // テンプレート結果取得
            m_CallSettingModel.UpdateSettingTemplateResult();

            // 結果抽出
            m_newTemplate = m_CallSettingModel.GetSettingTemplateResult();

            // 元に戻す
            SetDefaultWindow();

            // テンプレート作成後時の表示更新(DBが作成されているか確認してから)
            CreateTemplate_Complete();
        }

        /// <summary>
        /// テンプレート設定を中止する
        /// </summary>
        public void Stop()
        {
            // Only forwards to the model; the window is restored by Execute's own SetDefaultWindow
            // call once the model returns.
            m_CallSettingModel.StopSettig();
        }

        /// <summary>
        /// 画面の状態を前の状態にもどす
        /// </summary>
        private void SetDefaultWindow()
        {
            // 作業中の除外処理
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigCreate, false);
            DoEvents();
            m_View.IsEnabled = true;
            m_View.Visibility = Visibility.Visible;


            m_CallSettingModel.Complete -= CallSettingModel_Complete;

            RegularDiscoveryViewModel regularDiscoveryViewModel = RegularDiscoveryViewModel.Instance;
            // Because Execute calls SetDefaultWindow before CreateTemplate_Complete, this branch
            // runs before the new template is added to the configuration list.
            if (regularDiscoveryViewModel != null && regularDiscoveryViewModel.IsExecutingDiscover)
            {
                regularDiscoveryViewModel.IsExecutingDiscover = false;
                MessageBox.Show(m_View, string.Format(Resources.Index2814, Resources.Index2805) + "\n" + Resources.Index1320,
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                Common.NdSettingProcess.GetInstance().ExitNdSetting();
                App.Application_Restart();
            }
        }

        /// <summary>
        /// テンプレートが作成された時の表示を更新する
        /// </summary>
        private void CreateTemplate_Complete()
        {
            // A Result of 0 is treated as success. Any other value leaves the configuration list
            // unchanged.
            if (m_newTemplate.Result == 0)
            {       // 成功時                
                // テンプレートIDを取得
                string templateId = m_newTemplate.TemplateId;

                // データベースからテンプレート一覧を取得し、コンフィグ側のテンプレート一覧を更新する
                DataManager.GetAndAddTemplate(templateId);
            }
        }

        /// <summary>
        /// 機器モデルクラス イベントハンドラ
        /// </summary>
        /// <param name="sender">呼出元</param>
        /// <param name="e">イベント引数</param>
        private void CallSettingModel_Complete(object sender, Model.CallSettingModel.AfterSettingStateArgs e)
        {
        }
    }
}
