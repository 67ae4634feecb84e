/*
 * Drives the Configuration view: it shows either the template list or the apply log list from the
 * shared ConfigDataManager, along with the detail of the selected row. It also runs the template
 * jobs. Each job method asks the user for input and stores it in private fields, then calls
 * RunProgress. RunProgress opens ConfigProgressWindow with this object as its DataContext. The
 * window then runs the matching *Sequence or *Templates method off the UI thread, and that method
 * reads those fields. Template IDs saved by a job are collected in m_AddedTemplateIds and are
 * added to the bound list on the UI thread at the end.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using ElnoVan.View;
using log4net;
using Mivolix.EDAdmin.ComLib.Dto.Config;
using Mivolix.EDAdmin.ComLib.IF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Xml;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the Configuration view: the template list and the apply log list with their
    /// details, and the template jobs run from it (duplicate, backup, import, delete). The jobs
    /// that run the setting program are the Call*ViewModels, started by MainViewModel.
    /// </summary>
    public class ConfigMainViewModel : ViewModelBase
    {
        /// <summary>
        /// One logger for the class; the jobs write agent errors and file load errors to it at Info
        /// level.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Element and attribute names of the backup file, read by ImportTemplates and written by
        /// BackupTemplates; changing any of them makes files written before the change unreadable
        /// by Import.
        /// </summary>
        private const string BackupRootName = "ConfigTemplates";
        private const string BackupTemplateName = "Template";
        private const string BackupAttrName = "name";
        private const string BackupAttrFormat = "format";

        public MainViewModel MainViewModel { get; set; }

        public ConfigMainView View { get; set; }

        /// <summary>
        /// Only SetViewMode changes this, and it raises the notifications for the two visibility
        /// properties as well.
        /// </summary>
        public ConfigViewMode ViewMode { get; private set; }

        /// <summary>
        /// Holds the job kind only while RunProgress's dialog is open; it is Idle at all other
        /// times.
        /// </summary>
        public ConfigCommand ConfigExecutingCommand { get; set; }

        public ConfigDataManager DataManager
        {
            // The singleton, so the lists below are the same collections other view models see.
            get { return ConfigDataManager.Instance; }
        }

        public ObservableCollection<ConfigTemplateData> ConfigTemplateList
        {
            get { return DataManager.ConfigTemplateList; }
        }

        public ObservableCollection<ConfigLogData> ConfigLogList
        {
            get { return DataManager.ConfigLogList; }
        }

        /// <summary>
        /// Each detail collection is replaced as a whole rather than cleared, so the setter must
        /// raise PropertyChanged for the grid to rebind.
        /// </summary>
        private ObservableCollection<ConfigTemplateData.TemplateItem> m_TemplateDetail = new ObservableCollection<ConfigTemplateData.TemplateItem>();
        public ObservableCollection<ConfigTemplateData.TemplateItem> TemplateDetail
        {
            get { return m_TemplateDetail; }
            private set { m_TemplateDetail = value; RaisePropertyChanged("TemplateDetail"); }
        }

        private ObservableCollection<ConfigLogDeviceDetail> m_LogDetail = new ObservableCollection<ConfigLogDeviceDetail>();
        public ObservableCollection<ConfigLogDeviceDetail> LogDetail
        {
            get { return m_LogDetail; }
            private set { m_LogDetail = value; RaisePropertyChanged("LogDetail"); }
        }

        private ObservableCollection<ConfigLogData.LogItemDescription> m_LogDescription = new ObservableCollection<ConfigLogData.LogItemDescription>();
        public ObservableCollection<ConfigLogData.LogItemDescription> LogDescription
        {
            get { return m_LogDescription; }
            private set { m_LogDescription = value; RaisePropertyChanged("LogDescription"); }
        }

        /// <summary>
        /// Computed from ViewMode and never notified on its own; SetViewMode raises it.
        /// </summary>
        public Visibility TemplatesVisibility
        {
            get { return ViewMode == ConfigViewMode.Templates ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility LogsVisibility
        {
            get { return ViewMode == ConfigViewMode.ConfigLogs ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region 進捗画面 (ConfigProgressWindow)

        /// <summary>
        /// Shows the progress window; set by ConfigProgressWindow when this becomes its DataContext.
        /// </summary>
        public Func<bool> ShowDialogBox { get; set; }

        /// <summary>
        /// Stored for the progress window; none of the code here calls it.
        /// </summary>
        public Action<bool?> CloseDialogBox { get; set; }

        /// <summary>
        /// The progress window's cancellation; the running job looks at it between templates.
        /// </summary>
        public CancellationTokenSource m_ctSource;

        /// <summary>
        /// RunProgress sets this back to true for each job, so a job that disabled cancelling does
        /// not leave the next one disabled.
        /// </summary>
        private bool m_IsCancelEnable = true;
        public bool IsCancelEnable
        {
            get { return m_IsCancelEnable; }
            set { m_IsCancelEnable = value; RaisePropertyChanged("IsCancelEnable"); }
        }

        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// The file the backup writes (deleted by the progress window when cancelled).
        /// </summary>
        public string BackupFileName { get; private set; }

        /// <summary>
        /// Inputs handed from the UI-thread job methods to the sequences that the progress window
        /// runs later; they stay valid only until the next job overwrites them.
        /// </summary>
        private string m_ImportFileName;
        private string m_DuplicateName;
        private List<ConfigTemplateData> m_TargetTemplates = new List<ConfigTemplateData>();
        private List<string> m_AddedTemplateIds = new List<string>();
        /// <summary>
        /// Set false at the start of ImportTemplates and true only after every element is saved, so
        /// any early return leaves it false for PostImportTemplates.
        /// </summary>
        private bool m_ImportSucceeded;

        #endregion

        public ConfigMainViewModel()
        {
            // The view starts in template mode, with no job running.
            ViewMode = ConfigViewMode.Templates;
            ConfigExecutingCommand = ConfigCommand.Idle;
            // The null check lets Cancel be pressed before a token source has been attached,
            // without throwing.
            CancelCommand = new RelayCommand(obj => m_ctSource?.Cancel());
        }

        #region 表示

        public void SetViewMode(ConfigViewMode mode)
        {
            ViewMode = mode;
            RaisePropertyChanged("ViewMode");
            RaisePropertyChanged("TemplatesVisibility");
            RaisePropertyChanged("LogsVisibility");
        }

        /// <summary>
        /// Reads the list of the current mode from the agent again and selects its first row.
        /// </summary>
        public void UpdateMainView()
        {
            // A failed load is reported but does not stop the refresh: the filter, the cleared
            // detail and the top-row selection still apply to whatever the list holds.
            if (ViewMode == ConfigViewMode.Templates)
            {
                if (!DataManager.LoadTemplateList())
                {
                    AlertMessageBox.Show(MainViewModel.View, Resources.Index551, MessageBoxImage.Error);
                }
                View.UpdateTemplateListFilter();
                UpdateTemplateDetail(string.Empty);
                SelectTopRow(View.GridConfigTemplate);
            }
            else
            {
                if (!DataManager.LoadConfigLogList())
                {
                    AlertMessageBox.Show(MainViewModel.View, Resources.Index551, MessageBoxImage.Error);
                }
                UpdateLogDetail(string.Empty);
                SelectTopRow(View.GridConfigLogList);
            }
        }

        /// <summary>
        /// Shows the items of the template (read already by the view); an empty ID clears them.
        /// </summary>
        public void UpdateTemplateDetail(string templateId)
        {
            // An ID not found in the list, for example after a delete, falls through to a new
            // empty collection.
            ConfigTemplateData data = ConfigTemplateList.FirstOrDefault(x => x.TemplateId == templateId);
            // The detail is the template's own Items collection, not a copy, so changes to that
            // template's items show here too.
            TemplateDetail = data != null ? data.Items : new ObservableCollection<ConfigTemplateData.TemplateItem>();
        }

        /// <summary>
        /// Shows the devices and item descriptions of the log (read already by the view); an empty
        /// ID clears them.
        /// </summary>
        public void UpdateLogDetail(string logId)
        {
            ConfigLogData data = ConfigLogList.FirstOrDefault(x => x.ConfigLogId == logId);
            // Both detail grids are cleared together so they never show two different logs.
            if (data == null)
            {
                LogDetail = new ObservableCollection<ConfigLogDeviceDetail>();
                LogDescription = new ObservableCollection<ConfigLogData.LogItemDescription>();
                return;
            }
            LogDetail = data.LogDeviceDetail;
            LogDescription = data.ConfigLogDescription;
        }

        /// <summary>
        /// Lists the items the setting program could not set on each device of the selected log.
        /// </summary>
        public void ShowLogDetail()
        {
            ConfigLogData data = View.GridConfigLogList.SelectedItem as ConfigLogData;
            // Nothing opens when no log is selected or when the log has no device rows.
            if (data != null && data.LogDeviceDetail.Count > 0)
            {
                ConfigLogDetailDataWindow window = new ConfigLogDetailDataWindow(new ArrayList(data.LogDeviceDetail.ToArray()));
                window.Owner = MainViewModel.View;
                window.ShowDialog();
            }
        }

        private static void SelectTopRow(Xceed.Wpf.DataGrid.DataGridControl grid)
        {
            // An existing selection is kept; row 0 is chosen only when nothing is selected and the
            // grid has rows.
            if (grid.SelectedItems.Count == 0 && grid.Items.Count > 0)
            {
                grid.SelectedIndex = 0;
            }
        }

        #endregion

        #region テンプレート操作

        /// <summary>
        /// True when no template has the name.
        /// </summary>
        public bool CheckTemplateNewName(string newName)
        {
            // Uses a case-sensitive ordinal comparison, so "Abc" and "abc" count as different
            // names.
            return !ConfigTemplateList.Any(x => x.TemplateName == newName);
        }

        /// <summary>
        /// Asks a name for a copy of the selected template and saves the copy.
        /// </summary>
        public void DuplicateTemplate()
        {
            ConfigTemplateData data = View.GridConfigTemplate.SelectedItem as ConfigTemplateData;
            if (data == null)
            {
                return;
            }
            ConfigDuplicateWindow window = new ConfigDuplicateWindow(this);
            window.Owner = MainViewModel.View;
            // The dialog opens with the source name filled in.
            window.TextBoxTempDuplicateName.Text = data.TemplateName;
            if (window.ShowDialog() != true)
            {
                return;
            }
            m_DuplicateName = window.TextBoxTempDuplicateName.Text;
            // DuplicateSequence reads only element 0, so the list holds exactly the selected
            // template.
            m_TargetTemplates = new List<ConfigTemplateData> { data };
            if (!RunProgress(ConfigCommand.Duplicate))
            {
                AlertMessageBox.Show(MainViewModel.View, Resources.Index542, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes the selected templates (all when none is selected) to a file the user names.
        /// </summary>
        public void BackupTemplate()
        {
            // Example: with three rows selected, only those three are written; with none selected,
            // every template in the list is written.
            m_TargetTemplates = View.GridConfigTemplate.SelectedItems.OfType<ConfigTemplateData>().ToList();
            if (m_TargetTemplates.Count == 0)
            {
                m_TargetTemplates = ConfigTemplateList.ToList();
            }
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "XML|*.xml";
            dialog.InitialDirectory = OptionSettings.GetInstance().BackupPath.BackupFilePath;
            if (dialog.ShowDialog(MainViewModel.View) != true)
            {
                return;
            }
            // Must be set before RunProgress, because BackupTemplates saves to this path and the
            // progress window deletes it when the job is cancelled.
            BackupFileName = dialog.FileName;
            if (!RunProgress(ConfigCommand.Backup))
            {
                AlertMessageBox.Show(MainViewModel.View, Resources.Index542, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Adds the templates of a backup file the user picks.
        /// </summary>
        public void ImportTemplate()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "XML|*.xml";
            dialog.InitialDirectory = OptionSettings.GetInstance().BackupPath.RestoreFilePath;
            if (dialog.ShowDialog(MainViewModel.View) != true)
            {
                return;
            }
            m_ImportFileName = dialog.FileName;
            if (!RunProgress(ConfigCommand.Import))
            {
                AlertMessageBox.Show(MainViewModel.View, Resources.Index542, MessageBoxImage.Error);
            }
            // Runs even after a failure, because templates saved before the failure have already
            // been added to the list.
            View.UpdateTemplateListFilter();
        }

        /// <summary>
        /// Deletes the selected templates from the agent after the user confirms.
        /// </summary>
        public void DeleteTemplate()
        {
            List<ConfigTemplateData> targets = View.GridConfigTemplate.SelectedItems.OfType<ConfigTemplateData>().ToList();
            if (targets.Count == 0 || MessageBox.Show(MainViewModel.View, Resources.Index297, BindDataManager.Instance.ApplicationTitle,
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }
            // Stops at the first failure; templates deleted before it stay deleted.
            foreach (ConfigTemplateData data in targets)
            {
                if (!DataManager.DeleteTemplate(data))
                {
                    AlertMessageBox.Show(MainViewModel.View, Resources.Index542, MessageBoxImage.Error);
                    break;
                }
            }
            // The detail is cleared because the deleted template may have been the one shown.
            UpdateTemplateDetail(string.Empty);
            SelectTopRow(View.GridConfigTemplate);
        }

        /// <summary>
        /// Deletes the selected apply logs from the agent after the user confirms.
        /// </summary>
        public void DeleteLog()
        {
            List<ConfigLogData> targets = View.GridConfigLogList.SelectedItems.OfType<ConfigLogData>().ToList();
            if (targets.Count == 0 || MessageBox.Show(MainViewModel.View, Resources.Index297, BindDataManager.Instance.ApplicationTitle,
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }
            foreach (ConfigLogData data in targets)
            {
                if (!DataManager.DeleteLog(data))
                {
                    AlertMessageBox.Show(MainViewModel.View, Resources.Index542, MessageBoxImage.Error);
                    break;
                }
            }
            UpdateLogDetail(string.Empty);
            SelectTopRow(View.GridConfigLogList);
        }

        private bool RunProgress(ConfigCommand command)
        {
            // The command and the token are set before the window is created, so the window and
            // the sequence see this job's values.
            ConfigExecutingCommand = command;
            IsCancelEnable = true;
            // A new list per job, so IDs from an earlier job are never added again.
            m_AddedTemplateIds = new List<string>();
            ConfigProgressWindow window = new ConfigProgressWindow(command);
            window.Owner = MainViewModel.View;
            // Must come before ShowDialogBox: the window assigns ShowDialogBox when it receives
            // this DataContext, so calling it first would hit a null delegate.
            window.DataContext = this;
            bool result = ShowDialogBox();
            // Reached only after the modal window closes, so the command stays set for the whole
            // job.
            ConfigExecutingCommand = ConfigCommand.Idle;
            return result;
        }

        #endregion

        #region 進捗画面の処理 (ConfigProgressWindow runs these off the UI thread)

        /// <summary>
        /// Saves a copy of the template under the name given in ConfigDuplicateWindow.
        /// </summary>
        public bool DuplicateSequence()
        {
            EDAComClient client = EDAComClient.GetInstance();
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;
            // A template is used only when it is returned and the result code is normal. This job
            // does not check for cancellation.
            ConfigTemplate template = client.GetConfigTemplate(m_TargetTemplates[0].TemplateId, ref svResult, ref dbResult);
            if (template == null || svResult != ResultCode.RESULT_CODE_NORMAL)
            {
                return false;
            }
            // The copy is saved from the source's data under the new name; a null ID means the
            // save failed.
            string templateId = DataManager.SaveTemplate(m_DuplicateName, template.TemplateData);
            if (templateId == null)
            {
                return false;
            }
            m_AddedTemplateIds.Add(templateId);
            return AddTemplatesToList();
        }

        /// <summary>
        /// Writes the templates as the agent stores them (encrypted or compressed) to BackupFileName.
        /// </summary>
        public bool BackupTemplates()
        {
            EDAComClient client = EDAComClient.GetInstance();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(BackupRootName);
            doc.AppendChild(root);
            foreach (ConfigTemplateData data in m_TargetTemplates)
            {
                // Cancellation is checked before each template; because the document is saved only
                // at the end, a cancel writes no file.
                if (m_ctSource.IsCancellationRequested)
                {
                    return false;
                }
                ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
                int dbResult = 0;
                ConfigTemplate template = client.GetConfigTemplateInDatabase(data.TemplateId, ref svResult, ref dbResult);
                if (template == null)
                {
                    logger.InfoFormat("[Config] Backup: GetConfigTemplate Error: {0} {1}", svResult, dbResult);
                    return false;
                }
                XmlElement element = doc.CreateElement(BackupTemplateName);
                // Each template becomes <Template name=… format=…>data</Template> under the
                // ConfigTemplates root, with the data kept as the agent stores it, so Import can
                // send it back unchanged.
                element.SetAttribute(BackupAttrName, template.TemplateName);
                element.SetAttribute(BackupAttrFormat, template.DataSaveFormat.ToString());
                element.InnerText = template.TemplateData;
                root.AppendChild(element);
            }
            doc.Save(BackupFileName);
            return true;
        }

        /// <summary>
        /// Saves each valid template of the import file to the agent, a taken name getting a
        /// number after it.
        /// </summary>
        public bool ImportTemplates()
        {
            // Reset first so that an earlier successful import cannot make this one look
            // successful.
            m_ImportSucceeded = false;
            EDAComClient client = EDAComClient.GetInstance();
            ConfigDataAnalyzer analyzer = new ConfigDataAnalyzer();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(m_ImportFileName);
            }
            catch (Exception e)
            {
                logger.InfoFormat("[Config] Import: {0}", e.Message);
                return false;
            }
            // The name list grows as templates are saved, so repeated names within one file are
            // numbered as well.
            List<string> names = ConfigTemplateList.Select(x => x.TemplateName).ToList();
            foreach (XmlElement element in doc.GetElementsByTagName(BackupTemplateName))
            {
                if (m_ctSource.IsCancellationRequested)
                {
                    return false;
                }
                int format;
                // A missing or non-numeric format attribute leaves format at 0, and the data is
                // then validated against 0.
                int.TryParse(element.GetAttribute(BackupAttrFormat), out format);
                // The first invalid template stops the import; the templates saved before it
                // remain saved.
                if (!analyzer.ValidateTemplateData(element.InnerText, format))
                {
                    return false;
                }
                string name = element.GetAttribute(BackupAttrName);
                // The suffix is always built from the original name, so it never stacks. Example:
                // with "A" and "A (2)" taken, i=2 gives "A (2)", which is taken, and i=3 gives "A
                // (3)".
                for (int i = 2; names.Contains(name); i++)
                {
                    name = element.GetAttribute(BackupAttrName) + " (" + i + ")";
                }
                ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
                int dbResult = 0;
                // Saves with ID "0" and takes the ID the agent returns.
                string templateId = client.SaveConfigEncryptedTemplate(new ConfigTemplate { TemplateId = "0", TemplateName = name, TemplateData = element.InnerText, DataSaveFormat = format }, ref svResult, ref dbResult);
                if (templateId == null)
                {
                    logger.InfoFormat("[Config] Import: SetConfigTemplate Error: {0} {1}", svResult, dbResult);
                    return false;
                }
                names.Add(name);
                m_AddedTemplateIds.Add(templateId);
            }
            m_ImportSucceeded = true;
            return true;
        }

        /// <summary>
        /// Shows the imported templates in the list (also those saved before a cancel or failure).
        /// </summary>
        public bool PostImportTemplates()
        {
            // AddTemplatesToList is the left operand, so it always runs, and templates saved
            // before a failure still reach the list; swapping the operands would skip it whenever
            // the import failed.
            return AddTemplatesToList() && m_ImportSucceeded;
        }

        private bool AddTemplatesToList()
        {
            bool result = true;
            // The bound collection must be changed on the UI thread. Invoke is synchronous, so
            // result is final before it is returned.
            View.Dispatcher.Invoke(() =>
            {
                foreach (string templateId in m_AddedTemplateIds)
                {
                    // &= keeps adding the remaining IDs after a failure, and the result still
                    // reports false.
                    result &= DataManager.GetAndAddTemplate(templateId);
                }
            });
            return result;
        }

        #endregion
    }
}
