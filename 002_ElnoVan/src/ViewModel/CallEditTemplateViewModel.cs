/*
 * Edits the template selected in the configuration grid by running the model's edit operation
 * while the main window is disabled and a progress bar is shown. Execute works synchronously: it
 * passes the selected template's ID to the model, reads back the result and restores the window
 * through SetDefaultWindow. On success, EditTemplate_Complete has ConfigDataManager reload that
 * template's content in the configuration list. As in template creation, restoring the window
 * while a regular discovery is flagged as executing clears the flag, informs the user, ends the
 * NdSetting process and restarts the application.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using log4net;
using System.Windows;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// テンプレート編集の表示を処理するクラス
    /// </summary>
    public class CallEditTemplateViewModel : ViewModelBase
    {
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
        private View.MainWindow m_MainView;

        /// <summary>
        /// View
        /// </summary>
        private View.ConfigMainView m_ConfigMainView;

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
        /// <param name="mView">ConfigurationのView</param>
        /// <param name="cView">ConfigurationのMainのView</param>
        public CallEditTemplateViewModel(View.MainWindow mView, View.ConfigMainView cView)
        {
            m_MainView = mView;
            m_ConfigMainView = cView;

            // The Complete subscription uses an empty handler and is removed in SetDefaultWindow.
            m_CallSettingModel = new Model.CallEditTemplateModel();
            m_CallSettingModel.Complete += CallSettingModel_Complete;

            m_BindDataManager = BindDataManager.Instance;
        }

        /// <summary>
        ///テンプレート編集を行います
        /// </summary>
        /// <returns></returns>
        public void Execute()
        {
            // 待機状態
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigEdit, true);
            DoEvents();
            // Disabled during the blocking model calls and re-enabled in SetDefaultWindow on both
            // the failure and success paths.
            m_MainView.IsEnabled = false;
            m_MainView.Visibility = Visibility.Visible;

            // Precondition: the grid's selected item must be a ConfigTemplateData. Otherwise the
            // as cast yields null and the next line dereferences it after the window has already
            // been disabled.
            ConfigTemplateData templateData = m_ConfigMainView.GridConfigTemplate.SelectedItem as ConfigTemplateData;

            // Passes operation code 2 with the selected template's ID and an empty log ID.
            m_CallSettingModel.SetTemplateItem(2, templateData.TemplateId.ToString(),"");
            // On failure the result is not read and the configuration list is left unchanged.
            if (m_CallSettingModel.DoSetting() == false)
            {
                MessageBox.Show(m_MainView, Resources.Index1263, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                SetDefaultWindow();
                return;
            }

            // テンプレート結果取得
            m_CallSettingModel.UpdateSettingTemplateResult();

            // 結果抽出
            m_newTemplate = m_CallSettingModel.GetSettingTemplateResult();

            // 元に戻す
            SetDefaultWindow();

            //編集テンプレートをコンフィグリストに反映する
            EditTemplate_Complete();
        }

        /// <summary>
        /// テンプレート設定を中止する
        /// </summary>
        public void Stop()
        {
            // Only forwards to the model; Execute restores the window after the model returns.
            m_CallSettingModel.StopSettig();
        }

        /// <summary>
        /// 画面の状態を前の状態にもどす
        /// </summary>
        private void SetDefaultWindow()
        {
            // 作業中の除外処理
            m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.ConfigEdit, false);
            DoEvents();
            m_MainView.IsEnabled = true;
            m_MainView.Visibility = Visibility.Visible;


            m_CallSettingModel.Complete -= CallSettingModel_Complete;

            RegularDiscoveryViewModel regularDiscoveryViewModel = RegularDiscoveryViewModel.Instance;
            // Because Execute calls SetDefaultWindow before EditTemplate_Complete, this branch
            // runs before the edited template is refreshed in the list.
            if (regularDiscoveryViewModel != null && regularDiscoveryViewModel.IsExecutingDiscover)
            {
                regularDiscoveryViewModel.IsExecutingDiscover = false;
                MessageBox.Show(m_MainView, string.Format(Resources.Index2814, Resources.Index2805) + "\n" + Resources.Index1320, 
                    BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                Common.NdSettingProcess.GetInstance().ExitNdSetting();
                App.Application_Restart();
            }
        }

        /// <summary>
        /// テンプレート編集をコンフィグリストに反映する
        /// </summary>
        private void EditTemplate_Complete()
        {
            // A Result of 0 is treated as success. The existing entry is updated by ID rather than
            // added, unlike template creation.
            if (m_newTemplate.Result == 0)
            {       // 成功時                
                // テンプレートIDを取得
                string tmpId = m_newTemplate.TemplateId;

                // データベースからテンプレート一覧を取得し、コンフィグ側のテンプレート一覧を更新する
                DataManager.UpdateTemplateContent(tmpId);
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
