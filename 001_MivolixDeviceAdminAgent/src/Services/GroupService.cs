/*
 * Exposes group management operations: listing, creating, updating and deleting groups, and
 * adding, replacing or removing the devices assigned to a group. Each operation builds its own
 * GroupDataContainer carrying the request details, validates its arguments before opening the try
 * block, calls DBAccessProcedure through GroupServiceDTOConverter or GroupMember objects, and then
 * sets the HTTP status for its method kind. Only SQLiteException is caught, and it is handed to
 * ServiceHelper together with the container. The service runs as a single instance with concurrent
 * calls, so per-call state stays in locals and only the static logger is shared.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.DbAccess;

using GroupMember = Mivolix.DeviceAdmin.Agent.Entity.GroupMember;

namespace Mivolix.DeviceAdmin.Agent.Services {
    /**
     * <summary>
     * グループサービスクラス
     * </summary>
     */
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GroupService : IGroupService {
        // ロガー
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // コンストラクターはデフォルトを使用

        /**
         * <summary>
         * グループ一覧取得
         * </summary>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer GetGroupList() {

            // GroupList starts as an empty list, so a response with no matching groups still
            // carries a list rather than null.
            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer(),
                GroupList = new List<GroupInformation>()
            };

            // Only SQLiteException is handled here; any other exception from the converter or
            // database layer propagates unchanged.
            try
            {
                // グループ一覧取得
                List<Group> groupList = DBAccessProcedure.GetGroup(-1L);

                // An empty result is reported by setting DataNotFound on the response and then
                // continuing normally. The HTTP code is still set and the container is returned,
                // unlike UpdateGroup, which calls ThrowDataNotFound in the same situation.
                if (groupList.Count == 0)
                {
                    dataContainer.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
                    // レスポンスのグループ情報一覧に詰める
                    foreach (Group group in groupList)
                    {
                        // Each stored Group is converted independently, so the response order
                        // follows the order that GetGroup returns.
                        GroupInformation groupInformation = GroupServiceDTOConverter.ToGroupInformation(group);
                        dataContainer.GroupList.Add(groupInformation);
                    }
                }

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // The container is passed along so the error handling can fill in or use the
                // request and response details. The return below is reached only if this helper
                // returns.
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }


            return dataContainer;
        }

        /**
         * <summary>
         * グループ追加
         * </summary>
         * <param name="groupData">グループ情報</param>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer AddGroup(GroupInformation groupData) {

            // GroupList is created up front so the single added group can be appended after the
            // insert.
            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer(),
                GroupList = new List<GroupInformation>()
            };

            // nullかどうかチェック
            ServiceHelper.ThrowIfNull(groupData, dataContainer);

            // The validation call above sits outside this try block, so anything it raises
            // bypasses the SQLite handler.
            try
            {
                //DBへグループを登録する
                Group group = GroupServiceDTOConverter.FromGroupInformation(groupData);

                // The ID returned by the insert is written back into the caller's groupData as a
                // string. That same object is what the response echoes, so apart from GroupId the
                // returned fields are the client's input, not values re-read from the database.
                groupData.GroupId = DBAccessProcedure.AddGroup(group).ToString();

                // レスポンスにグループ情報を詰める
                dataContainer.GroupList.Add(groupData);

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }

            return dataContainer;
        }

        /**
         * <summary>
         * グループ更新
         * </summary>
         * <param name="id">グループID</param>
         * <param name="groupData">グループ情報</param>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer UpdateGroup(string id, GroupInformation groupData) {

            // Validation order matters here. The null check runs before groupData.GroupId is read
            // by the ID match, and the long check runs before long.Parse, which would otherwise
            // throw FormatException outside the try block.
            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer(),
                GroupList = new List<GroupInformation>()
            };

            // nullチェック
            ServiceHelper.ThrowIfNull(groupData, dataContainer);

            // longかどうかチェック
            ServiceHelper.ThrowIfNotLong(id, dataContainer);

            // IDの一致チェック
            ServiceHelper.ThrowIfNoMatchById(id, groupData.GroupId, dataContainer);

            // The path ID is parsed only after the checks. The update itself uses groupData, whose
            // GroupId was compared with id, while parsedId is used for the re-read below.
            long parsedId = long.Parse(id);

            try
            {
                // The update returns an affected-row count. Zero means no row matched the group,
                // so the request is treated as not found before any re-read.
                int count = DBAccessProcedure.UpdateGroup(GroupServiceDTOConverter.FromGroupInformation(groupData));

                //影響行数が0の時は、実行したがDBの変化はなし
                if (count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(dataContainer);
                }


                // グループ一覧取得
                List<Group> groupList = DBAccessProcedure.GetGroup(parsedId);

                // The row is read back after the update so the response shows the stored values
                // rather than the client's input. Only the first element of the result is used.
                if (groupList.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(dataContainer);
                }
                else
                {
                    // レスポンスのグループ情報一覧に詰める
                    GroupInformation groupInformation = GroupServiceDTOConverter.ToGroupInformation(groupList[0]);
                    dataContainer.GroupList.Add(groupInformation);
                }

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }

            return dataContainer;
        }

        /**
         * <summary>
         * グループ削除
         * </summary>
         * <param name="id">グループID</param>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer DeleteGroup(string id) {

            // GroupList is not initialised here, because a delete returns no group data.
            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // longかどうかチェック
            ServiceHelper.ThrowIfNotLong(id, dataContainer);

            // Parsing happens after ThrowIfNotLong, so a non-numeric id is rejected there instead
            // of raising FormatException.
            long parsedId = long.Parse(id);

            try
            {
                //DBのグループを削除する
                int count = DBAccessProcedure.DeleteGroupRelationTableByGroupId(parsedId);

                //影響行数が0の時は、実行したがDBの変化はなし
                if (count == 0)
                {
                    // A zero count from the delete means nothing matched parsedId, and the request
                    // is reported as not found.
                    ServiceHelper.ThrowDataNotFound(dataContainer);
                }

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }


            return dataContainer;
        }

        /**
         * <summary>
         * グループのデバイス一覧更新
         * </summary>
         * <param name="id">グループID</param>
         * <param name="deviceIdList">デバイスID一覧</param>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer UpdateGroupDevice(string id, IList<DeviceIdParts> deviceIdList) {

            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // nullチェック
            ServiceHelper.ThrowIfNull(deviceIdList, dataContainer);

            // longかどうかチェック
            ServiceHelper.ThrowIfNotLong(id, dataContainer);

            // The whole device list is converted into GroupMember rows tied to parsedId before any
            // database call. A non-numeric DeviceId throws FormatException, which the
            // SQLiteException handler does not catch, so the database is not touched in that case.
            long parsedId = long.Parse(id);

            try
            {
                List<GroupMember> groupMemberList = new List<GroupMember>();
                foreach (DeviceIdParts deviceIdParts in deviceIdList)
                {
                    GroupMember groupMember = new GroupMember()
                    {
                        GroupId = parsedId,
                        DeviceId = long.Parse(deviceIdParts.DeviceId)
                    };

                    groupMemberList.Add(groupMember);
                }


                // With an empty input list, one member carrying only the group ID is added.
                // Without it, DeleteInsertGroupMember would receive no rows and therefore no group
                // ID at all.
                if (deviceIdList.Count == 0)
                    {
                    GroupMember groupMember = new GroupMember()
                    {
                        GroupId = parsedId,
                    };
                    groupMemberList.Add(groupMember);
                }


                //DB更新（デリート-->インサート）
                int count = DBAccessProcedure.DeleteInsertGroupMember(groupMemberList);

                //影響行数が0の時は、実行したがDBの変化はなし
                if (count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(dataContainer);
                }

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }

            return dataContainer;
        }

        /**
         * <summary>
         * デバイスをグループへ追加
         * </summary>
         * <param name="id">グループID</param>
         * <param name="deviceIdList">デバイスID一覧</param>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer AddGroupDevice(string id, IList<DeviceIdParts> deviceIdList) {

            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // nullチェック
            ServiceHelper.ThrowIfNull(deviceIdList, dataContainer);

            // longかどうかチェック
            ServiceHelper.ThrowIfNotLong(id, dataContainer);

            long parsedId = long.Parse(id);

            try
            {
                // Devices are added one call at a time, each with a single-element list. A failure
                // for one device does not stop the loop, and the devices already added stay in
                // place.
                foreach (DeviceIdParts deviceIdParts in deviceIdList)
                {
                    GroupMember groupMemberInformation = new GroupMember() {
                        GroupId = parsedId,
                        DeviceId = long.Parse(deviceIdParts.DeviceId)
                    };

                    ResultCodeKind resultCode = DBAccessProcedure.AddGroupMember(new List<GroupMember>() { groupMemberInformation });

                    // Any non-Success code marks the whole response as Dupulication, and the mark
                    // is never reset. For example, with three devices where only the second
                    // returns a non-Success code, the first and third are still added and the
                    // response reports Dupulication.
                    if (resultCode != ResultCodeKind.Success)
                    {
                        dataContainer.Response.Result = ResultCodeKind.Dupulication;
                    }
                }

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }

            return dataContainer;
        }

        /**
         * <summary>
         * グループからデバイスを削除
         * </summary>
         * <param name="id">グループID</param>
         * <param name="deviceIdList">デバイスID一覧</param>
         * <returns>結果情報</returns>
         */
        public GroupDataContainer DeleteGroupDevice(string id, IList<DeviceIdParts> deviceIdList) {

            GroupDataContainer dataContainer = new GroupDataContainer() {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // nullチェック
            ServiceHelper.ThrowIfNull(deviceIdList, dataContainer);

            // longかどうかチェック
            ServiceHelper.ThrowIfNotLong(id, dataContainer);

            long parsedId = long.Parse(id);

            try
            {

                // グループメンバー情報リストを作成
                List<GroupMember> groupMemberList = new List<GroupMember>();
                // Unlike AddGroupDevice, all rows are collected first and removed in one call, so
                // the result covers the whole list rather than each device.
                foreach (DeviceIdParts deviceIdParts in deviceIdList)
                {
                    GroupMember groupMember = new GroupMember()
                    {
                        GroupId = parsedId,
                        DeviceId = long.Parse(deviceIdParts.DeviceId)
                    };

                    groupMemberList.Add(groupMember);
                }
                //DB更新（グループからデバイス削除）
                ResultCodeKind result = DBAccessProcedure.DeleteGroupMemberByDeviceId(groupMemberList);

                //削除に失敗した時はデータなし
                if (result != ResultCodeKind.Success)
                {
                    ServiceHelper.ThrowDataNotFound(dataContainer);
                }

                // レスポンスのステータスコードにセット
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, dataContainer);
            }

            // The returned container carries no GroupList, because this operation returns only a
            // status.
            return dataContainer;
        }
    }
}
