/*
 * Keeps the client's copy of the alert definitions, the group IDs subscribing each alert and the
 * alert logs, and sends each create, change and delete to the agent through EDAComClient before
 * touching the local collections. Each load clears its list first and refills it from the returned
 * DTOs. A failed list request therefore leaves the list empty, and a failed per-item read makes
 * the load return false while keeping every item that was read. Saves update the already-listed
 * AlertData found by Id, so bound views keep the same objects. The groups offered for subscription
 * are rebuilt from BindDataManager's user group tree on every alert load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

using ElnoVan.Common;
using ElnoVan.Data;
using Mivolix.EDAdmin.ComLib.IF;
using Dto = Mivolix.EDAdmin.ComLib.Dto.Alert;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// アラートデータ管理クラス: the agent's alert templates, the groups subscribing them and the alert logs,
    /// read and written through EDAComClient. One instance is shared by every alert view model.
    /// </summary>
    public sealed class AlertDataManager
    {
        /// <summary>
        /// 登録できるアラート数の上限
        /// </summary>
        public const int MaxAlertCount = 256;

        /// <summary>
        /// Built during type initialization, and the constructor is private, so Instance always
        /// returns this one object.
        /// </summary>
        static readonly AlertDataManager m_Instance = new AlertDataManager();

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static AlertDataManager Instance
        {
            get { return m_Instance; }
        }

        /// <summary>アラート一覧</summary>
        public ObservableCollection<AlertData> AlertList { get; private set; }

        /// <summary>アラートログ一覧</summary>
        public ObservableCollection<AlertLogData> AlertLogList { get; private set; }

        /// <summary>
        /// The user-defined device groups an alert can be subscribed by (GroupTree[1] and below), refreshed with
        /// each DBLoadAlertList.
        /// </summary>
        public AlertGroupList AlertGroupList { get; private set; }

        public int AlertListCount
        {
            get { return AlertList.Count; }
        }

        /// <summary>Alerts with at least one subscribing group.</summary>
        public int AlertListSubscribedCount
        {
            // Enumerates the whole list on each read; an alert counts once no matter how many
            // groups subscribe it.
            get { return AlertList.Count(x => x.NumOfTagetGroup != 0); }
        }

        public int AlertLogListCount
        {
            get { return AlertLogList.Count; }
        }

        private AlertDataManager()
        {
            AlertList = new ObservableCollection<AlertData>();
            AlertLogList = new ObservableCollection<AlertLogData>();
            AlertGroupList = new AlertGroupList();
        }

        /// <summary>
        /// アラート一覧とその購読グループをデータベースから読み込む
        /// </summary>
        /// <returns>true: every alert and its groups were read</returns>
        public bool DBLoadAlertList()
        {
            EDAComClient client = EDAComClient.GetInstance();
            // Both codes are filled by the call, but only ifResult is logged on failure.
            ResultCode ifResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;

            // The group list is refreshed before the alert request, so it is current even when
            // that request fails.
            UpdateAlertGroupList();
            AlertList.Clear();

            Dto.AlertData[] alerts = client.GetAlertList(ref ifResult, ref dbResult);
            // AlertList was already cleared above, so on failure callers see an empty list.
            if (alerts == null)
            {
                logger.InfoFormat("[Alert] Load alert list failed ({0})", ifResult);
                return false;
            }

            bool ret = true;
            foreach (Dto.AlertData alert in alerts)
            {
                AlertData data = new AlertData();
                data.IdString = alert.AlertId;
                data.Name = alert.AlertName;
                data.Type = (Dto.AlertType)alert.AlertType;
                data.MailTo = alert.Mail.Address;
                data.MailSubject = alert.Mail.Subject;
                data.MailBody = alert.Mail.Body;
                data.AlertInterval = alert.SendSameAlertAgainInterval;

                // The agent answers "not found" for an alert no group subscribes, so only subscribed ones are asked.
                if (alert.SubscriberCount > 0)
                {
                    Dto.SubscriberGroup[] groups = client.GetAlertSubscriberGroupList(alert.AlertId);
                    // A failed group read only marks the load as partial: the alert is still added
                    // below, with no target groups.
                    if (groups == null)
                    {
                        ret = false;
                    }
                    else
                    {
                        foreach (Dto.SubscriberGroup group in groups)
                        {
                            data.TargetGroup.Add(group.GroupId);
                        }
                    }
                }
                AlertList.Add(data);
            }

            return ret;
        }

        /// <summary>
        /// アラートをデータベースへ保存する。Id 0 creates the alert and sets its new Id.
        /// </summary>
        public bool DBSaveAlertData(AlertData data)
        {
            Dto.AlertData request = new Dto.AlertData()
            {
                AlertId = data.IdString,
                AlertName = data.Name,
                AlertType = (int)data.Type,
                Mail = new Dto.AlertMail() { Address = data.MailTo, Subject = data.MailSubject, Body = data.MailBody },
                SubscriberCount = data.NumOfTagetGroup,
                SendSameAlertAgainInterval = data.AlertInterval,
            };

            Dto.AlertData response = EDAComClient.GetInstance().SetAlert(request);
            if (response == null)
            {
                logger.InfoFormat("[Alert] Save {0} Failed", data.Name);
                return false;
            }
            // The agent's answer carries the ID, which for a new alert (ID 0) is the one it
            // assigned; the lookup below depends on it.
            data.IdString = response.AlertId;

            // An alert already listed is an edit: the listed instance is updated through Clone and
            // true is returned without saving groups, which go through DBSaveSubscriverGroup
            // separately.
            AlertData stored = GetAlertDataById(data.Id);
            if (stored != null)
            {
                stored.Clone(data);
                return true;
            }

            // A new alert: a copy of another one keeps its groups, which then subscribe the new alert too.
            stored = new AlertData(data);
            // The new list entry starts with no groups; DBSaveSubscriverGroup gives it a list
            // built from data.TargetGroup only if the agent accepts them. If that save fails, the
            // alert stays created and listed but without groups, and false is returned.
            stored.TargetGroup = new AlertGroupIdList();
            AlertList.Add(stored);
            // With zero groups the expression short-circuits to true and no group request is sent.
            return (data.NumOfTagetGroup == 0) || DBSaveSubscriverGroup(data.Id, data.TargetGroup);
        }

        /// <summary>
        /// アラートをデータベースから削除する
        /// </summary>
        public bool DBDeleteAlertData(ulong id)
        {
            // The local entry is removed only after the agent confirms. If the ID is not listed,
            // Remove receives null and nothing changes.
            if (EDAComClient.GetInstance().DeleteAlert(id.ToString()) != ResultCode.RESULT_CODE_NORMAL)
            {
                return false;
            }
            AlertList.Remove(GetAlertDataById(id));
            return true;
        }

        /// <summary>
        /// アラートの購読グループを置き換える
        /// </summary>
        public bool DBSaveSubscriverGroup(ulong id, AlertGroupIdList groupIdList)
        {
            // An empty groupIdList sends an empty array, which replaces the subscribers with none.
            Dto.GroupID[] groups = groupIdList.Select(x => new Dto.GroupID() { GroupId = x }).ToArray();
            int result;
            if (EDAComClient.GetInstance().ReplaceAlertSubscriberGroup(id.ToString(), groups, out result) != ResultCode.RESULT_CODE_NORMAL)
            {
                logger.InfoFormat("[Alert] Save groups of {0} Failed ({1})", id, result);
                return false;
            }

            AlertData stored = GetAlertDataById(id);
            if (stored != null)
            {
                // The stored alert gets a new AlertGroupIdList built from the argument, not the
                // caller's list object itself.
                stored.TargetGroup = new AlertGroupIdList(groupIdList);
            }
            return true;
        }

        /// <summary>
        /// アラートログ一覧をデータベースから読み込む
        /// </summary>
        /// <returns>true: every log was read</returns>
        public bool DBLoadAlertLogList()
        {
            EDAComClient client = EDAComClient.GetInstance();
            ResultCode ifResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;

            // Costs one request for the ID list plus one request per log, so time grows with the
            // number of logs.
            AlertLogList.Clear();

            // The agent lists the log IDs only; each log is then read by its ID.
            Dto.AlertLogID[] logIds = client.GetAlertLogList(ref ifResult, ref dbResult);
            if (logIds == null)
            {
                logger.InfoFormat("[Alert] Load alert log list failed ({0})", ifResult);
                return false;
            }

            bool ret = true;
            foreach (Dto.AlertLogID logId in logIds)
            {
                Dto.AlertLog log = client.GetAlertLog(logId.AlertLogId);
                // An unreadable log is skipped and marks the result partial; the remaining logs
                // are still read.
                if (log == null)
                {
                    ret = false;
                    continue;
                }

                AlertLogData data = new AlertLogData()
                {
                    AlertTitle = log.AlertName,
                    Date = log.CreateDate,
                    MailTo = log.Mail.Address,
                    Subject = log.Mail.Subject,
                    MailBody = log.Mail.Body,
                    AlertModel = log.ModelName,
                    AlertIp = log.Ip,
                    AlertMac = log.Mac,
                    AlertSerial = log.Sn,
                };
                data.IdString = log.AlertLogId;
                AlertLogList.Add(data);
            }

            return ret;
        }

        /// <summary>
        /// アラートログをデータベースから削除する
        /// </summary>
        public bool DBDeleteAlertLog(ulong id)
        {
            int result;
            if (EDAComClient.GetInstance().DeleteAlertLog(id.ToString(), out result) != ResultCode.RESULT_CODE_NORMAL)
            {
                return false;
            }
            // As with alerts, the local entry goes only after the agent confirms; an unlisted ID
            // removes nothing.
            AlertLogList.Remove(AlertLogList.FirstOrDefault(x => x.Id == id));
            return true;
        }

        /// <summary>
        /// 複写用のアラート名を作る: the name itself, else name_1, name_2 … the first no alert has.
        /// </summary>
        public string MakeCopyAlertName(string name)
        {
            string copyName = name;
            // Example: with "A" and "A_1" already used, the loop tests "A", then "A_1", then
            // "A_2", which is free and returned. Each suffix is built from the original name, so
            // the result is never "A_1_1".
            for (int count = 1; getAlertData(copyName) != null; count++)
            {
                copyName = string.Format(name + "_{0}", count);
            }
            return copyName;
        }

        /// <summary>
        /// 名前でアラートを取得する (null: none)
        /// </summary>
        public AlertData getAlertData(string name)
        {
            // The match is exact and case-sensitive; if names repeat, the first in list order is
            // returned.
            return AlertList.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// The alerts subscribed by any of the groups, read anew from the database.
        /// </summary>
        public List<AlertData> GetAlertDataListByGroupIDs(List<string> groupIdList)
        {
            // Reloads AlertList from the agent, replacing its contents; the load's result is
            // ignored, so a failed load gives an empty or partial answer.
            DBLoadAlertList();
            // An alert is kept when any of its target group IDs is in groupIdList; each alert
            // appears at most once.
            return AlertList.Where(x => x.TargetGroup.Any(groupIdList.Contains)).ToList();
        }

        private AlertData GetAlertDataById(ulong id)
        {
            return AlertList.FirstOrDefault(x => x.Id == id);
        }

        private void UpdateAlertGroupList()
        {
            ObservableCollection<DeviceGroup> groups = new ObservableCollection<DeviceGroup>();
            // GroupTree[1] is the user-defined root, so only user groups (not the standard ones)
            // can be chosen as subscribers.
            BindDataManager.Instance.GroupTree[1].SearchChildGroupList(groups, null, null);

            // The same AlertGroupList instance is emptied and refilled rather than replaced, so
            // bindings to it stay attached.
            AlertGroupList.Clear();
            foreach (DeviceGroup group in groups)
            {
                AlertGroupList.Add(group);
            }
        }
    }

    // アラート一覧の表示モード（ツリーの選択ノード）
    public enum AlertViewMode
    {
        AllAlerts,
        SubscribedAlerts,
        UnsubscribedAlerts,
        Logs,
    }

    // アラート画面のコマンド
    public enum AlertCommand
    {
        Create,
        Edit,
        Duplicate,
        Delete,
        GroupEdit,
        DeleteLog,
    }

    // アラート編集ウィンドウのモード
    public enum AlertEditMode
    {
        New,
        Edit,
    }
}
