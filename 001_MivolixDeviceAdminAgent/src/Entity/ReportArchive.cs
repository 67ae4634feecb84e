using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// レポートアーカイブ データクラス
    /// </summary>
    public class ReportArchive : IDatabaseEntity {

		#region プロパティ
		/// <summary>ID（レポートアーカイブID）</summary>
		public long Id                       { get; set; }
		/// <summary>レポート名</summary>
		public String ReportName             { get; set; }
		/// <summary>グループ名</summary>
		public String GroupName              { get; set; }
		/// <summary>宛先アドレス</summary>
		public String MailAddress            { get; set; }
		/// <summary>メールタイトル</summary>
		public String MailSubject            { get; set; }
		/// <summary>メール本文</summary>
		public string MailBody               { get; set; }
        /// <summary>アーカイブファイル名</summary>
        public String FileName               { get; set; }
        /// <summary>アーカイブ格納フラグ</summary>
        public Int64 HasArchive              { get; set; }
        /// <summary>CSV</summary>
        public String Csv                    { get; set; }
		/// <summary>HTML</summary>
		public String Html                   { get; set; }
		/// <summary>PDF</summary>
		public String Pdf                    { get; set; }
		/// <summary>登録日時</summary>
		public Nullable<DateTime> CreatedDatetime     { get; set; }
		/// <summary>レポート種別</summary>
		public Int32 ReportType              { get; set; }
        /// <summary>レポート区切り文字コード</summary>
        public Int32 CsvDelimiter { get; set; }
        /// <summary>出力言語</summary>
        public String CultureName            { get; set; }
		/// <summary>フォーマット名</summary>
		public String Format                 { get; set; }
		#endregion
	}
}
