/*
 * Declares the WCF REST contract for device administration: listing devices for a group or for all
 * groups, reading device detail, collecting device information, setting input columns, flagging
 * devices as deleted, managing access passwords and running USB discovery. Every operation returns
 * a DeviceDataContainer serialized as JSON. Long-running work is split across separate routes. A
 * POST or PUT starts it, a GET reads its status by runid, and some jobs also have a cancel POST.
 * Methods that share a C# name are given distinct OperationContract names so that WCF can register
 * each overload as its own operation.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// WCF binds each {name} in a UriTemplate to the method parameter with the same name.
    /// Path-segment variables must be strings, which is why every id, runid and address here is a
    /// string. Query variables such as force and flag can be bool because WCF converts them from
    /// the query string. A parameter that does not appear in the template, such as a DeviceIdParts
    /// list or a DeviceSummary, is read from the request body instead. GET devices/basic and GET
    /// devices/{runid} overlap, and WCF matches the literal segment first. As a result, a runid of
    /// "basic" reaches GetDeviceListWithBasicInfo.
    /// </summary>
    [ServiceContract]
    public interface IDeviceService
    {
        /// <summary>
        /// 指定グループの機器一覧を取得します
        /// </summary>
        [OperationContract(Name = "GetDeviceListModeSelection")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "devices/groups/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDeviceList( string id );

        /// <summary>
        /// 機器一覧を取得します
        /// </summary>
        [OperationContract(Name = "devices")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "devices",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDeviceList();

        /// <summary>
        /// 指定グループの機器一覧を取得します
        /// </summary>
        [OperationContract(Name = "GetDeviceListWithBasicInfoModeSelection")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "devices/basic/groups/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDeviceListWithBasicInfo( string id );

        /// <summary>
        /// 機器一覧を取得します
        /// </summary>
        [OperationContract(Name = "GetDeviceListWithBasicInfoModeAll")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "devices/basic",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDeviceListWithBasicInfo();

        /// <summary>
        /// 指定機器の機器情報を取得します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "devices/{id}/detail",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDeviceDetail( string id );

        /// <summary>
        /// 指定機器の機器情報を取得します（POST 一時形式）
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "devices/detail",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDevicesDetail( IList<DeviceIdParts> deviceIdList );

        /// <summary>
        /// 機器情報収集のステータスを取得します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "collections/{runid}/status",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDeviceCollectionStatus( string runid );

        /// <summary>
        /// 入力欄の設定を行います
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "informations/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer SetDeviceInputColumn( string id, InputColumn columnData );

        /// <summary>
        /// 入力欄の設定のバックグラウンド実行の開始を要求します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "informations?process=set",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StartSetDeviceInputColumn( IList<InputColumn> columnDataList );

        /// <summary>
        /// 入力欄の設定のステータスを取得します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "informations/{runid}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetSetDeviceInputColumnStatus( string runid );

        /// <summary>
        /// 機器情報収集を開始します
        /// </summary>
        [OperationContract(Name = "StartDeviceCollectionModeSelection")]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "collections?mode=selection",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StartDeviceCollection( IList<DeviceIdParts> deviceIdList );

        /// <summary>
        /// 全機器情報収集を開始します
        /// </summary>
        [OperationContract(Name = "StartDeviceCollectionModeAll")]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "collections/all",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StartDeviceCollection();

        /// <summary>
        /// 機器情報収集の停止します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "collections/{runid}?mode=cancel",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StopDeviceCollection( string runid );

        /// <summary>
        /// 指定された情報を機器情報として登録を行います
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "devices?force={force}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer AddDeviceInformation( bool force, DeviceSummary device );

        /// <summary>
        /// 指定された情報を機器情報として更新を行います
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "devices/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer UpdateDeviceInformation( string id, DeviceSummary device );

        /// <summary>
        /// 機器の削除状態を更新を行います
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "devices?deleteflag={flag}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer UpdateDeviceDeleted( bool flag, IList<DeviceIdParts> deviceIdList );

        /// <summary>
        /// 機器の削除状態を更新のバックグラウンド実行の開始を要求します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "devices/trigger?deleteflag={flag}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StartUpdateDeviceDeleted( bool flag, IList<DeviceIdParts> deviceIdList );

        /// <summary>
        /// 機器の削除状態を更新のステータスを取得します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "devices/{runid}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetUpdateDeviceDeletedStatus( string runid );

        /// <summary>
        /// 機器情報を全てを削除します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "devices",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer DeleteAllDevice();

        /// <summary>
        /// デバイスのアクセスパスワードを設定します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "params",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer SetDevicePassword( IList<PasswordData> passList );

        /// <summary>
        /// デバイスのアクセスパスワードを取得します
        /// </summary>
        [OperationContract(Name = "GetDevicePasswordModeSelection")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "params/{address}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDevicePassword( string address );

        /// <summary>
        /// デバイスのアクセスパスワードを全て取得します
        /// </summary>
        [OperationContract(Name = "GetDevicePasswordModeAll")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "params",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDevicePassword();

        /// <summary>
        /// デバイスのアクセスパスワード情報を削除します
        /// </summary>
        [OperationContract(Name = "DeleteDevicePasswordModeSelection")]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "params/delete",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer DeleteDevicePassword( IList<PasswordParts> addressList );

        /// <summary>
        /// デバイスのアクセスパスワード情報を全て削除します
        /// </summary>
        [OperationContract(Name = "DeleteDevicePasswordModeAll")]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "params/all",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer DeleteDevicePassword();

        /// <summary>
        /// USB機器のデバイス検出を開始します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "usb/discovery/?mode=selection",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StartUsbDeviceDiscovery( IList<DiscoveryConfiguration> discoveryConfigurationList );

        /// <summary>
        /// USB機器のデバイス検出を中止します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "usb/discovery/{runid}?mode=cancel",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StopUsbDeviceDiscovery( string runid );

        /// <summary>
        /// USB機器のデバイス検出の進捗を取得します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "usb/discovery/{runid}?mode=status",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetUsbDeviceDiscoveryStatus( string runid );

        /// <summary>
        /// USB機器のデバイス検出の検出結果を取得します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "usb/discovery/devices/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDiscoveredUsbDevices( string id );

        /// <summary>
        /// 検出結果を取得
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "discovery/devices/{runid}",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDiscoveredDevices( string runid );

        /// <summary>
        /// デバイス検出状態を取得
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "discovery/status",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetDiscoverStatus();

        /// <summary>
        /// デバイスジョブを停止
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "devicejob/{runid}?mode=cancel",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer StopDeviceJob( string runid );

        /// <summary>
        /// コレクションスキップ状態を取得
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "collections/status",
            ResponseFormat = WebMessageFormat.Json)]
        DeviceDataContainer GetCollectionStatus();
    }
}
