/*
 * Holds the report name typed on the name screen, copies each value into the schedule data, and
 * forwards focus requests to the view.
 */
using ElnoVan.Common;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// レポート機能の「レポート名の指定」画面に対する処理を担当する上位論理クラスです。
    /// </summary>
    public class SpecifyReportNameViewModel : ViewModelBase
    {
        private SpecifyReportName View;
        private string _ReportName;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="view">
        /// 「レポート名の指定」画面（Viewのインスタンス）です。
        /// </param>
        public SpecifyReportNameViewModel(SpecifyReportName view)
        {
            View = view;
        }

        /// <summary>
        /// 「レポート名の指定」画面に入力するテキストを取得/設定します。
        /// </summary>
        public string ReportName
        {
            get
            {
                return _ReportName;
            }
            set
            {
                // The getter returns this local copy; the schedule value is never read back, so a
                // name set elsewhere in Schedule is not shown here.
                _ReportName = value;
                GenerateReportViewModel.Data.Schedule.ReportName = value;
                // Raised after both copies are updated, so a binding reads the new name.
                RaisePropertyChanged("ReportName");
            }
        }

        /// <summary>
        /// 「レポート名の指定」画面に対して入力箇所にフォーカスするように依頼します。
        /// </summary>
        public void SetFocusTextBoxReportName()
        {
            // When no view was given, the focus request does nothing.
            if (View != null)
            {
                View.SetFocusTextBoxReportName();
            }
        }

    }
}
