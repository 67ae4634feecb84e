/*
 * Shared groundwork for building PDF reports with Spire.Pdf. It picks a set of fonts for the
 * current UI culture and keeps them in protected fields, sizes A3-based pages by column count, and
 * draws the logo and title bar, the header grid, group names and page numbers. It also merges
 * separately saved PDF parts, returns a file as Base64 and deletes temporary files with retries. A
 * SetFont method must run before any drawing method and before CleanupPdfResources, because those
 * use the font fields directly. The drawing helpers take a start point and return the point just
 * below what they drew, so callers chain them down the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using log4net;
using Spire.Pdf;
using Spire.Pdf.Grid;
using Spire.Pdf.Graphics;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Has no constructor of its own, so every font field stays null until SetFont or one of the
    /// SetFont_xx methods assigns it.
    /// </summary>
    public class PdfReportBuilderBase
    {
        /// <summary>
        /// ヘッダー：帳票名
        /// </summary>
        protected PdfFontBase m_ReportHeaderReportNameFont;
        /// <summary>
        /// ヘッダー：デバイスルートグループ ラベル部分
        /// ヘッダー：抽出条件 ラベル部分
        /// </summary>
        protected PdfFontBase m_ReportHeaderItemFont;
        /// <summary>
        /// ヘッダー：デバイスルートグループ データ部分
        /// </summary>
        protected PdfFontBase m_ReportHeaderDataFont;
        /// <summary>
        /// グループのフォント
        /// </summary>
        protected PdfFontBase m_GroupHeaderFont;
        /// <summary>
        /// 一覧ヘッダー情報of導入済みアドオン一覧表 item
        /// </summary>
        protected PdfFontBase m_GridInfoItemFont;
        /// <summary>
        /// 一覧ヘッダー情報of導入済みアドオン一覧表 data
        /// </summary>
        protected PdfFontBase m_GridInfoDataFont;
        /// <summary>
        /// 一覧ヘッダー行Item
        /// </summary>
        protected PdfFontBase m_GridHeaderFont;
        /// <summary>
        /// 一覧データの行
        /// </summary>
        protected PdfFontBase m_GridDataFont;
        /// <summary>
        /// 一覧行合計
        /// </summary>
        protected PdfFontBase m_GridDataSumFont;
        /// <summary>
        /// グループのフッタ
        /// </summary>
        protected PdfFontBase m_GroupFooterFont;
        /// <summary>
        /// レポートのフッタ
        /// </summary>
        protected PdfFontBase m_ReportFooterValueFont;
        /// <summary>
        /// PageNumのFont
        /// </summary>
        protected PdfFontBase m_PageNumFont;

        /// <summary>
        /// Combined with GetAppVersion in MergePdfFiles to build the merged document's Author, e.g.
        /// "Mivolix Device Admin v.2.5.1".
        /// </summary>
        protected string m_ProductName = "Mivolix Device Admin";
        /// <summary>
        /// Written as the merged document's Title property; it is empty unless a derived builder
        /// sets it.
        /// </summary>
        protected string m_FilePropertyTitle = string.Empty;
        protected string m_FilePropertyAuthor = string.Empty;

        /// <summary>
        /// Static, so one lock is shared by every builder instance in the process and only one
        /// merged PDF is saved at a time.
        /// </summary>
        protected static object m_LockSavePdfFile = new object();

        /// <summary>
        /// 20 points on every side; CreatePdfPage applies it to the document and adds left plus
        /// right when it works out the page width.
        /// </summary>
        protected PdfMargins m_Margin = new PdfMargins() { All = 20 };
        /// <summary>
        /// Width assumed for each data column when CreatePdfPage decides how wide a page must be.
        /// </summary>
        protected float m_WidthDataGridColumn = 120;
        /// <summary>
        /// Height given to every row of the report header grid in SetReportHeaderGrid.
        /// </summary>
        protected float m_RowHeight = 12.5f;

        protected float m_PageNumHeight = 40; // PageNumのDrawString縦方向はPdfFontのHeightが分からない為、別で高さを定義している

        // 色
        protected PdfRGBColor m_PdfColMivolixBlue = new PdfRGBColor(16, 33, 139);

        /// <summary>
        /// Pdfの描画リソースを解放
        /// </summary>
        protected void CleanupPdfResources()
        {
            // Each font is disposed without a null check, so this must only run after a SetFont
            // method has filled all twelve fields.
            m_ReportHeaderReportNameFont.Dispose();
            m_ReportHeaderItemFont.Dispose();
            m_ReportHeaderDataFont.Dispose();
            m_GroupHeaderFont.Dispose();
            m_GridInfoItemFont.Dispose();
            m_GridInfoDataFont.Dispose();
            m_GridHeaderFont.Dispose();
            m_GridDataFont.Dispose();
            m_GridDataSumFont.Dispose();
            m_GroupFooterFont.Dispose();
            m_ReportFooterValueFont.Dispose();
            m_PageNumFont.Dispose();
        }

        /// <summary>
        /// フォントの設定を行う
        /// </summary>
        protected void SetFont()
        {
            // Matches the exact specific culture name. Of the listed cultures, only ja-JP, ru-RU,
            // ko-KR, zh-CHT and zh-CHS get CJK fonts, and every other listed case ends in
            // SetFontHelvetica. Any name not listed, such as "en-GB", falls to the default branch
            // and is resolved by its parent culture.
            switch (CultureInfo.CurrentUICulture.Name)
            {
                case "ja-JP":
                    SetFont_ja_JP();
                    break;
                case "en-US":
                    SetFont_en_US();
                    break;
                case "fr-FR":
                    SetFont_fr_FR();
                    break;
                case "it-IT":
                    SetFont_it_IT();
                    break;
                case "de-DE":
                    SetFont_de_DE();
                    break;
                case "es-ES":
                    SetFont_es_ES();
                    break;
                case "ru-RU":
                    SetFont_ru_RU();
                    break;
                case "pt-BR":
                    SetFont_pt_BR();
                    break;
                case "pt-PT":
                    SetFont_pt_PT();
                    break;
                case "nl-NL":
                    SetFont_nl_NL();
                    break;
                case "ko-KR":
                    SetFont_ko_KR();
                    break;
                case "zh-CHT":
                    SetFont_zh_CHT();
                    break;
                case "zh-CHS":
                    SetFont_zh_CHS();
                    break;
                case "pl-PL":
                    SetFont_pl_PL();
                    break;
                default:
                    SetFontFromNeutralCulture();
                    break;
            }
        }

        private void SetFontFromNeutralCulture()
        {
            // Only the parent names zh-CHT and zh-CHS choose CJK fonts. Every other parent,
            // including the invariant culture's empty name, gets the Helvetica set, so text in
            // scripts that Helvetica lacks can't be drawn with these fonts.
            switch (CultureInfo.CurrentUICulture.Parent.Name)
            {
                case "zh-CHT":
                    SetFont_zh_CHT();
                    break;
                case "zh-CHS":
                    SetFont_zh_CHS();
                    break;
                default:
                    SetFontHelvetica();
                    break;
            }
        }

        /// <summary>
        /// 帳票ヘッダーのグリッド作成
        /// <remarks>
        /// <para>ロゴと帳票名部分は全レポート同じ</para>
        /// </remarks>
        /// </summary>
        /// <param name="point">描画位置</param>
        /// <param name="headerGridList">帳票ヘッダーのリスト</param>
        /// <returns>帳票ヘッダーの描画位置</returns>
        protected PointF SetReportHeaderGrid(ref PdfPageBase page, PointF point, ref PdfGrid reportHeaderGrid, List<String[]> headerGridList)
        {
            // Reference row width that the column widths are derived from: 1300 × 0.15 = 195 for
            // the label column and 1300 × 0.50 = 650 for each later column.
            float width = 1300; // 1行の最大サイズ  width(595.2～2380.8)
            // The grid is built and drawn only on this branch. When the first row has more than
            // two entries, nothing is drawn and the method returns (0,0).
            if (headerGridList.Count <= 0 || headerGridList[0].Length <= 2)
            {
                // 行を追加
                for (int i = 0; i < headerGridList.Count; i++)
                {
                    // One grid row per list entry, each fixed at m_RowHeight (12.5), so a
                    // two-entry list gives a 25-point-high grid.
                    reportHeaderGrid.Rows.Add();
                    reportHeaderGrid.Rows[i].Height = m_RowHeight;
                }
                // 列を追加
                reportHeaderGrid.Columns.Add(headerGridList[0].Length);

                // 最大の横サイズの比率 0.15割
                for (var i = 0; i < headerGridList[0].Length; i++)
                {
                    if (i == 0)
                    {
                        // Column 0 holds the label, 1300 × 0.15 = 195 points wide.
                        reportHeaderGrid.Columns[i].Width = width * 0.15f;
                    }
                    else
                    {
                        // Every column after the first gets 650 points, so a two-column header is
                        // 195 + 650 = 845 points wide.
                        reportHeaderGrid.Columns[i].Width = width * 0.50f;
                    }
                }

                // 各セルに値を格納
                for (int i = 0; i < headerGridList.Count; i++)
                {
                    // 列
                    for (int k = 0; k < headerGridList[i].Length; k++)
                    {
                        // Values are copied as they are; GetValue returns the array element at
                        // index k.
                        reportHeaderGrid.Rows[i].Cells[k].Value = headerGridList[i].GetValue(k);
                        // 項目名はテンプレートでセルのフォントが違う場合があるので調整
                        if (k == 0)
                        {
                            // The first column gets m_ReportHeaderDataFont, which is bold in every
                            // font set. The other columns get m_ReportHeaderItemFont, which is
                            // regular.
                            reportHeaderGrid.Rows[i].Cells[k].Style.Font = m_ReportHeaderDataFont;
                        }
                        else
                        {
                            reportHeaderGrid.Rows[i].Cells[k].Style.Font = m_ReportHeaderItemFont;
                        }
                    }
                }

                // セル枠の削除
                PdfBorders pdfBorders = new PdfBorders();
                // A transparent pen hides the borders, and one PdfBorders instance is shared by
                // every cell of the grid.
                pdfBorders.All = new PdfPen(Color.Transparent);
                foreach (PdfGridRow gridRow in reportHeaderGrid.Rows)
                {
                    foreach (PdfGridCell cell in gridRow.Cells)
                    {
                        cell.Style.Borders = pdfBorders;
                    }
                }

                // グリッドを描画
                var bounds = reportHeaderGrid.Draw(page, point).Bounds;
                // Returns the bottom-left corner of the drawn grid, so the next element starts
                // directly below it at the same X.
                return new PointF(bounds.X, bounds.Y + bounds.Height);
            }

            // The caller gets the origin (0,0) and must not assume anything was drawn.
            return new PointF();
        }

        /// <summary>
        /// グループ名を設定
        /// </summary>
        /// <param name="pt">描画位置</param>
        protected PointF SetGroupName(ref PdfPageBase page, PointF point, string groupName)
        {
            // グループヘッダーの描画 グループ：Root
            page.Canvas.DrawString(GlobalResources.GetString("GroupColon") + " " + groupName, m_GroupHeaderFont, new PdfSolidBrush(Color.Black), point);
            // Only Y moves, by the group header font height (a 14-point font in every set); X
            // stays the same.
            return new PointF(point.X, point.Y + m_GroupHeaderFont.Height);
        }

        /// <summary>
        /// 一時レポートファイルを格納するフォルダパスを取得する
        /// </summary>
        /// <returns>フォルダパス</returns>
        protected string GetTmpReportFolderPath()
        {
            // IO.Path.GetTempFileNameは使用しない。
            // 一時レポートディレクトリは IO.Path.GetTempPathを使用
            string tempReportDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Each call makes a new GUID-named folder under the system temp path, so concurrent
            // reports never share one. The caller has to remove it later, for example with
            // SafelyDeleteTempDirectory.
            System.IO.Directory.CreateDirectory(tempReportDir);

            return tempReportDir;
        }

        /// <summary>
        /// Pdfファイルをマージ
        /// </summary>
        /// <param name="paths">マージ対象ファイルのパスリスト</param>
        /// <param name="mergedFilePath">マージ後ファイルのパス</param>
        /// <returns>true。正常。false。異常発生</returns>
        protected bool MergePdfFiles(List<string> paths, string mergedFilePath)
        {
            // An empty list returns false without creating or touching mergedFilePath.
            if (paths.Count == 0)
            {
                return false;
            }

            // Stays true unless the merge or the save throws.
            bool ret = true;
            string[] pdfs = paths.ToArray();

            PdfDocumentBase doc = null;
            try
            {
                // MergeFiles reads every input path into one document; the using block disposes
                // that document on both success and exception.
                using (doc = PdfDocument.MergeFiles(pdfs))
                {
                    // Output is stamped as PDF 1.7. Author is product name plus " v." plus the
                    // three-part version from GetAppVersion, e.g. "Mivolix Device Admin v.2.5.1".
                    doc.FileStructure.Version = PdfVersion.Version1_7;
                    doc.DocumentInformation.Title = this.m_FilePropertyTitle;
                    doc.DocumentInformation.Author = this.m_ProductName + " v." + this.GetAppVersion();

                    lock (m_LockSavePdfFile)
                    {
                        // Saving happens under the static lock, so builders on other threads wait
                        // here rather than write at the same time.
                        doc.Save(mergedFilePath, FileFormat.PDF);
                    }
                }
            }
            catch
            {
                // Any exception from merging, stamping or saving is swallowed into a false result,
                // and any partly written output is deleted. That delete sleeps at least one
                // second.
                ret = false;
                // 途中に出力されているPdfファイルがあれば消す。
                SafelyDeleteFile(mergedFilePath);
            }
            finally
            {
               doc = null;
            }

            // Runs on both success and failure: a full collection, waiting for finalizers, then
            // another full collection, so memory from the disposed merged document is reclaimed
            // before the method returns.
            GC.Collect(2);
            GC.WaitForPendingFinalizers();
            GC.Collect(2);

            return ret;
        }

        /// <summary>
        /// Pdfファイルを100件毎に分割してマージし、最後にそれらを1つのファイルにマージする
        /// </summary>
        /// <param name="paths">マージ対象ファイルのパスリスト</param>
        /// <param name="mergedFilePath">マージ後ファイルのパス</param>
        /// <returns>true。正常。false。異常発生</returns>
        protected bool MergePdfFilesPerHundred(List<string> paths, string mergedFilePath)
        {
            // Batch size for the first merge stage; each intermediate file combines at most this
            // many inputs.
            int pdfNum = 100; // 1冊あたりのPDFファイル数
            // PDFファイルを指定された件数ごとに分割する
            List<List<string>> pdfPathsList = new List<List<string>>();
            List<string> mergedFilePathList = new List<string>();
            List<string> targetPaths = new List<string>();
            for (int i = 0; i < paths.Count; i++)
            {
                targetPaths.Add(paths[i]);
                // Closes a batch every 100 inputs. With 250 paths, batches close at i = 99 and i =
                // 199 and the remaining 50 are added after the loop, giving three batches.
                if ((i + 1) % pdfNum == 0)
                {
                    // A copy is stored because targetPaths is cleared on the next line and reused
                    // for the following batch.
                    pdfPathsList.Add(new List<string>(targetPaths));
                    targetPaths.Clear();
                }
            }

            if (targetPaths.Count > 0)
            {
                // The last partial batch is stored by reference, which is fine because targetPaths
                // is not changed after this.
                pdfPathsList.Add(targetPaths);
            }

            // 分割したPDFファイルに対して処理を行う
            for (int i = 0; i < pdfPathsList.Count; i++)
            {
                // Intermediate files are named by appending the batch index to the final path,
                // e.g. "report.pdf0" and "report.pdf1". This method does not delete them.
                string filePath = mergedFilePath + i.ToString();
                mergedFilePathList.Add(filePath);
                // Pdfファイルをマージ。
                if (!MergePdfFiles(pdfPathsList[i], filePath))
                {
                    // The first batch that fails to merge ends the method with false;
                    // intermediates already written stay on disk.
                    return false;
                }
            }

            // Second stage merges the intermediates in batch order. With an empty input list there
            // are no intermediates, and this returns false.
            return this.MergePdfFiles(mergedFilePathList, mergedFilePath);
        }

        /// <summary>
        /// ファイルをBase64文字列に変換
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>Base64文字列 Base64バイナリ文字。失敗した場合は空文字を返す</returns>
        protected string GetFileBinaryStr(string path)
        {
            // Stays empty when the file is missing or reading fails, and an empty file also gives
            // an empty string, so callers can't tell those cases apart.
            String binStr = string.Empty;

            FileInfo fi = new FileInfo(path);
            if (fi.Exists)
            {
                try
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The whole file is buffered in memory. The Base64 text is about four
                            // thirds of the file size, e.g. 3 bytes become 4 characters.
                            fs.CopyTo(ms);
                            binStr = Convert.ToBase64String(ms.ToArray());
                        }
                    }
                }
                catch
                {
                    binStr = string.Empty;
                }
            }
            return binStr;
        }

        /// <summary>
        /// 空フォルダとなったフォルダを3回トライパターンで削除
        /// 
        /// </summary>
        /// <param name="directoryPath">ディレクトリパス</param>
        /// <returns>true:成功</returns>
        protected bool SafelyDeleteTempDirectory(string directoryPath)
        {
            bool isSuccess = true;
            // At most three attempts, each preceded by a one-second sleep, so even an immediate
            // success takes at least one second.
            int tryCount = 3; // 施行回数

            for (int i = 0; i < tryCount; i++)
            {
                // ファイルレポートがraiseError中だとディレクトリ削除に失敗するので毎回待ち時間を入れる
                Thread.Sleep(1000);

                try
                {
                    // A null or empty path returns false after the first sleep, with no further
                    // attempts.
                    if (String.IsNullOrEmpty(directoryPath))
                    {
                        // 引数にゴミディレクトリフォルダパスが有ることは、前提として無い
                        isSuccess = false;
                        break;
                    }

                    // A directory that no longer exists also ends the loop with false rather than
                    // retrying.
                    if (!Directory.Exists(directoryPath))
                    {   // ディレクトリが無い状態で削除リトライが走るケースが有る
                        isSuccess = false;
                        break;
                    }

                    // Read-only attributes are cleared through the whole tree first, then the
                    // directory is deleted recursively with everything in it.
                    RemoveReadonlyAttribute(new DirectoryInfo(directoryPath));
                    Directory.Delete(directoryPath, true);
                }
                catch
                {
                    // The exception is swallowed and the loop goes on to the next attempt.
                    isSuccess = false;
                    // ここでErrorログ追加しても処理継続されたのに何回も同じ内容で log4netにErrorで吐かれ邪魔になるだけなのでファイル側で吐く
                }

                if (isSuccess)
                {
                    break;
                }
            }
            return isSuccess;
        }


        /// <summary>
        /// ファイルを安全に削除
        /// <param name="filePath">ファイルパス</param>
        /// </summary>
        protected bool SafelyDeleteFile(string filePath)
        {
            bool isSuccess = true;
            // Same three-attempt pattern as SafelyDeleteTempDirectory, with a one-second sleep
            // before every attempt.
            int tryCount = 3;  // 施行回数

            for (int i = 0; i < tryCount; i++)
            {
                // ファイルレポートがraiseError中だとディレクトリ削除に失敗するので毎回待ち時間を入れる
                Thread.Sleep(1000);

                try
                {
                    // A null or empty path returns false after the first sleep, with no further
                    // attempts.
                    if (String.IsNullOrEmpty(filePath))
                    {
                        // 引数にゴミファイルパスが有ることは、前提として無い
                        isSuccess = false;
                        break;
                    }
                    // A file that is already gone ends the loop with false rather than retrying.
                    if (!File.Exists(filePath))
                    {   // ファイルが無い状態で削除リトライが走るケースが有る
                        isSuccess = false;
                        break;
                    }
                    // ReadOnlyは削除できないため念のため解除する。
                    FileInfo fileInfo = new FileInfo(filePath);
                    // Setting Normal clears the read-only flag and also drops every other
                    // attribute the file had.
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fileInfo.Attributes = FileAttributes.Normal;
                    }

                    // ファイル削除
                    System.IO.File.Delete(filePath);
                }
                catch
                {
                    // The exception is swallowed and the loop goes on to the next attempt.
                    isSuccess = false;
                    // ここでErrorログ追加しても処理継続されたのに何回も同じ内容で log4netにErrorで吐かれ邪魔になるだけなのでファイル側で吐く
                }

                if (isSuccess)
                {
                    break;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Recursive: clears the read-only flag on the directory itself, on its files, and then on
        /// each subdirectory at every depth. Setting Normal replaces any other attributes too, and
        /// the call stack grows one frame per nesting level.
        /// </summary>
        protected static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //基のディレクトリにあるファイル、ディレクトリの属性を削除
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) ==
                FileAttributes.ReadOnly)
                dirInfo.Attributes = FileAttributes.Normal;

            //ディレクトリ内のすべてのファイル、ディレクトリを取得
            foreach (FileInfo f in dirInfo.GetFiles())
            {
                if ((f.Attributes & FileAttributes.ReadOnly) ==
                    FileAttributes.ReadOnly)
                    f.Attributes = FileAttributes.Normal;
            }

            //再帰を使って、サブディレクトリ内のすべてのファイル、
            //ディレクトリの属性を削除
            foreach (System.IO.DirectoryInfo d in dirInfo.GetDirectories())
                RemoveReadonlyAttribute(d);
        }

        /// <summary>
        /// 列数に応じてページサイズを設定し、Canvasを追加
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="page"></param>
        /// <param name="columnNum"></param>
        protected void CreatePdfPage(PdfDocument doc, out PdfPageBase page, int columnNum)
        {
            // Margins and A3 size are reset on the document's page settings at every call, so each
            // page's width depends only on this call's columnNum. The settings also stay in place
            // for any later Pages.Add.
            doc.PageSettings.Margins = m_Margin;
            doc.PageSettings.Height = PdfPageSize.A3.Height;
            doc.PageSettings.Width = PdfPageSize.A3.Width;

            // Width needed is 120 per column plus both 20-point margins, e.g. 10 columns give 120
            // × 10 + 20 + 20 = 1240.
            float newRightWidth = this.m_WidthDataGridColumn * columnNum + doc.PageSettings.Margins.Left + doc.PageSettings.Margins.Right;

            // Widens the page in whole steps of A3 width while the needed width is larger. With A3
            // at about 842 points wide, 1240 needs two steps, so the page is about 1684 wide;
            // height stays A3.
            while (newRightWidth > doc.PageSettings.Width)
            {
                doc.PageSettings.Width = doc.PageSettings.Width + PdfPageSize.A3.Width;
            }

            // The new page is returned through the out parameter and uses the settings just
            // applied.
            page = doc.Pages.Add();
        }

        /// <summary>
        /// ロゴと帳票名部分を描画
        /// </summary>
        /// <param name="page">Canvas用のページ</param>
        /// <param name="imgLogo">ロゴpng画像</param>
        /// <param name="ReportName">帳票名 ファイルレポート</param>
        /// <returns></returns>
        protected PointF SetLogoAndReportName(ref PdfPageBase page, Image imgLogo, string ReportName)
        {
            // ロゴと帳票名は全レポート同じ
            PdfImage image = PdfImage.FromImage(imgLogo);
            // The logo is drawn at a quarter of its image size, e.g. an 800 × 200 image becomes
            // 200 × 50 at (0,1).
            float ratio = 0.25f; // 縮小率
            float width = image.Width * ratio;
            float height = image.Height * ratio;

            page.Canvas.DrawImage(image, 0, 1, width, height);
            // The title is always drawn at x = 520, y = 2.5 in the brand blue, whatever the page
            // width or the title length.
            page.Canvas.DrawString(ReportName, m_ReportHeaderReportNameFont, new PdfSolidBrush(this.m_PdfColMivolixBlue), 520, 2.5f);

            //line
            float lineY = 1.0f;
            // The rule sits 5 below the scaled logo; the rectangle has zero height and a 1-point
            // pen, so it shows as a 642-wide horizontal line.
            float point_y = height + 5;
            page.Canvas.DrawRectangle(new PdfPen(this.m_PdfColMivolixBlue, lineY), new RectangleF(new PointF(0, point_y), new SizeF(642, 0.0f)));

            // Returns the point just under the rule, e.g. 50 + 5 + 1 = 56 for a 50-high scaled
            // logo.
            return new PointF(0, point_y + lineY);
        }

        /// <summary>
        /// ページ番号を設定
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="point"></param>
        protected void SetPageNum(ref PdfPageBase page, PointF point, int pageNum)
        {
            // Draws the plain number in black at the given point using the 14-point page-number
            // font; no total page count is added.
            page.Canvas.DrawString(pageNum.ToString(), this.m_PageNumFont, new PdfSolidBrush(Color.Black), point);
        }

        /// <summary>
        /// 欧米、ハンガリー、トルコ
        /// </summary>
        protected void SetFontHelvetica()
        {
            // 帳票ヘッダー：帳票名
            m_ReportHeaderReportNameFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 帳票ヘッダー：デバイスルートグループ
            // ラベル部分
            m_ReportHeaderItemFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // データ部分
            m_ReportHeaderDataFont = new PdfFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            // グループヘッダー フォント
            m_GroupHeaderFont = new PdfFont(PdfFontFamily.Helvetica, 14, PdfFontStyle.Bold);
            // 一覧ヘッダー情報of導入済みアドオン一覧表
            // item
            m_GridInfoItemFont = new PdfFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            // data
            m_GridInfoDataFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 一覧ヘッダー行Item
            m_GridHeaderFont = new PdfFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            // 一覧のテキストの行
            m_GridDataFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 一覧行合計
            m_GridDataSumFont = new PdfFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            // グループのフッタ
            m_GroupFooterFont = new PdfFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            // レポートのフッタ
            m_ReportFooterValueFont = new PdfFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            // ページ番号
            m_PageNumFont = new PdfFont(PdfFontFamily.Helvetica, 14, PdfFontStyle.Bold);
        }

        /// <summary>
        /// en-US
        /// </summary>
        protected void SetFont_en_US()
        {
            // Like the other Western-language methods below it, this only calls the Helvetica set;
            // giving such a culture its own fonts means replacing that call.
            SetFontHelvetica();
        }

        /// <summary>
        /// フランス語
        /// </summary>
        protected void SetFont_fr_FR()
        {
            // French uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// イタリア語
        /// </summary>
        protected void SetFont_it_IT()
        {
            // Italian uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// ドイツ語
        /// </summary>
        protected void SetFont_de_DE()
        {
            // German uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// スペイン語
        /// </summary>
        protected void SetFont_es_ES()
        {
            // Spanish uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// ポルトガル語[ブラジル]
        /// </summary>
        protected void SetFont_pt_BR()
        {
            // Brazilian Portuguese uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        ///ポルトガル語[ポルトガル]
        /// </summary>
        protected void SetFont_pt_PT()
        {
            // Portuguese for Portugal uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// オランダ語
        /// </summary>
        protected void SetFont_nl_NL()
        {
            // Dutch uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// 日本語対応フォント(ja-JP)
        /// </summary>
        protected void SetFont_ja_JP()
        {
            // 帳票ヘッダー：帳票名
            m_ReportHeaderReportNameFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 帳票ヘッダー：デバイスルートグループ
            // ラベル部分
            m_ReportHeaderItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9);
            // データ部分
            m_ReportHeaderDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9, PdfFontStyle.Bold);
            // グループのフォント
            m_GroupHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 14, PdfFontStyle.Bold);
            // 一覧ヘッダー情報of導入済みアドオン一覧表
            // item
            m_GridInfoItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9, PdfFontStyle.Bold);
            // data
            m_GridInfoDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9);
            // 一覧ヘッダー行Item
            m_GridHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9, PdfFontStyle.Bold);
            // 一覧のテキストの行
            m_GridDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9);
            // 一覧行合計
            m_GridDataSumFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9, PdfFontStyle.Bold);
            // グループのフッタ
            m_GroupFooterFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9, PdfFontStyle.Bold);
            // レポートのフッタ
            m_ReportFooterValueFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 9, PdfFontStyle.Bold);
            // ページ番号
            m_PageNumFont = new PdfCjkStandardFont(PdfCjkFontFamily.HeiseiKakuGothicW5, 14, PdfFontStyle.Bold);
        }

        /// <summary>
        /// 繁体字中国語[台湾]フォント(zh-CHT)
        /// </summary>
        protected void SetFont_zh_CHT()
        {
            // 帳票ヘッダー：帳票名
            m_ReportHeaderReportNameFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 帳票ヘッダー：デバイスルートグループ
            // ラベル部分
            m_ReportHeaderItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9);
            // データ部分
            m_ReportHeaderDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9, PdfFontStyle.Bold);
            // グループヘッダー フォント
            m_GroupHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 14, PdfFontStyle.Bold);
            // 一覧ヘッダー情報of導入済みアドオン一覧表
            // item
            m_GridInfoItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9, PdfFontStyle.Bold);
            // data
            m_GridInfoDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9);
            // 一覧ヘッダー行Item
            m_GridHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9, PdfFontStyle.Bold);
            // 一覧のテキストの行
            m_GridDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9);
            // 一覧行合計
            m_GridDataSumFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9, PdfFontStyle.Bold);
            // グループのフッタ
            m_GroupFooterFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9, PdfFontStyle.Bold);
            // レポートのフッタ
            m_ReportFooterValueFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 9, PdfFontStyle.Bold);
            // ページ番号
            m_PageNumFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeHeiMedium, 14, PdfFontStyle.Bold);
        }

        /// <summary>
        /// ロシア語
        /// </summary>
        protected void SetFont_ru_RU()
        {
            // 帳票ヘッダー：帳票名
            m_ReportHeaderReportNameFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 帳票ヘッダー：デバイスルートグループ
            // ラベル部分
            m_ReportHeaderItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 9);


            // データ部分
            m_ReportHeaderDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 9, PdfFontStyle.Bold);
            // グループヘッダー フォント
            m_GroupHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 14, PdfFontStyle.Bold);

            // 一覧ヘッダー情報of導入済みアドオン一覧表
            // item
            m_GridInfoItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Bold);
            // data
            m_GridInfoDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Regular);
            // 一覧ヘッダー行Item
            m_GridHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Bold);

            // 一覧のテキストの行
            m_GridDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Regular);
            // 一覧行合計
            m_GridDataSumFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Bold);
            // グループのフッタ
            m_GroupFooterFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Bold);
            // レポートのフッタ
            m_ReportFooterValueFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 7, PdfFontStyle.Bold);
            // ページ番号
            m_PageNumFont = new PdfCjkStandardFont(PdfCjkFontFamily.MonotypeSungLight, 14, PdfFontStyle.Bold);
        }

        /// <summary>
        /// 中国語[簡体字]
        /// </summary>
        protected void SetFont_zh_CHS()
        {
            // 帳票ヘッダー：帳票名
            m_ReportHeaderReportNameFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 帳票ヘッダー：デバイスルートグループ
            // ラベル部分
            m_ReportHeaderItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9);
            // データ部分
            m_ReportHeaderDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Bold);
            // グループヘッダー フォント
            m_GroupHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 14, PdfFontStyle.Bold);
            // 一覧ヘッダー情報of導入済みアドオン一覧表
            // item
            m_GridInfoItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Bold);
            // data
            m_GridInfoDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Regular);
            // 一覧ヘッダー行Item
            m_GridHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Bold);
            // 一覧のテキストの行
            m_GridDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Regular);
            // 一覧行合計
            m_GridDataSumFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Bold);
            // グループのフッタ
            m_GroupFooterFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Bold);
            // レポートのフッタ
            m_ReportFooterValueFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 9, PdfFontStyle.Bold);
            // ページ番号
            m_PageNumFont = new PdfCjkStandardFont(PdfCjkFontFamily.SinoTypeSongLight, 14, PdfFontStyle.Bold);
        }

        /// <summary>
        /// 韓国語
        /// </summary>
        protected void SetFont_ko_KR()
        {
            // 帳票ヘッダー：帳票名
            m_ReportHeaderReportNameFont = new PdfFont(PdfFontFamily.Helvetica, 9);
            // 帳票ヘッダー：デバイスルートグループ
            // ラベル部分
            m_ReportHeaderItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9);
            // データ部分
            m_ReportHeaderDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Bold);
            // グループヘッダー フォント
            m_GroupHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 14, PdfFontStyle.Bold);
            // 一覧ヘッダー情報of導入済みアドオン一覧表
            // item
            m_GridInfoItemFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Bold);
            // data
            m_GridInfoDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Regular);
            // 一覧ヘッダー行Item
            m_GridHeaderFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Bold);
            // 一覧のテキストの行
            m_GridDataFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Regular);
            // 一覧行合計
            m_GridDataSumFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Bold);
            // グループのフッタ
            m_GroupFooterFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Bold);
            // レポートのフッタ
            m_ReportFooterValueFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 9, PdfFontStyle.Bold);
            // ページ番号
            m_PageNumFont = new PdfCjkStandardFont(PdfCjkFontFamily.HanyangSystemsShinMyeongJoMedium, 14, PdfFontStyle.Bold);
        }

        /// <summary>
        /// ポーランド語
        /// </summary>
        protected void SetFont_pl_PL()
        {
            // Polish uses the Helvetica set unchanged.
            SetFontHelvetica();
        }

        /// <summary>
        /// totalizationの出力用
        /// </summary>
        /// <param name="value"></param>
        protected string ConvertTotalizationItemValue(string value, string itemName, int isMetric)
        {
            // A null or empty item name returns the value unchanged, with no conversion or
            // validation.
            if (String.IsNullOrEmpty(itemName))
                return value;

            string retVal = string.Empty;
            // Only TPAREA and TPLEN are switched on isMetric. A value of 1 converts through
            // ReportConverter.ConvertMeterToFeet, while 0 or any other number passes the value
            // through unchanged.
            if (itemName == "TPAREA" || itemName == "TPLEN")
            {
                // Any isMetric value other than 0 or 1 is treated like 0 here.
                switch (isMetric)
                {
                    case 0:
                        retVal = value;
                        break;
                    case 1:
                        retVal = ReportConverter.ConvertMeterToFeet(value, itemName);
                        break;
                    default:
                        retVal = value;
                        break;
                }
            }
            else
                retVal = ReportConverter.ConvertAndValidateReportFormatCount(itemName, value, isMetric);

            // Every other item name is handed to ConvertAndValidateReportFormatCount together with
            // isMetric, and that result is returned as it is.
            return retVal;
        }

        protected string GetAppVersion()
        {
            string ret = "";
            // Reads the version resource of the executing assembly's file on disk, so the string
            // depends on that file's ProductVersion.
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            if (version != null)
            {
                int needCount = 3; // x.x.x で切り捨て
                // Keeps the first three dot-separated parts, e.g. "2.5.1.3047" becomes "2.5.1". A
                // version with fewer than three parts gives an empty string.
                string[] versions = version.ProductVersion.Split('.');
                if (3 <= versions.Length)
                {
                    for (int iVer = 0; iVer < needCount; iVer++)
                    {
                        // The first part starts the string and each later part is appended after a
                        // dot.
                        ret = (iVer == 0) ? versions[iVer] : ret + "." + versions[iVer];
                    }
                }
            }

            return ret;
        }

    }
}
