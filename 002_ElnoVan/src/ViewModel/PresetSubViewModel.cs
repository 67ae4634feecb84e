/*
 * Keeps three things in step: the shared custom view list in BindDataManager, the view order
 * stored in OptionSettings, and the views saved through EDAComClient. Loading refills the list
 * from the server, appends two template views, and then either stores the first view order or
 * applies the stored one. Delete and save call the server first. They change the local list and
 * order only when the server returns the normal result code, and they write the option settings
 * whenever the order changes. Column lists travel to and from the server as XML through
 * ColumnDataXmlParser. On load they also pass through ValidateViewColumn, which adds missing
 * required fields and renames FirmwareVersion.
 */
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using ElnoVan.Common;
using ElnoVan.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static ElnoVan.Common.EDAComClient;

namespace ElnoVan.ViewModel
{
    public static class PresetSubViewModel
    {
        /// <summary>
        /// Singleton access to BindData
        /// </summary>
        public static BindDataManager BindDataManager
        {
            get { return ElnoVan.ViewModel.BindDataManager.Instance; }
        }

        public static void DBLoadPresetViewList()
        {
            ViewData[] viewdata;

            // If no client instance is available, the whole load is skipped and the list keeps its
            // current contents.
            EDAComClient eDAComClient = EDAComClient.GetInstance();
            if (eDAComClient != null)
            {
                int? result = (int)IFProcessingResultCode.RESULT_CODE_NORMAL;
                result = eDAComClient.GetViewData(out viewdata);
                // The list is cleared only when the call succeeds with a non-null array. Otherwise
                // the earlier entries stay, and the templates below are still appended.
                if (result == (int)IFProcessingResultCode.RESULT_CODE_NORMAL
                    && viewdata != null)
                {
                    BindDataManager.CustomViewList.Clear();

                    foreach (var row in viewdata)
                    {
                        PresetViewUtility.IsReservedName(row.Name);
                        PresetViewData viewRow = new PresetViewData();
                        viewRow.ID = row.Id;
                        viewRow.Name = row.Name;
                        // Stored column XML is parsed here, so malformed data in any row throws
                        // out of the whole load part-way through.
                        viewRow.Data = ValidateViewColumn(row.Data);
                        BindDataManager.CustomViewList.Add(viewRow);
                    }
                }

                // Always re-create reserved-name views.
                BindDataManager.CustomViewList.Add(PresetViewUtility.GetTemplateView(DeviceViewStyle.BasicView, "BasicView"));
                // Both template views go in after the server rows on every load that has a client,
                // so the list always ends with them until an order is applied.
                BindDataManager.CustomViewList.Add(PresetViewUtility.GetTemplateView(DeviceViewStyle.LFPView, "LFPView"));

                // An empty stored order means none has been saved yet. The order of the list just
                // built (server rows, then the two templates) is then saved once. Later loads
                // reorder the list from the stored order instead.
                if (OptionSettings.GetInstance().View.ViewOrder.Length == 0)
                {
                    // Store custom view order to OPTIONSETTINGS record once.
                    OptionSettings.GetInstance().View.ViewOrder = BindDataManager.CustomViewList.ExportViewOrder();
                    PresetSubViewModel.WriteOptionSettings();
                }
                else
                {
                    BindDataManager.CustomViewList.SetViewOrder(OptionSettings.GetInstance().View.ViewOrder);
                }
                // The default view is set after ordering, from the ID saved in the option
                // settings.
                BindDataManager.CustomViewList.SetDefaultViewID(OptionSettings.GetInstance().View.DefaultView);
            }
        }

