/*
 * Builds the labelled counts shown in the alert tree. Each text is a resource label followed by a
 * count in parentheses, read from the shared AlertDataManager. AlertMainViewModel calls
 * UpdateAlertTreeText or UpdateLogTreeText after changes, UpdateAlertTreeView does both, and the
 * constructor fills every text once.
 */
using System.Windows;

using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    // アラート検索ツリーのデータモデル
    //-----------------------------------------------------------------
    public class AlertTreeViewModel : ViewModelBase
    {
        // アラートツリーの大元テキスト
        //-------------------------------------------------------------
        public string TextAlertRoot { get; private set; }

        // 全てのアラートのテキスト
        //-------------------------------------------------------------
        public string TextAlertAll { get; private set; }

        // 購読しているアラートのテキスト
        //-------------------------------------------------------------
        public string TextAlertSubscribed { get; private set; }

        // 購読していないアラートのテキスト
        //-------------------------------------------------------------
        public string TextAlertUnsubscribed { get; private set; }

        // アラートログ
        //-------------------------------------------------------------
        public string TextAlertLogs { get; private set; }

        // アラートデータ管理者
        //-------------------------------------------------------------
        public AlertDataManager DataManager
        {
            get { return AlertDataManager.Instance; }
        }

        // アラートの総数
        //-------------------------------------------------------------
        public int NumAllAlerts
        {
            // These counts are read live on each access, so the texts are only as current as the
            // last time they were rebuilt.
            get { return DataManager.AlertListCount; }
        }

        // 購読しているアラート数
        //-------------------------------------------------------------
        public int NumSubscribedAlerts
        {
            get { return DataManager.AlertListSubscribedCount; }
        }

        // アラートログの総数
        //-------------------------------------------------------------
        public int NumAlertLogs
        {
            get { return DataManager.AlertLogListCount; }
        }

        // アラートのテキスト表示をバインドする
        //-------------------------------------------------------------
        public MainViewModel MainViewModel { get; set; }

        // アラートビュー
        //-------------------------------------------------------------
        public View.AlertTreeView View { get; set; }

        // コンストラクタ
        //-------------------------------------------------------------
        public AlertTreeViewModel()
        {
            // Fills the texts at construction from the data manager's counts at that moment; none
            // of this class's methods use MainViewModel or View.
            UpdateAlertTreeView();
        }

        // アラート/ログ数テキストの再描画
        //-------------------------------------------------------------
        public void UpdateAlertTreeView()
        {
            UpdateAlertTreeText();
            UpdateLogTreeText();
        }

        // アラート数テキストの再描画
        //-------------------------------------------------------------
        public void UpdateAlertTreeText()
        {
            TextAlertRoot         = Properties.Resources.Index270;
            TextAlertAll          = string.Format("{0} ({1})", Properties.Resources.Index271, NumAllAlerts);
            TextAlertSubscribed   = string.Format("{0} ({1})", Properties.Resources.Index272, NumSubscribedAlerts);
            // The unsubscribed count is derived, not stored; for example, 10 alerts with 3
            // subscribed gives 7.
            TextAlertUnsubscribed = string.Format("{0} ({1})", Properties.Resources.Index273, NumAllAlerts - NumSubscribedAlerts);

            // The setters are private auto-properties that raise nothing, so each text is
            // announced here for bindings to re-read.
            RaisePropertyChanged("TextAlertRoot");
            RaisePropertyChanged("TextAlertAll");
            RaisePropertyChanged("TextAlertSubscribed");
            RaisePropertyChanged("TextAlertUnsubscribed");
        }

        // ログ数テキストの再描画
        //-------------------------------------------------------------
        public void UpdateLogTreeText()
        {
            // Independent of the alert texts, so a change to the logs needs only this call.
            TextAlertLogs = string.Format("{0} ({1})", Properties.Resources.Index192, NumAlertLogs);

            RaisePropertyChanged("TextAlertLogs");
        }
    }
}
