/*
 * Supplies the tree's two item labels, each a resource text followed by a count in parentheses,
 * and lets callers raise change notices so bindings read the labels again.
 */
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// レポート機能左ブロックツリーの表示に関する制御を担当する上位論理クラスです。
    /// </summary>
    public class ReportTreeViewModel : ViewModelBase
    {
        /// <summary>
        /// レポートデータドメインインスタンスを取得します。
        /// </summary>
        private ReportDataManager DataManager
        {
            get
            {
                // Shared singleton instance, read afresh on each access.
                return ReportDataManager.Instance;
            }
        }

        /// <summary>
        /// レポートツリーのViewインスタンスを取得/設定します。
        /// </summary>
        public ReportTreeView View
        {
            get;
            set;
        }

        /// <summary>
        /// 予約済みレポートアイテムの名称を取得します。
        /// </summary>
        public string ScheduledReportItemName
        {
            get
            {
                // Needs View, its MainViewModel and ReportMainViewModel to be set; with a count of
                // 3 the label ends in " (3)".
                return Resources.Index1000 + " (" + View.MainViewModel.ReportMainViewModel.AvailableScheduleCount + ")";
            }
        }

        /// <summary>
        /// 保存済みレポートアイテムの名称を取得します。
        /// </summary>
        public string ArchivedReportItemName
        {
            get
            {
                // The count comes from the data manager rather than from View, so this label does
                // not depend on View being set.
                return Resources.Index331 + " (" + DataManager.ArchivedReportCount + ")";
            }
        }

        /// <summary>
        /// 予約済みレポートアイテム名プロパティを通知します。
        /// </summary>
        public void UpdateScheduledReportItemName()
        {
            // The label is built on each read, so callers call this after the count changes to
            // make bindings fetch it again.
            RaisePropertyChanged("ScheduledReportItemName");
        }

        /// <summary>
        /// 保存済みレポートアイテム名プロパティを通知します。
        /// </summary>
        public void UpdateArchivedReportItemName()
        {
            RaisePropertyChanged("ArchivedReportItemName");
        }
    }
}