        /// <summary>
        /// Returns true only when the server delete succeeds. On failure, or with no client, the
        /// list and the stored order are left unchanged.
        /// </summary>
        public static bool DBDeletePresetViewData(PresetViewData data)
        {
            bool ret = false;
            EDAComClient eDAComClient = EDAComClient.GetInstance();
            if (eDAComClient != null)
            {
                int? result = (int)IFProcessingResultCode.RESULT_CODE_NORMAL;
                result = eDAComClient.DeleteViewData(data.ID);
                if (result == (int)IFProcessingResultCode.RESULT_CODE_NORMAL)
                {
                    BindDataManager.CustomViewList.Remove(data);
                    // Removing the ID from the order and writing it back keeps the stored order
                    // free of the deleted view.
                    OptionSettings.GetInstance().View.DeleteFromViewOrder(data.ID);
                    PresetSubViewModel.WriteOptionSettings();

                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// An ID of "0" marks a new view. Any other ID updates the existing entry with that ID. The
        /// column array is sent as the XML built by Generate.
        /// </summary>
        public static bool DBSetViewData(PresetViewData data)
        {
            bool ret = false;
            EDAComClient eDAComClient = EDAComClient.GetInstance();
            if (eDAComClient != null)
            {
                ViewData viewdata = new ViewData();
                viewdata.Id = data.ID;
                viewdata.Name = data.Name;
                viewdata.Data = ColumnDataXmlParser.Generate(data.Data);

                int? result = (int)IFProcessingResultCode.RESULT_CODE_NORMAL;
                // viewdata is passed by ref, so the server can return the ID it assigned to a
                // newly inserted view.
                result = eDAComClient.SetViewData(ref viewdata);
                if (result == (int)IFProcessingResultCode.RESULT_CODE_NORMAL)
                {
                    // Example: data.ID "0" and the server returns Id "12". data.ID becomes "12",
                    // and the same data object is added to the list and to the end of the stored
                    // order.
                    if (data.ID == "0")
                    {
                        // insert
                        data.ID = viewdata.Id;
                        BindDataManager.CustomViewList.Add(data);
                        OptionSettings.GetInstance().View.AddToViewOrder(data.ID);
                        PresetSubViewModel.WriteOptionSettings();
                    }
                    else
                    {
                        // update
                        PresetViewData viewRow = BindDataManager.CustomViewList.GetByID(data.ID);
                        if (viewRow != null)
                        {
                            viewRow.Name = data.Name;
                            viewRow.Data = data.Data;
                        }
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// OPTIONSETTINGのレコードを更新
        /// 一時エラー表示付きで
        /// </summary>
        public static void WriteOptionSettings()
        {
            // Any non-zero result shows the error box. Callers have already changed OptionSettings
            // in memory before calling, and nothing is rolled back here.
            EDAComClient eDAComClient = EDAComClient.GetInstance();
            if (eDAComClient != null)
            {
                int nRetryMax = 0;
                int? result = (int)eDAComClient.SetOptionSettings(out nRetryMax);
                if (result != 0)
                {
                    //Failed to change. Program will use old settings
                    MessageBox.Show(
                        Resources.Index613,
                        ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// DB格納表示列情報の検証
        /// </summary>
        /// <param name="data">DB中のカスタム表示設定情報</param>
        /// <returns>表示列名リスト</returns>
        private static string[] ValidateViewColumn(string data)
        {
            // Parse yields the names in document order. A null or malformed data string throws
            // from the parser.
            List<string> columns = ColumnDataXmlParser.Parse(data);

            // 必須列編集履歴対応。
            // 旧リリースではUsedCountが必須だったが、編集履歴対応に伴ってInstallationUvが必須に変更された。
            // カスタムビューに従来のデフォルト（旧リリースで引き継がれていれば、UsedCount）のみが設定されているビューへの対策）
            List<string> requiredFields = DeviceColumnUtility.RequiredField.ToList();
            if (requiredFields != null || requiredFields.Count > 0)
            {
                // Each required field found among the columns is crossed off. Whatever remains is
                // missing from the view and is appended at the end. Example: required {R1, R2} and
                // columns {A, R2} leave {R1}, giving {A, R2, R1}.
                foreach (string columnKey in columns)
                {
                    if (requiredFields.Contains(columnKey))
                    {
                        requiredFields.Remove(columnKey);
                        if (requiredFields.Count <= 0)
                        {
                            // Once every required field has been found, the rest of the columns
                            // need not be scanned.
                            break;
                        }
                    }
                }

                foreach (string field in requiredFields)
                {
                    columns.Add(field);
                }
            }

            // Only the first FirmwareVersion entry is renamed, keeping its position, because
            // IndexOf returns the first match.
            if (columns.Contains("FirmwareVersion"))
            {
                // 返却情報ファームキー（DD）を表示ファームキー格納（DL）に転換
                columns[columns.IndexOf("FirmwareVersion")] = "DisplayFirmwareVersion";
            }

            return columns.ToArray();
        }
    }
}
