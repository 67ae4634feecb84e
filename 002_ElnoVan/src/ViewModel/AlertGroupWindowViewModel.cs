/*
 * Splits the existing device groups into subscribed and unsubscribed lists for one alert and lets
 * the window move groups between them. The constructor snapshots the group ID order from
 * AlertDataManager and passes it to every Add, so both lists are built against the same ordering.
 * Add, Remove and their All variants change only these in-memory lists; Commit writes the
 * subscribed IDs for the alert's Id. With no alert data both lists stay empty and Commit returns
 * false.
 */
using ElnoVan.Data;
using ElnoVan.Common;
using System.Collections.Generic;
using System.Linq;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// AlertGroupウインド用のビューモデル
    /// </summary>
    internal class AlertGroupWindowViewModel : ViewModelBase
    {    
        public AlertDataManager DataManager { get { return AlertDataManager.Instance; } }

        private AlertData target;

        /// <summary>
        /// Taken once at construction; groups added to the manager afterwards are absent from it.
        /// </summary>
        private string[] groupIdOrderList;      //ソート用ID

        /// <summary>購読中のグループリスト</summary>
        public AlertGroupList SubscribedGroups { get; private set; }
        /// <summary>未購読のグループリスト</summary>
        public AlertGroupList UnsubscribedGroups { get; private set; }

        public AlertGroupWindowViewModel(AlertData data)
        {
            SubscribedGroups = new AlertGroupList();
            UnsubscribedGroups = new AlertGroupList();

            AlertGroupList source = DataManager.AlertGroupList;
            groupIdOrderList = source.Select(x => x.GroupID).ToArray();

            //データを新規作成するときは対象アラートはなしで。
            if (data != null)
            {
                target = data;      //代入

                //購読グループ整理
                foreach (string id in data.TargetGroup)
                {
                    // IDs in TargetGroup with no matching group are dropped here, so Commit saves
                    // without them.
                    if (source.GetData(id) != null)  //グループある
                    {
                        SubscribedGroups.Add(groupIdOrderList, source.GetData(id));
                    }
                }

                //未購読整理
                foreach (DeviceGroup group in source)
                {
                    // Every group not named in TargetGroup goes to the unsubscribed list.
                    if (-1 == data.TargetGroup.IndexOf(group.GroupID))
                    {
                        UnsubscribedGroups.Add(groupIdOrderList, group);
                    }
                }
            }
        }


        /// <summary>
        /// 選択されたグループを購読グループに移動
        /// </summary>
        /// <param name="item"></param>
        public void Add(DeviceGroup item)
        {
            // A no-op unless the item is in the unsubscribed list and not yet subscribed, so
            // repeated clicks cannot duplicate it.
            if (-1 == SubscribedGroups.IndexOf(item) && -1 != UnsubscribedGroups.IndexOf(item))
            {
                SubscribedGroups.Add(groupIdOrderList, item);
                UnsubscribedGroups.Remove(item);

                RaiseGroupsPropertyChanged();
            }
        }

        /// <summary>
        /// 選択された購読グループを未購読グループに移動
        /// </summary>
        /// <param name="item"></param>
        public void Remove(DeviceGroup item)
        {
            if (-1 == UnsubscribedGroups.IndexOf(item) && -1 != SubscribedGroups.IndexOf(item))
            {
                UnsubscribedGroups.Add(groupIdOrderList, item);
                SubscribedGroups.Remove(item);

                RaiseGroupsPropertyChanged();
            }
        }

        /// <summary>
        /// すべてのグループを購読グループに移動
        /// </summary>
        public void AddAll()
        {
            // Unguarded, unlike Add; the source list is cleared only after the loop so it is not
            // modified while being enumerated.
            foreach (DeviceGroup data in UnsubscribedGroups)
            {
                SubscribedGroups.Add(groupIdOrderList, data);
            }

            UnsubscribedGroups.Clear();
            RaiseGroupsPropertyChanged();
        }

        /// <summary>
        /// すべての購読グループを未購読グループに移動
        /// </summary>
        public void RemoveAll()
        {
            foreach (DeviceGroup data in SubscribedGroups)
            {
                UnsubscribedGroups.Add(groupIdOrderList, data);
            }

            SubscribedGroups.Clear();
            RaiseGroupsPropertyChanged();
        }
        

        /// <summary>
        /// 現在の状態をデータベースへ格納する
        /// </summary>
        /// <returns></returns>
        public bool Commit()
        {
            bool ret = false;
            if (target != null)
            {
                // Saves only the subscribed IDs; the unsubscribed list is not stored.
                ret = DataManager.DBSaveSubscriverGroup(target.Id, SubscribedGroups.ToGroupIdList());
                // Notifies on the alert object itself so its displayed group count refreshes;
                // raised even when the save returned false.
                RaisePropertyChanged(target, "NumOfTagetGroup");//通知対象グループ数更新
            }
            return ret;
        }

        private void RaiseGroupsPropertyChanged()
        {
            RaisePropertyChanged("SubscribedGroups");
            RaisePropertyChanged("UnsubscribedGroups");
        }

    }
}
