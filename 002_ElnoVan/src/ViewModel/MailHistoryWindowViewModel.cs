/*
 * Exposes BindDataManager's shared mail history address list for the history window to bind to.
 */
using ElnoVan.Common;
using ElnoVan.Data;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// メール送信履歴ウィンドウのビューモデル
    /// </summary>
    public class MailHistoryWindowViewModel : ViewModelBase
    {
        /// <summary>履歴のアドレス一覧</summary>
        public MailHistoryData MailList
        {
            get { return BindDataManager.Instance.MailHistory; }
        }
    }
}
