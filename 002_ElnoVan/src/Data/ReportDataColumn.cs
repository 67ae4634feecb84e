using ElnoVan.Properties;

namespace ElnoVan.Data
{
    /// <summary>
    /// レポートページのDataGridに表示する列の情報（集計列以外）を保持するクラス
    /// </summary>
    public class ReportDataColumn
    {
        /// <summary>
        /// 列の名称のみを指定して列情報を作成する
        /// </summary>
        /// <param name="name"></param>
        public ReportDataColumn(string name)
        {
            // There is no group, so the indented name equals the plain name.
            ColumnGroupName = "";

            ColumnDisplayName = name;
            IndentColumnDisplayName = name;
        }

        /// <summary>
        /// グループと列の名称を指定して列情報を作成する
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        public ReportDataColumn(string group, string name)
        {
            ColumnGroupName = group;

            ColumnDisplayName = name;
            // A null or empty group gives no prefix; otherwise, for example, "A" becomes " - A".
            // The interval and total subclasses append a suffix to the group, so even an empty
            // group arrives non-empty and always gets the prefix.
            IndentColumnDisplayName = string.IsNullOrEmpty(group) ? name : " - " + name;
        }

        /// <summary>
        /// グループの名称
        /// </summary>
        public string ColumnGroupName { get; set; }

        /// <summary>
        /// 列の省略名
        /// 例）印刷枚数
        /// </summary>
        public string ColumnDisplayName { get; set; }

        /// <summary>
        /// グループに属する列はインデントをつけた名称
        /// 例） - 印刷枚数
        /// </summary>
        public string IndentColumnDisplayName { get; set; }
    }

    /// <summary>
    /// レポートページのDataGridに表示する時系列列の情報を保持するクラス
    /// </summary>
    public class IntervalReportDataColumn : ReportDataColumn
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="IntervalReportDataColumn"/> class.
        /// </summary>
        /// <param name="name">
        ///     The name.
        /// </param>
        public IntervalReportDataColumn(string name) : base(name)
        {
        }

        /// <summary>
        /// 列の名称とグループを指定して時系列列情報を作成する
        /// </summary>
        /// <param name="group">
        /// 例）子機詳細
        /// </param>
        /// <param name="name">
        /// 例）カスタマイズ
        /// </param>
        public IntervalReportDataColumn(string group, string name) : base(group + " (" + Resources.Index370 + ")", name + " (" + Resources.Index370 + ")")
        {
        }
    }

    /// <summary>
    /// レポートページのDataGridに表示する集計列の情報を保持するクラス
    /// </summary>
    public class TotalReportDataColumn : ReportDataColumn
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="TotalReportDataColumn"/> class.
        /// </summary>
        /// <param name="name">
        ///     The name.
        /// </param>
        public TotalReportDataColumn(string name) : base(name)
        {
        }

        /// <summary>
        /// 列の名称とグループを指定して集計列情報を作成する
        /// </summary>
        /// <param name="group">
        /// 例）子機詳細
        /// </param>
        /// <param name="name">
        /// 例）カスタマイズ
        /// </param>
        public TotalReportDataColumn(string group, string name) : base(group + " (" + Resources.Index2402 + ")", name + " (" + Resources.Index2402 + ")")
        {
        }
    }
}
