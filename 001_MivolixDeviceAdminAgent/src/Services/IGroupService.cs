/*
 * Declares the WCF REST contract for the device group hierarchy. It covers listing groups,
 * creating, renaming and deleting them, and changing which devices belong to a group. Every
 * operation returns a GroupDataContainer as JSON. Membership changes send a DeviceIdParts list in
 * the request body to routes under groups/{id}/members.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// POST and PUT on groups/{id}/members have different effects. According to their summaries,
    /// UpdateGroupDevice (POST) removes the devices from their previous groups, while
    /// AddGroupDevice (PUT) leaves those memberships in place. Swapping the HTTP verb on a client
    /// call therefore changes the resulting membership. Removing devices uses POST to
    /// groups/{id}/members/delete with the device list in the body.
    /// </summary>
    [ServiceContract]
    public interface IGroupService
    {
        /// <summary>
        /// グループ階層一覧を取得します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "groups",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer GetGroupList();

        /// <summary>
        /// グループを新規作成します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "groups",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer AddGroup( GroupInformation groupData );

        /// <summary>
        /// グループの名称を更新します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "groups/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer UpdateGroup( string id, GroupInformation groupData );

        /// <summary>
        /// 指定したグループを削除します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "groups/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer DeleteGroup( string id );

        /// <summary>
        /// 指定したグループにデバイスを登録し、
        /// 以前所属していたグループの所属からは除きます
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "groups/{id}/members",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer UpdateGroupDevice( string id, IList<DeviceIdParts> deviceIdList );


        /// <summary>
        /// 指定したグループにデバイスを登録し、
        /// 以前所属していたグループの所属からは除きません
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "groups/{id}/members",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer AddGroupDevice( string id, IList<DeviceIdParts> deviceIdList );


        /// <summary>
        /// 指定したグループからデバイスを除きます
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "groups/{id}/members/delete",
            ResponseFormat = WebMessageFormat.Json)]
        GroupDataContainer DeleteGroupDevice( string id, IList<DeviceIdParts> deviceIdList );
    }
}
