/*
 * Runs the scheduled, unattended application of a configuration template to the device groups
 * named in settings. Execute checks in turn that no other operation is running, that the target
 * groups exist and hold devices, and that the template exists and needs no license agreement. It
 * then prepares and runs a CallApplyTemplateViewModel and shows its result windows. Each failed
 * check, and the finished run, write the current local time under AUTO_CONFIG_LAST_EXECUTION_DATE
 * in the exe configuration. CreateAutoApplyTemplateGroupList and CheckExistsGroup turn the
 * configured group patterns into DeviceGroup objects.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.View;
using ElnoVan.ViewModel;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    public class ConfigAutoApplyTemplateViewModel : ViewModelBase
    {
        /// <summary>
        /// Gives access to the main view, its shared CallApplyTemplateViewModel slot and the
        /// configuration tree. Execute reads it throughout, so it must be set.
        /// </summary>
        public MainViewModel MainViewModel { get; set; }

        /// <summary>
        /// A group name equal to this matches every group; a name that contains it anywhere else is
        /// treated as a prefix match.
        /// </summary>
        private const string GROUP_NAME_WILD_CARD = "*";
        /// <summary>
        /// The appSettings key that holds the local time of the last run. It is public, so other
        /// code can use the same key.
        /// </summary>
        public const string AUTO_CONFIG_LAST_EXECUTION_DATE = "AutoConfigLastExecutionDate";

        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The shared BindDataManager singleton, source of the running-command state and of the
        /// group tree.
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel">MainViewModel</param>
        public ConfigAutoApplyTemplateViewModel(MainViewModel viewModel)
        {
            this.m_BindDataManager = BindDataManager.Instance;
            this.MainViewModel = viewModel;
        }

        public void Execute()
        {
            // Opens the exe's configuration so the timestamp can be written and saved. The key is
            // added to this object when the loaded AppSettings lacks it, and it reaches disk only
            // through a later config.Save() call.
            Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (!System.Configuration.ConfigurationManager.AppSettings.AllKeys.Contains(AUTO_CONFIG_LAST_EXECUTION_DATE))
            {
                config.AppSettings.Settings.Add(AUTO_CONFIG_LAST_EXECUTION_DATE, string.Empty);
            }

            // 他の操作が実行中の場合は中止
            if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.AcquireData ||
                this.MainViewModel.View.UseTimer.IsChecked == true ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Setting ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.ApplyTemplate ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.SaveAsTemplate ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.EditDeviceUser ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.BatchSetting ||
                this.MainViewModel.View.ConfigMainViewControl.IsConfigCreate ||
                this.MainViewModel.View.ConfigMainViewControl.IsConfigEdit ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Discover ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.OpenFile ||
                this.MainViewModel.View.IsExecuteOptionBackup ||
                this.MainViewModel.View.IsExecuteOptionRestore)
            {
                // Reached when any listed command or view state is active. Even this refusal
                // stamps the run time and saves it before telling the user; the format gives local
                // date, 'T', time and a +hh:mm offset.
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();

                logger.InfoFormat("[Configuration] Scheduled device configuration failed.: Mivolix Device Admin was being operated at the specified time.");
                MessageBox.Show(this.MainViewModel.View, string.Format(Properties.Resources.Index2885, Properties.Resources.Index2879), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // A new apply-template view model is stored on MainViewModel before any group check,
            // replacing the previous one. The steps below configure it, and it backs the result
            // windows.
            this.MainViewModel.ViewModel_callApplyTemplate = new CallApplyTemplateViewModel(this.MainViewModel.View, null);

            Dictionary<string, string> groupNameTranslationDictionary;
            // Patterns that contain '*' come back cut after the first '*'. The dictionary maps
            // those cut forms back to the configured text for messages.
            List<string> autoApplyTemplateGroupList = this.CreateAutoApplyTemplateGroupList(out groupNameTranslationDictionary);
            List<DeviceGroup> deviceGroups;
            List<string> notExistDeviceGroups;
            // Each pattern ends up either among the missing names or contributing at least one
            // group, so with a non-empty pattern list both results cannot be empty together.
            this.CheckExistsGroup(autoApplyTemplateGroupList, out deviceGroups, out notExistDeviceGroups);

            var notExistDeviceGroupsText = string.Empty;
            var notExistDeviceGroupName = new StringBuilder();
            // Builds the comma-separated list of missing names for logs, showing the configured
            // spelling: 'Sales*East', searched as 'Sales*', appears as 'Sales*East'. The trailing
            // comma is then cut off; entering here means at least one name is missing, since an
            // empty group result implies a missing pattern.
            if (notExistDeviceGroups.Count > 0 || deviceGroups.Count == 0)
            {
                foreach (var notExists in notExistDeviceGroups)
                {
                    notExistDeviceGroupsText = groupNameTranslationDictionary.Keys.Contains(notExists) ? groupNameTranslationDictionary[notExists] : notExists;
                    notExistDeviceGroupName.Append(notExistDeviceGroupsText);
                    notExistDeviceGroupName.Append(",");
                }

                notExistDeviceGroupsText = notExistDeviceGroupName.ToString();
                notExistDeviceGroupsText = notExistDeviceGroupsText.Substring(0, notExistDeviceGroupsText.Length - ",".Length);
            }

            // Some patterns are missing but others were found: this is only logged, and the run
            // continues with the groups found.
            if (notExistDeviceGroups.Count > 0 && deviceGroups.Count > 0)
            {
                logger.InfoFormat("[Configuration] Scheduled device configuration failed.: Could not find some specified groups. ({0})", notExistDeviceGroupsText);
            }

            // No pattern matched any group, so the run stamps the time, logs the missing names and
            // stops.
            if (deviceGroups.Count == 0)
            {
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();

                logger.InfoFormat("[Configuration] Scheduled device configuration failed.: The specified group name is incorrect. ({0})", notExistDeviceGroupsText);
                MessageBox.Show(this.MainViewModel.View, string.Format(Properties.Resources.Index2885, Properties.Resources.Index2875), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // デバイスが登録されているグループに絞り込む
            List<DeviceGroup> sellectDeviceGroups = this.CheckGroupRegistDevis(deviceGroups);
            // Groups were found but none holds a device (DeviceCount > 0 is checked per group), so
            // there is nothing to apply to.
            if (sellectDeviceGroups.Count == 0)
            {
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();

                logger.InfoFormat("[Configuration] Scheduled device configuration failed.: The device is not registered in the specified group.");
                MessageBox.Show(this.MainViewModel.View, string.Format(Properties.Resources.Index2885, Properties.Resources.Index2876), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // テンプレートの存在チェック
            ConfigTemplateData configTemplateData;

            // The template is found by a case-insensitive match on the configured name; without it
            // the run stops in the same way as the checks above.
            if (!this.CheckExistsTemplate(out configTemplateData))
            {
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();

                logger.InfoFormat("[Configuration] Scheduled device configuration failed.: The specified configuration template name is incorrect.");
                MessageBox.Show(this.MainViewModel.View, string.Format(Properties.Resources.Index2885, Properties.Resources.Index2874), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // テンプレート適用の前処理
            // CallApplyTemplateViewModel への設定値の注入
            var viewModelConfigApplyWindow = new ConfigApplyWindowViewModel(this.MainViewModel.ViewModel_callApplyTemplate, sellectDeviceGroups);
            // The found template is handed to the apply-window view model as if the user had
            // picked it, and its ID is also set on the shared apply view model.
            var selectTemplateData = new ConfigApplyWindowViewModel.SelectTemplateData()
            {
                TemplateId = configTemplateData.TemplateId,
                TemplateName = configTemplateData.TemplateName,
                Preset = configTemplateData.Preset
            };
            viewModelConfigApplyWindow.SelectedTemplateItem = selectTemplateData;
            this.MainViewModel.ViewModel_callApplyTemplate.TemplateId = configTemplateData.TemplateId;

            // テンプレートの設定に使用許諾が必要かチェック
            if (viewModelConfigApplyWindow.NeedAgreementWithTemplateSettings())
            {
                // A template that contains items needing the user's license agreement is refused
                // here, before any device list is built.
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();

                logger.InfoFormat("[Configuration] Scheduled device configuration failed.: The configuration template contains an item that requires the user to agree to the license agreement.");
                MessageBox.Show(this.MainViewModel.View, string.Format(Properties.Resources.Index2885, Properties.Resources.Index2878), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Builds the device list from the selected groups; RegistDataBeforeApply is called
            // next, and both run in this order before the apply itself.
            viewModelConfigApplyWindow.MakeDeviceListToApply();

            // On a false result the time is stamped and the run ends, with no log line or message
            // from this method.
            if (!viewModelConfigApplyWindow.RegistDataBeforeApply()) {
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();
                return;
            }
            // TargetDeviceTotalCount is read after the registration step above.
            logger.InfoFormat("[Configuration] Apply Configuration Template Start: Total {0} devices", this.MainViewModel.ViewModel_callApplyTemplate.TargetDeviceTotalCount);

            // テンプレート適用処理
            try
            {
                // The modal state opened here is closed in finally, so it is undone even when
                // Execute throws. An exception only shows its message, and the flow continues to
                // the result window.
                this.MainViewModel.View.EnableNdSettingModal();
                this.MainViewModel.ViewModel_callApplyTemplate.Execute();
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    MessageBox.Show(this.MainViewModel.View, ex.Message, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {

                // Stamping in finally records the run time whether the apply succeeded or threw,
                // in the same way as the early exits above.
                DateTime lastExecutionTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.Local);
                config.AppSettings.Settings[AUTO_CONFIG_LAST_EXECUTION_DATE].Value = lastExecutionTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz");

                config.Save();

                this.MainViewModel.View.DisableNdSettingModal();

                // After the apply, the device password list is requested again from the
                // EDAComClient instance when there is one; its error code is not examined.
                EDAComClient eDAComClient = EDAComClient.GetInstance();
                int errorCode;
                if (eDAComClient != null)
                {
                    eDAComClient.GetDevicePasswordList(out errorCode);
                }
            }

            // 実行結果画面を表示
            ConfigApplyResultWindow configApplyResultWindow = new ConfigApplyResultWindow(this.MainViewModel.ViewModel_callApplyTemplate);
            // The result window is modal and owned by the main view, so the code below waits until
            // it closes.
            configApplyResultWindow.Owner = this.MainViewModel.View;
            configApplyResultWindow.ShowDialog();

            // DisplayDetailResult is read after the result window closes; when it is set, the log
            // for LogId is loaded and shown in a detail window.
            if (this.MainViewModel.ViewModel_callApplyTemplate.DisplayDetailResult)
            {
                // 表示に必要なデータを取得
                if (!ConfigDataManager.Instance.GetLogContent(this.MainViewModel.ViewModel_callApplyTemplate.LogId))
                {
                    // If the log content cannot be loaded, an error is shown and no detail window
                    // opens.
                    MessageBox.Show(this.MainViewModel.View, Properties.Resources.Index551, this.MainViewModel.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // 表示
                ConfigApplyDetailResultWindow detailWindow = new ConfigApplyDetailResultWindow(this.MainViewModel.ViewModel_callApplyTemplate, this.MainViewModel.ViewModel_callApplyTemplate.LogId);
                detailWindow.Owner = this.MainViewModel.View;
                detailWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Resolves each pattern against all child groups of GroupTree[1], ignoring case. 'Sales'
        /// matches a name equal to it, '*' matches every group, and 'Sales*' matches names that
        /// start with 'sales' after every '*' is removed. Patterns with no match go to
        /// notExistsDeviceGroups. Matches are appended without removing duplicates, so overlapping
        /// patterns such as '*' and 'Sales*' list a group twice.
        /// </summary>
        private void CheckExistsGroup(List<string> groupNames, out List<DeviceGroup> existsDeviceGroup, out List<string> notExistsDeviceGroups)
        {
            existsDeviceGroup = new List<DeviceGroup>();
            notExistsDeviceGroups = new List<string>();
            List<DeviceGroup> searchDeviceGroups = new List<DeviceGroup>();
            ObservableCollection<DeviceGroup> existGroups = this.m_BindDataManager.GroupTree[1].AllChildGroupList;
            foreach (var groupName in groupNames)
            {
                if (groupName.IndexOf(GROUP_NAME_WILD_CARD) < 0)
                {
                    searchDeviceGroups = existGroups.Where(a => a.Name.ToLower() == groupName.ToLower()).ToList();
                }
                else if (groupName == GROUP_NAME_WILD_CARD)
                {
                    searchDeviceGroups = existGroups.ToList();
                }
                else
                {
                    var searchWord = groupName.Replace(GROUP_NAME_WILD_CARD, string.Empty);
                    searchDeviceGroups = existGroups.Where(a => a.Name.ToLower().StartsWith(searchWord.ToLower())).ToList();
                }

                if (searchDeviceGroups.Count == 0)
                {
                    notExistsDeviceGroups.Add(groupName);
                }
                else
                {
                    existsDeviceGroup.AddRange(searchDeviceGroups);
                }
            }
        }

        /// <summary>
        /// Splits EDAConstants.AutoConfigTargetGroup on ';' and keeps each entry in order, empty
        /// ones included. An entry with '*' is cut just after its first '*': 'Sales*East' becomes
        /// 'Sales*', and '*Sales' becomes '*', which then matches every group. When the cut changes
        /// the text, the dictionary keeps the first original for each cut form.
        /// </summary>
        private List<string> CreateAutoApplyTemplateGroupList(out Dictionary<string, string> groupNameTranslationDictionary)
        {
            groupNameTranslationDictionary = new Dictionary<string, string>();
            List<string> autoConfigTargetGroupList = new List<string>();
            var groups = EDAConstants.AutoConfigTargetGroup.Split(new char[] { ';' });
            foreach (var group in groups)
            {
                var index = group.IndexOf(GROUP_NAME_WILD_CARD);
                if (index < 0)
                {
                    autoConfigTargetGroupList.Add(group);
                }
                else
                {
                    var translatedGroup = group.Substring(0, index + GROUP_NAME_WILD_CARD.Length);
                    if (translatedGroup != group && !groupNameTranslationDictionary.Keys.Contains(translatedGroup))
                    {
                        groupNameTranslationDictionary.Add(translatedGroup, group);
                    }

                    autoConfigTargetGroupList.Add(translatedGroup);
                }
            }

            return autoConfigTargetGroupList;
        }

        /// <summary>
        /// Keeps only groups whose DeviceCount is above zero, in their original order.
        /// </summary>
        private List<DeviceGroup> CheckGroupRegistDevis(List<DeviceGroup> deviceGroups)
        {
            return deviceGroups.Where(a => a.DeviceCount > 0).ToList();
        }
        
        /// <summary>
        /// Reloads the template list first, then returns the first template whose name equals
        /// EDAConstants.AutoConfigTemplateName ignoring case. When none does, it returns false with
        /// a null template.
        /// </summary>
        private bool CheckExistsTemplate(out ConfigTemplateData configTemplateData)
        {
            // Read again: the Configuration tab, which also reads it, may not have been shown.
            this.MainViewModel.ConfigTreeViewModel.DataManager.LoadTemplateList();
            List<ConfigTemplateData> existsList = this.MainViewModel.ConfigTreeViewModel.DataManager.ConfigTemplateList.Where(a => a.TemplateName.ToLower() == EDAConstants.AutoConfigTemplateName.ToLower()).ToList();
            if (existsList.Count == 0)
            {
                configTemplateData = null;
                return false;
            }
            configTemplateData = existsList.First();
            return true;
        }
    }
}
