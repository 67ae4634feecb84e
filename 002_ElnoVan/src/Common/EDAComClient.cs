/*
 * Wraps one connection object to the agent service running on this machine and turns each of its
 * request methods into a call whose answer the UI layer can use directly. A shared instance from
 * GetInstance, or one built with the public constructor and its own receive timeout, owns
 * m_EDAConnection; the constructor initializes it and Dispose terminates it. Many methods make one
 * connection call and accept the answer only when the interface result is RESULT_CODE_NORMAL, the
 * output object is non-null and the database result equals
 * IFProcessingResultCode.RESULT_CODE_NORMAL; otherwise they return null, an empty string or a
 * default status. Long jobs follow a start, status, stop pattern keyed by the run ID that the
 * start call returns. Option settings and device passwords are copied between the agent's DTOs and
 * the process-wide OptionSettings object, with secrets decrypted on the way in and encrypted on
 * the way out using the key from AuthenticationUtility.GetPassword.
 */
using Mivolix.EDAdmin.ComLib.IF;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using System.Linq;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using Mivolix.EDAdmin.ComLib.Dto.Alert;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.EDAdmin.ComLib.Dto.Config;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.Dto.Polling;
using Mivolix.EDAdmin.ComLib.Dto.Gdpr;
using System.Threading;
using CollectingStatus = Mivolix.EDAdmin.ComLib.Dto.Device.CollectingStatus;
using RunStatusCode = Mivolix.EDAdmin.ComLib.Dto.Device.RunStatusCode;

namespace ElnoVan.Common
{
    /// <summary>
    /// Holds a single connection and its connect settings. An instance is either the shared one
    /// handed out by GetInstance or one a caller builds with the public constructor, and each needs
    /// Dispose to terminate its connection.
    /// </summary>
    public class EDAComClient : IDisposable
    {
        /// <summary>
        /// Shared client created lazily on the first GetInstance call; DeleteInstance disposes it.
        /// </summary>
        private static EDAComClient m_Instance;

        // Start Fix #21727 
        private const string SERVERNAME = "localhost";
        // End Fix #21727

        private EDAConnection m_EDAConnection;
        /// <summary>
        /// Connect settings built once in the constructor and passed to Initialize; ServerName,
        /// port, security flag and receive timeout all come from here.
        /// </summary>
        private ConnectInfo m_ConnectInfo;
        private bool m_IsInitialized;
        /// <summary>
        /// Flag of the disposing.
        /// </summary>
		private bool m_Disposed = false;

        /// <summary>
        /// Temporary buffer size used for uncompressing templates.
        /// </summary>
        private const int TEMP_BUFFER_SIZE = 4096;

        /// <summary>
        /// Outcome of an option-settings exchange (Get/SetOptionSettings answer the IF result)
        /// </summary>
        static public class IFRetryResult
        {
            /// <summary>
            /// Alias of the library's normal result code, so option-settings callers can compare
            /// the ResultCode they get back against a name of their own.
            /// </summary>
            public const ResultCode RETRY_FINISH_NORMAL = ResultCode.RESULT_CODE_NORMAL;
        }

        /// <summary>
        /// Values of the agent's system parameters as the option settings store them
        /// </summary>
        static public class SystemParameter
        {
            /// <summary>
            /// Internet access (OuterSiteAccess.AllowInternetAccess)
            /// </summary>
            public enum Permit
            {
                /// <summary>
                /// Gives the allowed state the same value as ONOFF.ON, so an internet-access
                /// setting that holds ONOFF.ON reads as Permit.ALLOW.
                /// </summary>
                ALLOW = ONOFF.ON,
            }
        }

        /// <summary>
        /// Lazily creates the shared client with the secure-port flag and agent port from
        /// EDAConstants and the default receive timeout; every later call returns that same object.
        /// </summary>
        public static EDAComClient GetInstance()
        {
            if (m_Instance == null)
            {
                // Goes through the private constructor, so the receive timeout is RECEIVE_TIMEOUT
                // rather than a value the caller picks.
                m_Instance = new EDAComClient(EDAConstants.UseSecuredPort, EDAConstants.AgentPort);
            }
            return m_Instance;
        }

        /// <summary>
        /// Terminates the shared client's connection through Dispose and returns the static field.
        /// </summary>
        public static EDAComClient DeleteInstance()
        {
            // When GetInstance was never called the field is null, nothing is disposed and null is
            // returned.
            if (m_Instance != null)
            {
                m_Instance.Dispose();
            }
            return m_Instance;
        }


        // Start Fix #21727 GetDataCollectStatus,
        private uint RECEIVE_TIMEOUT = EDAConstants.EDAAgentCommunicationTimeout * 1000;
        /// <summary>
        /// Used only by GetInstance. The instance field initializer for RECEIVE_TIMEOUT runs before
        /// this body, so the timeout here is already the configured agent timeout times 1000; a
        /// setting of 30 gives 30000.
        /// </summary>
        private EDAComClient(bool isSecure, uint portNum)
        {
            // The connection is created before ConnectInfo is filled in because Initialize needs
            // both.
            m_EDAConnection = new EDAConnection();
            // ServerName is always the SERVERNAME constant, so the client only reaches an agent on
            // the same machine; only the security flag, port and timeout differ between clients.
            m_ConnectInfo = new ConnectInfo()
            {
                IsSecure = isSecure,
                // Start Fix #21727
                ServerName = SERVERNAME,
                // End Fix #21727
                PortNum = portNum,
                RecvTimeout = RECEIVE_TIMEOUT
            };
            // Initialize is called once per client; a failed initialization is not retried
            // anywhere in this class.
            m_IsInitialized = m_EDAConnection.Initialize(m_ConnectInfo);
        }
        // Start Fix #21727
        public EDAComClient(bool isSecure, uint portNum, uint timeout)
        {
            // Lets a caller choose the receive timeout. The value goes into ConnectInfo unchanged,
            // unlike the private constructor's setting times 1000, so pass it already scaled the
            // same way. A client built here isn't the shared instance, so its creator must Dispose
            // it.
            m_EDAConnection = new EDAConnection();
            // Same settings as the private constructor apart from RecvTimeout.
            m_ConnectInfo = new ConnectInfo()
            {
                IsSecure = isSecure,
                // Start Fix #21727 
                ServerName = SERVERNAME,
                // End Fix #21727
                PortNum = portNum,
                RecvTimeout = timeout
            };
            m_IsInitialized = m_EDAConnection.Initialize(m_ConnectInfo);
        }
        // End Fix #21727 GetDataCollectStatus, End Fix #21727

        public void Dispose()
        {
            // Dispose(true) terminates the connection, and SuppressFinalize tells the runtime no
            // finalization is needed for this object afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the connection is released; the disposing argument doesn't change what happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against terminating twice once a termination has succeeded.
            if (!m_Disposed)
            {
                // m_Disposed takes whatever Terminate returns, so when Terminate reports false a
                // later Dispose call tries again; once it is true further calls do nothing.
                m_Disposed = m_EDAConnection.Terminate();
            }
        }

        public Dictionary<string, Device> GetAllDeviceList()
        {
            // Receives the database result from the agent. The tests below cast
            // IFProcessingResultCode's int? fields to int, which would throw if one of those
            // fields were ever set to null.
            int dbResult = 0;
            DeviceService incService;
            // Keyed by DeviceId and built fresh on each call, so the caller owns the returned map.
            Dictionary<string, Device> deviceDic = new Dictionary<string, Device>();
            // GetDeviceList method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetDeviceList("0", out incService, out dbResult)
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (incService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Runs if GetDevice request completion   
                foreach (Device device in incService.DeviceList)
                {
                    // Devices without an ID are dropped, and when two devices share an ID the
                    // first one in DeviceList wins, so the map can hold fewer entries than the
                    // agent returned.
                    string key = device.DeviceId;
                    if (key != null && !deviceDic.ContainsKey(key))
                    {
                        // ContainsKey before Add keeps a duplicate ID from throwing
                        // ArgumentException.
                        deviceDic.Add(key, device);
                    }
                }
            }
            else
            {
                // Runs if GetDevice request failure
                return null;
            }
            // An empty map means the request succeeded with no devices; null above means the
            // interface call, the service or the database step failed.
            return deviceDic;
        }

        /// <summary>
        /// Fetches devices and group members with one GetDeviceList request for group ID "0" and
        /// reports both result codes to the caller.
        /// </summary>
        public void GetAllDeviceAndGroupMemberList(ref Device[] deviceList, ref GroupMember[] groupMemberList,
            out ResultCode svResult, out int? dbResult)
        {
            /////////////////////////////
            // START  Connect  for GetDeviceList
            /////////////////////////////
            int resultDbDevice = 0;
            // Placeholder only; the out argument of GetDeviceList replaces it.
            DeviceService deviceService = new DeviceService();

            // ret is kept so it can be handed back as svResult whatever the outcome.
            ResultCode ret = m_EDAConnection.GetDeviceList("0", out deviceService, out resultDbDevice);
            // GetDeviceList method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if (ret == ResultCode.RESULT_CODE_NORMAL
                && (deviceService != null)
                && (resultDbDevice == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Runs if GetDevice request completion
                deviceList = deviceService.DeviceList;
                // Both ref arrays keep the caller's values when any check fails, so callers must
                // test svResult and dbResult before trusting them.
                groupMemberList = deviceService.GroupMemberList;
            }
            // Substitute
            svResult = ret;
            // svResult and dbResult are written on every path; dbResult is widened to int? but is
            // never null here.
            dbResult = resultDbDevice;

            /////////////////////////////
            // END  Connect  for GetDeviceList
            /////////////////////////////
        }

        /// <summary>
        /// Fetches one device by ID and returns it only when the agent answers with exactly one
        /// match.
        /// </summary>
        public Device GetDeviceDetail(string deviceId)
        {
            // A null or empty ID returns null without contacting the agent.
            if (string.IsNullOrEmpty(deviceId))
            {
                return null;
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////

            int dbResult = 0; // Database process result(result code)
            DeviceService outService;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetDeviceDetail(deviceId, out outService, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Exactly one device is required; zero or several matches also yield null, so null
                // alone doesn't tell the caller which case occurred.
                if (outService.DeviceList.Length == 1)
                {
                    return outService.DeviceList[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches several devices in one request and returns the agent's array as it came.
        /// </summary>
        public Device[] GetDevicesDetail(List<string> deviceIdList)
        {
            // A null or empty ID list returns null before any conversion or request.
            if (deviceIdList == null || deviceIdList.Count == 0)
            {
                return null;
            }

            // List<string> ---> DeviceID[]
            DeviceID[] ids = deviceIdList.Select(id => new DeviceID { DeviceId = id }).ToArray();

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0; // Database process result(result code)
            // Filled by the connection through the out argument; its DeviceList is what gets
            // returned.
            DeviceService outService;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetDevicesDetail(ids, out outService, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // An empty answer is reported as null, the same value as a failed request; IDs the
                // agent doesn't know simply don't appear in the array.
                if (outService.DeviceList.Length != 0)
                {
                    return outService.DeviceList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same GetDeviceList request for group "0" as GetAllDeviceList but keeps only its
        /// GroupMemberList.
        /// </summary>
        public GroupMember[] GetGroupMemberList()
        {
            // Start Get Data From Agent
            int dbResult;

            // Placeholder; the out argument replaces it.
            DeviceService incService = new DeviceService();

            // GetDeviceList method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetDeviceList("0", out incService, out dbResult) == (int)ResultCode.RESULT_CODE_NORMAL
                && (incService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Runs if GetDevice request completion

                // group Member
                return incService.GroupMemberList;
            }
            // Any failed check gives null; a successful answer may still carry a null or empty
            // member list.
            return null;
            // End Get Data From Agent
        }

        /// <summary>
        /// Reads the group list with the usual three checks on interface result, service and
        /// database result.
        /// </summary>
        public Group[] GetGroupList()
        {
            // Start Get Data From Agent
            int dbResult;

            // Placeholder; the out argument replaces it.
            GroupService groupService = new GroupService();

            // GetGroupList method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetGroupList(out groupService, out dbResult) == (int)ResultCode.RESULT_CODE_NORMAL
                    && (groupService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Runs if GetGroupList request completion

                return groupService.GroupList;
            }
            // null covers every failure case; an empty array means the agent has no groups.
            return null;
            // End Get Data From Agent
        }


        /// <summary>
        /// Polls the per-device status of a job identified by the run ID that StartDeviceCollection
        /// returned.
        /// </summary>
        public CollectingStatus[] GetDeviceCollectionStatus(string runId)
        {
            // A null or empty run ID returns null without a request.
            if (string.IsNullOrEmpty(runId))
            {
                return null;
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; only its CollectingStatusList is used.
            DeviceService outService;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetDeviceCollectionStatus(runId, out outService, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && ((outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)))
            {
                // May itself be null or empty; only the request checks are applied before
                // returning it.
                return outService.CollectingStatusList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes user input data for one device and reports only the database result.
        /// </summary>
        public int? SetDeviceInputColumn(string deviceId, UserInputData input)
        {
            // The interface result and returned service are discarded, so a database result equal
            // to IFProcessingResultCode.RESULT_CODE_NORMAL is the only success signal the caller
            // gets.
            int dbResult = 0;
            DeviceService svService;
            // The connection must assign dbResult because it is an out argument, so the value
            // returned below always comes from this call.
            m_EDAConnection.SetDeviceInputColumn(deviceId, input, out svService, out dbResult);
            // Never null despite the int? return type.
            return dbResult;
        }

        /// <summary>
        /// Starts an asynchronous job that writes user input columns to many devices.
        /// </summary>
        public string StartSetDeviceInputColumn(UserInputData[] inputList)
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; its RunId identifies the started job.
            DeviceService outService;

            if ((int)m_EDAConnection.StartSetDeviceInputColumn(inputList, out outService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // The run ID is what GetSetDeviceInputColumnsStatus takes; failure gives null
                // here, whereas StartDeviceCollection gives an empty string.
                return outService.RunId;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Request status of setting user input columns for the specified device.
        /// </summary>
        /// <param name="runId">Run ID to specify the setting user input columns process</param>
        /// <param name="runStatus">Run status</param>
        /// <returns>Status of setting user input columns for each device in the process</returns>
        public CollectingStatus[] GetSetDeviceInputColumnsStatus(string runId, ref RunStatusCode runStatus)
        {
            // runStatus is reset to its default on each failure path, so the caller never keeps a
            // status from an earlier poll.
            if (string.IsNullOrEmpty(runId))
            {
                runStatus = default(RunStatusCode);
                return null;
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection with both the overall run status and the per-device list.
            DeviceService outService;
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetSetDeviceInputColumnsStatus(runId, out outService, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Status and list come from the same answer, so they describe the job at one
                // moment.
                runStatus = outService.RunStatus;
                return outService.CollectingStatusList;
            }
            else
            {
                // Same reset as for an empty run ID.
                runStatus = default(RunStatusCode);
                return null;
            }
        }


        /// <summary>
        /// deviceIdList must not be null, since Select throws ArgumentNullException before any
        /// request. The returned run ID feeds GetDeviceCollectionStatus and StopDeviceCollection.
        /// </summary>
        public string StartDeviceCollection(List<string> deviceIdList)
        {
            // List<string> ---> DeviceID[]
            DeviceID[] ids = deviceIdList.Select(id => new DeviceID { DeviceId = id }).ToArray();

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; only RunId is read from it.
            DeviceService outService;

            if ((int)m_EDAConnection.StartDeviceCollection(ids, out outService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Run ID of the collection job just started.
                return outService.RunId;
            }
            else
            {
                // Failure yields String.Empty rather than null, so callers should test with
                // string.IsNullOrEmpty.
                return String.Empty;
            }
        }

        /// <summary>
        /// Stops all the processing (device discovery, device usage analysis, data collection, and user input data collection) being executed 
        /// in EDA Agent linkage with the specified run ID.
        /// </summary>
        /// <param name="runId">Run ID for device discovery and device usage analysis</param>
        /// <returns>Run status</returns>
        public RunStatusCode StopDeviceCollection(string runId)
        {
            // A null or empty run ID and a failed request both return default(RunStatusCode), so
            // the value alone doesn't tell the two apart.
            if (string.IsNullOrEmpty(runId))
            {
                return default(RunStatusCode);
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; its RunStatus is the job state after the stop request.
            DeviceService outService;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.StopDeviceCollection(runId, out outService, out dbResult)
                 // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Status the agent reports for the stopped job.
                return outService.RunStatus;
            }
            else
            {
                return default(RunStatusCode);
            }
        }

        /// <summary>
        /// Saves one device and, on success, replaces the caller's device with the agent's copy
        /// through the ref argument.
        /// </summary>
        public int? SetDeviceInformation(ref Device device, bool isDataRefresh)
        {
            // Database result handed back to the caller whether or not the device was replaced.
            int dbResult = 0;

            // The agent's version of the device after the save.
            Device outDevice;
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.SetDeviceInformation(isDataRefresh, device, out outDevice, out dbResult)
             // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outDevice != null))
            {
                // Only a normal or duplicate database result copies the agent's Device into the
                // ref argument; any other code leaves the caller's device as it was but is still
                // returned.
                if ((dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        || (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE))
                {
                    // In case, if data is the same as the data in the database, 
                    // save the information obtained from the database back to device.
                    device = outDevice;
                }
            }
            else
            {
                // null means the interface call failed or no device came back.
                return null;
            }
            // Returned for every code, so callers must compare it against the
            // IFProcessingResultCode values themselves.
            return dbResult;
        }

        /// <summary>
        /// Sets DeletedFlag to ON/OFF of the specified device ID.
        /// </summary>
        /// <param name="isDeletedFlagOn">true:turn the flag on, false:turn off the flag.</param>
        /// <param name="deviceIdList">deviceIdList</param>
        /// <returns>The processing result</returns>
        public int? SetDeviceDeletedFlag(bool isDeletedFlagOn, List<string> deviceIdList)
        {
            // List<string> ---> DeviceID[]
            DeviceID[] ids = deviceIdList.Select(id => new DeviceID { DeviceId = id }).ToArray();

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;

            // Sends at most 200 IDs per request. For 450 IDs a batch goes out at index 199 (count
            // 200), at 399 (count 200) and at the last index 449 with the remaining 50.
            int maxIdCount = 200;
            // Holds the current batch; cleared after each successful send.
            List<DeviceID> partIds = new List<DeviceID>();
            // An empty list skips the loop, so no request is made and the initial 0 is returned; a
            // null list has already thrown in Select.
            for (int i = 0; i < ids.Length; i++)
            {
                partIds.Add(ids[i]);
                // Keeps filling while the batch is below 200 and this isn't the last ID.
                if (partIds.Count < maxIdCount && i + 1 != ids.Length)
                {
                    continue;
                }

                // Start Fix Coverity No.11050
                if ((int)m_EDAConnection.SetDeviceDeletedFlag(isDeletedFlagOn, partIds.ToArray(), out dbResult)
                // End Fix Coverity No.11050
                        == (int)ResultCode.RESULT_CODE_NORMAL)
                {
                    // The batch is cleared only after success; a failing batch returns null at
                    // once, while batches already sent stay applied on the agent.
                    partIds.Clear();
                    continue;
                }
                else
                {
                    // The interface call for this batch failed.
                    return null;
                }
            }

            // Only the database result of the final batch is returned; a non-normal database
            // result from an earlier batch is overwritten by later ones.
            return dbResult;
        }

        /// <summary>
        /// Deletes all physical device data information for devices whose DeletedFlag is on from the DB.
        /// </summary>
        /// <returns>The processing result</returns>
        public int? DeleteAllDevices()
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;

            // Asks the agent to remove every device whose deleted flag is set; dbResult is
            // returned unchecked, so the caller decides whether it means success.
            if (m_EDAConnection.DeleteAllDevices(out dbResult)
                == ResultCode.RESULT_CODE_NORMAL)
            {
                return dbResult;
            }
            else
            {
                // null only when the interface call itself failed.
                return null;
            }
        }

        /// <summary>
        /// Set group information.
        /// </summary>
        /// <param name="group">group</param>
        /// <returns>Registration results</returns>
        public Group SetGroup(Group group)
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////

            int dbResult = 0; // Database process result(result code)
            // The returned Group is the agent's answer object, not the argument passed in; on any
            // failed check the caller gets null.
            Group outGroup;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.SetGroup(group, out outGroup, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outGroup != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Runs if request completion
                return outGroup;
            }

            // Runs if request failure
            return null;
        }

        /// <summary>
        /// Deletes the group that matches the specified group ID.
        /// </summary>
        /// <param name="groupID">groupID</param>
        /// <returns></returns>
        public int? DeleteGroup(string groupID)
        {

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////

            int dbResult = 0; // Database process result(result code)

            // Start Fix Coverity No.11050
            ResultCode res = (ResultCode)m_EDAConnection.DeleteGroup(groupID, out dbResult);
            // RESULT_CODE_INVALID_DATA_ID is accepted along with the normal code, so in that case
            // the caller also gets the database result instead of null.
            if (res == ResultCode.RESULT_CODE_NORMAL
                || res == ResultCode.RESULT_CODE_INVALID_DATA_ID)
            // End Fix Coverity No.11050
            {
                // The database result, unchecked; the caller interprets it.
                return dbResult;
            }

            // Any other interface code.
            return null;
        }
        /// <summary>
        /// Replaces the member list of a group with the given device IDs.
        /// </summary>
        public int? ReplaceGroupDeviceList(string groupID, HashSet<string> deviceIdList)
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // HashSet instance is 0, delete all device.
            if (deviceIdList.Count == 0)
            {
                // An empty set returns null without calling the agent, the same value a failed
                // request gives; a null set throws at the Count check.
                return null;
            }

            // List<string> ---> DeviceID[]
            DeviceID[] ids = deviceIdList.Select(id => new DeviceID { DeviceId = id }).ToArray();


            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.ReplaceGroupDeviceList(groupID, ids, out dbResult) == (int)ResultCode.RESULT_CODE_NORMAL)
            // End Fix Coverity No.11050
            {
                // The database result is returned whatever its value; only the interface result
                // decides between it and null.
                return dbResult;
            }
            // The interface call failed.
            return null;
        }

        /// <summary>
        /// Adds devices to a group. There is no empty-set check here, so an empty set still sends a
        /// request with zero IDs; a null set throws in Select.
        /// </summary>
        public int? AddGroupDeviceList(string groupID, HashSet<string> deviceIdList)
        {
            // List<string> ---> DeviceID[]
            DeviceID[] ids = deviceIdList.Select(id => new DeviceID { DeviceId = id }).ToArray();

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.AddGroupDeviceList(groupID, ids, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL)
            {
                // The database result, unchecked.
                return dbResult;
            }

            // The interface call failed.
            return null;
        }

        /// <summary>
        /// Removes devices from a group; deviceIdList must not be null because Select would throw.
        /// </summary>
        public int? DeleteGroupDeviceList(string groupID, List<string> deviceIdList)
        {
            // List<string> ---> DeviceID[]
            DeviceID[] ids = deviceIdList.Select(id => new DeviceID { DeviceId = id }).ToArray();

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;

            // Start Fix Coverity No.11050
            ResultCode ret = (ResultCode)m_EDAConnection.DeleteGroupDeviceList(groupID, ids, out dbResult);
            // As with DeleteGroup, INVALID_DATA_ID from the interface also passes the database
            // result through instead of null.
            if (ret == ResultCode.RESULT_CODE_NORMAL
                    || ret == ResultCode.RESULT_CODE_INVALID_DATA_ID)
            // End Fix Coverity No.11050
            {
                // The database result, unchecked.
                return dbResult;
            }
            // Any other interface code.
            return null;
        }

        /// <summary>
        /// Obtain collection status information.
        /// </summary>
        /// <returns>collection status information. null if request fails.</returns>
        public DeviceService GetCollectionStatus()
        {
            // Database result, required to be normal before the service is returned.
            int dbResult = 0;

            // Filled by the connection; returned whole so the caller can read every status field.
            DeviceService incService;

            // Start Fix Coverity No.11050
            // GetCollectionStatus method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetCollectionStatus(out incService, out dbResult) == (int)ResultCode.RESULT_CODE_NORMAL
            // End Fix Coverity No.11050
                    && dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // incService isn't tested for null, so a normal answer without a service also
                // returns null, the same as a failure.
                return incService;
            }

            // The interface or database step failed.
            return null;
        }

        /// <summary>
        /// Gets the all ViewData data set
        /// </summary>
        /// <param name="ViewDataList">All viewdata instance</param>
        /// <returns>Process result</returns>
        public int? GetViewData(out ViewData[] ViewDataList)
        {
            // Returned to the caller as the success indicator, since it is not checked here.
            int dbResult = 0;
            // Filled by the connection; the code relies on it being present whenever the interface
            // result is normal.
            AppSettingService incService;

            // GetViewDataList method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetViewDataList(out incService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL)
            {
                // The list is read before dbResult is looked at; the returned code tells the
                // caller whether to trust it.
                ViewDataList = incService.ViewDataList;
                // Database result of the read, unchecked.
                return dbResult;
            }

            // The out parameter must be assigned on every path, so a failed call sets it to null.
            ViewDataList = null;
            // null return marks an interface failure.
            return null;
        }

        /// <summary>
        /// Set the specified viewdata instance
        /// </summary>
        /// <param name="data">Viewdata instance</param>
        /// <returns>Process result</returns>
        public int? SetViewData(ref ViewData data)
        {
            // Returned unchecked, like the other view-data calls.
            int dbResult = 0;

            // The agent's copy of the saved view; only its Id is used.
            ViewData outData;

            // SetViewData method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.SetViewData(data, out outData, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL)
            {
                // Save the information to configuration
                data.Id = outData.Id;
                // Only the Id from the agent's copy goes back into the caller's object; every
                // other field stays as the caller set it.
                return dbResult;
            }

            // Nothing is written back on interface failure.
            return null;
        }

        /// <summary>
        /// Delete the specified viewdata instance
        /// </summary>
        /// <param name="id">View data ID</param>
        /// <returns>Process result</returns>
        public int? DeleteViewData(string id)
        {
            // Database result handed back unchecked.
            int dbResult = 0;

            // DeleteViewData method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.DeleteViewData(id, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL)
            {
                // The interface call succeeded; the caller interprets the database result.
                return dbResult;
            }

            // The interface call failed.
            return null;
        }

        /// <summary>
        /// Get the accumulated data.
        /// </summary>
        /// <param name="code">Generation condition</param>
        /// <returns>Device information</returns>
        public Mivolix.EDAdmin.ComLib.Dto.DataCollect.ReportDevice GetReportDataAccumulation(ReportConditionCode code)
        {
            // Written fully qualified because the DataCollect namespace has no using directive in
            // this file.
            Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService incService;
            // Must be normal, together with the interface result and a non-null service.
            int dbResult;

            // GetReportDeviceInfo method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetReportDeviceInfo(code, out incService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (incService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // The accumulated report device data from the answer.
                return incService.ReportDevice;
            }

            // Any failed check.
            return null;
        }

        /// <summary>
        /// Get the device ID list
        /// </summary>
        /// <param name="groupid">group id</param>
        /// <returns>Device information</returns>
        public Device[] GetDeviceIDList(string groupid)
        {
            // Filled by the connection with the devices of the given group.
            DeviceService incService;
            // Assigned by the call but not tested, unlike GetAllDeviceList.
            int dbResult;

            // GetDeviceList method's return must be "ResultCode.RESULT_CODE_NORMAL"
            if ((int)m_EDAConnection.GetDeviceList(groupid, out incService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (incService != null))
            {
                // The group ID comes from the caller, and only the interface result and service
                // are checked before returning the list.
                return incService.DeviceList;
            }
            // The interface call failed or no service came back.
            return null;
        }

        /// <summary>
        /// Gets the data start.
        /// </summary>
        /// <returns>Run ID</returns>
        public string StartReportDataAccumulation(ReportConditionCode code)

        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService incService;
            // Must be normal for the run ID to be returned.
            int dbResult;

            // Starts an asynchronous report-data collection for the given condition.
            if ((int)m_EDAConnection.StartReportCollect(code, out incService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (incService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Run ID that GetReportDataAccumulationStatus takes.
                return incService.RunId;
            }
            else
            {
                // Failure gives an empty string, matching StartDeviceCollection.
                return String.Empty;
            }
        }

        /// <summary>
        /// Report data spread situation obtained
        /// </summary>
        /// <param name="runId">Run ID</param>
        /// <param name="runStatus">Run status</param>
        /// <returns>Report data spread situation</returns>
        public Mivolix.EDAdmin.ComLib.Dto.Device.CollectingStatus[] GetReportDataAccumulationStatus(string runId, ref Mivolix.EDAdmin.ComLib.Dto.DataCollect.RunStatusCode runStatus)
        {
            // DataCollect service type, fully qualified for the same reason as in
            // GetReportDataAccumulation.
            Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService incService;
            // Must be normal before the status is taken from the answer.
            int dbResult = 0;
            // runStatus is a ref of the DataCollect RunStatusCode, a different type from the
            // Device one aliased at the top of the file.
            if ((int)m_EDAConnection.GetReportCollectStatus(runId, out incService, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (incService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Written only on success; on failure runStatus keeps the caller's value instead
                // of being reset.
                runStatus = incService.RunStatus;
                // Per-device collection progress of the job.
                return incService.CollectingStatusList;
            }
            else
            {
                // runStatus is left untouched here.
                return null;
            }
        }

        /// <summary>
        /// Get the all report format list
        /// </summary>
        /// <returns>Report format list</returns>
        public ReportFormatId[] GetAllReportFormatList()
        {
            // Start data from Agent
            int dbResult;

            // In case data is missing or DB does not exist, do not error
            ReportService outService = new ReportService();
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetReportFormatList(out outService, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // May be null or empty when the agent has no formats; null also stands for any
                // failure.
                return outService.ReportFormatIdList;
            }

            // Any failed check.
            return null;
            // End Get data from Agent
        }
        /// <summary>
        /// Get the report format list
        /// </summary>
        /// <param name="format">Format ID</param>
        /// <returns>Report format list</returns>
        public ReportFormat[] GetReportFormat(ReportFormatId format)
        {
            // Start Get Data from Agent
            int dbResult;

            // Placeholder replaced by the out argument; only format.FormatId is sent, so a null
            // format throws before the request.
            ReportService outService = new ReportService();
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetReportFormat(format.FormatId, out outService, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // All entries the agent returns for that format ID.
                return outService.ReportFormatList;
            }

            // Any failed check.
            return null;
            // End Get Data from Agent
        }
        /// <summary>
        /// Get the report schedule
        /// </summary>
        /// <param name="formatId">Format ID</param>
        /// <param name="scheduleId">Schedule ID</param>
        /// <returns>Report schedule</returns>
        public Schedule GetReportSchedule(string formatId, string scheduleId)
        {
            // Start Get Data from Agent
            int dbResult;

            // Placeholder replaced by the out argument.
            ReportService outService = new ReportService();
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetReportSchedule(formatId, scheduleId, out outService, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // The single schedule carried in the answer.
                return outService.ScheduleInfo;
            }

            // Any failed check.
            return null;
            // End Get Data from Agent
        }

        /// <summary>
        /// Saves a report format and returns the agent's copy of it.
        /// </summary>
        public ReportFormat SetReportFormat(ReportFormat format)
        {
            // Start Get Data from Agent
            int dbResult;
            // The agent's copy of the saved format.
            ReportFormat outformat;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.SetReportFormat(format, out outformat, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outformat != null))
            {
                // The database result isn't checked; a non-null answer with a normal interface
                // result counts as success.
                return outformat;
            }

            // The interface call failed or no format came back.
            return null;
            // End Get Data from Agent
        }

        /// <summary>
        /// Saves a report schedule; same success rule as SetReportFormat.
        /// </summary>
        public Schedule SetReportSchedule(Schedule schedule)
        {
            // Start Get Data from Agent
            int dbResult;
            // The agent's copy of the saved schedule.
            Schedule outformat;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.SetReportSchedule(schedule, out outformat, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outformat != null))
            {
                // The database result isn't checked here either.
                return outformat;
            }

            // The interface call failed or no schedule came back.
            return null;
            // End Get Data from Agent
        }

        /// <summary>
        /// Requests a report build; service is passed straight through as the out argument, so it
        /// is always whatever the connection assigned, even when false is returned.
        /// </summary>
        public bool CreateReport(ManualReportParameter parameter, out ReportService service)
        {
            // Start Get Data from Agent
            int dbResult;
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GenerateReport(parameter, out service, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null))
            {
                // Normal interface result and a non-null service; the database result is
                // discarded.
                return true;
            }
            // The caller may still inspect service.
            return false;
            // End Get Data from Agent
        }


        /// <summary>
        /// Returns the raw interface code and discards the database result, so the caller reads the
        /// progress from service.
        /// </summary>
        public ResultCode GetGenerateReportStatus(string id, out ReportService service)
        {
            // Start Get Data from Agent
            int dbResult;
            // service is filled by the connection on every path.
            ResultCode result = m_EDAConnection.GetGenerateReportStatus(id, out service, out dbResult);

            // Not compared with anything here; the caller interprets it.
            return result;
            // End Get Data from Agent
        }

        /// <summary>
        /// Deletes one report format; true means only that the interface result was normal.
        /// </summary>
        public bool DeleteReportFormat(string formatId)
        {
            // Start Get Data from Agent
            int dbResult;
            // The database result is discarded.
            ResultCode result = m_EDAConnection.DeleteReportFormat(formatId, out dbResult);

            // True for a normal interface result, whatever the database step reported.
            return result == ResultCode.RESULT_CODE_NORMAL;
            // End Get Data from Agent
        }

        /// <summary>
        /// Deletes one report schedule; note the parameter order scheduleId, formatId.
        /// </summary>
        public bool DeleteReportSchedule(string scheduleId, string formatId)
        {
            // Start Get Data from Agent
            int dbResult;
            // The connection takes formatId first and scheduleId second, the reverse of this
            // method's parameters.
            ResultCode result = m_EDAConnection.DeleteReportSchedule(formatId, scheduleId, out dbResult);

            // True for a normal interface result; the database result is discarded.
            return result == ResultCode.RESULT_CODE_NORMAL;
            // End Get Data from Agent
        }


        /// <summary>
        /// Lists archived reports with the usual three checks.
        /// </summary>
        public ReportArchive[] GetAllArchivedReportList()
        {
            // Start data from Agent
            int dbResult;

            // In case data is missing or DB does not exist, do not error
            ReportService outService;
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetArchiveReportList(out outService, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Reads the lower-case reportArchiveList member, the same one GetArchivedReport
                // returns.
                return outService.reportArchiveList;
            }

            // Any failed check.
            return null;
            // End Get data from Agent
        }

        /// <summary>
        /// Fetches archive entries for one report ID and format string.
        /// </summary>
        public ReportArchive[] GetArchivedReport(string reportid, string format)
        {
            // Start Get Data from Agent
            int dbResult;

            // Placeholder replaced by the out argument.
            ReportService outService = new ReportService();
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetArchiveReport(reportid, format, out outService, out dbResult)
                // End Fix Coverity No.11050
                    == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Can hold several archive entries for the given report ID and format.
                return outService.reportArchiveList;
            }
            // Any failed check.
            return null;
            // End Get Data from Agent
        }

        /// <summary>
        /// Deletes one archived report; the database result is discarded.
        /// </summary>
        public bool DeleteArchivedReport(string ArchiveID)
        {
            // Start Get Data from Agent
            int dbResult;
            // The interface code alone decides the outcome.
            ResultCode result = m_EDAConnection.DeleteArchiveReport(ArchiveID, out dbResult);
            // True only for a normal interface result.
            return result == ResultCode.RESULT_CODE_NORMAL;
            // End Get Data from Agent
        }

        /// <summary>
        /// Mails archived reports; result carries the database code out to the caller.
        /// </summary>
        public bool SendArchivedReport(ReportArchiveMail Archives, out int result)
        {
            //Archives
            ResultCode ret = m_EDAConnection.SendArchiveReportMail(Archives, out result);
            // A mail-send failure from the interface is reported to the caller as
            // IFProcessingResultCode.RESULT_CODE_FAILED_ATTACH_FILE_SIZE (41), replacing the
            // result the connection set; the return value is still false.
            if (ret == ResultCode.RESULT_CODE_SEND_MAIL_FAIL)
            {
                // The cast reads the int? field's value.
                result = (int)IFProcessingResultCode.RESULT_CODE_FAILED_ATTACH_FILE_SIZE;
            }
            // True only for a normal interface result.
            return ret == ResultCode.RESULT_CODE_NORMAL;
        }

        /// <summary>
        /// Lists alerts and hands both result codes back through the ref arguments.
        /// </summary>
        public AlertData[] GetAlertList(ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection; its AlertList is returned.
            AlertService service;
            // Both ref results are overwritten by this call, so the caller can read them whatever
            // the outcome.
            ifResult = m_EDAConnection.GetAlertList(out service, out dbResult);

            // The database result isn't checked; a normal interface code with a service returns
            // its AlertList.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null))
            {
                // May be null or empty even on success.
                return service.AlertList;
            }
            // The interface call failed or no service came back.
            return null;
        }

        /// <summary>
        /// Get the specified Alert log from EDA Agent.
        /// </summary>
        /// <param name="alertLogId">Alert log ID</param>
        public AlertLog GetAlertLog(string alertLogId)
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; it may carry several logs.
            AlertService service;

            // Besides the usual checks, AlertLogList must be non-null before it is searched.
            if ((int)m_EDAConnection.GetAlertLog(alertLogId, out service, out dbResult)
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (service.AlertLogList != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // The first log whose AlertLogId equals the requested ID by ordinal string
                // comparison is returned.
                foreach (var alertLog in service.AlertLogList)
                {
                    // A null requested ID only matches a log whose ID is also null.
                    if (alertLogId == alertLog.AlertLogId)
                    {
                        // First match wins; later logs with the same ID are ignored.
                        return alertLog;
                    }
                }
            }

            // No match, or any failed check.
            return null;
        }

        /// <summary>
        /// Lists alert log IDs; both ref results come straight from the connection.
        /// </summary>
        public AlertLogID[] GetAlertLogList(ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection; its AlertLogIdList is returned.
            AlertService service;
            // Both results are overwritten whatever happens next.
            ifResult = m_EDAConnection.GetAlertLogList(out service, out dbResult);

            // The database result isn't part of the test.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null))
            {
                // May be null or empty even on success.
                return service.AlertLogIdList;
            }
            // The interface call failed or no service came back.
            return null;
        }

        /// <summary>
        /// Lists the subscriber groups linked to one alert.
        /// </summary>
        public SubscriberGroup[] GetAlertSubscriberGroupList(string alertId)
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////

            int dbResult = 0; // Database process result(result code)
            // Filled by the connection; its SubscriberGroupList is returned.
            AlertService service;

            // The usual three checks on interface result, service and database result.
            if ((int)m_EDAConnection.GetAlertSubscriberGroupList(alertId, out service, out dbResult) == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // The groups linked to the given alert.
                return service.SubscriberGroupList;
            }

            // Any failed check.
            return null;
        }

        /// <summary>
        /// Deletes an alert and returns only the interface code.
        /// </summary>
        public ResultCode DeleteAlert(string alertId)
        {
            // Assigned by the call and then discarded.
            int dbResult = 0; // Database process result(result code)

            // The caller sees only the interface code.
            return m_EDAConnection.DeleteAlert(alertId, out dbResult);
        }

        /// <summary>
        /// Saves an alert and returns the agent's copy of it.
        /// </summary>
        public AlertData SetAlert(AlertData request)
        {
            // Assigned by the call but not tested.
            int dbResult = 0; // Database process result(result code)
            // The agent's copy of the saved alert.
            AlertData response;

            // Success needs a normal interface code and a non-null response; the database result
            // is ignored.
            if (m_EDAConnection.SetAlert(request, out response, out dbResult) == ResultCode.RESULT_CODE_NORMAL
                    && (response != null))
            {
                // The agent's copy, not the request object.
                return response;
            }

            // The interface call failed or no alert came back.
            return null;
        }

        /// <summary>
        /// Thin pass-through; result receives the database code.
        /// </summary>
        public ResultCode ReplaceAlertSubscriberGroup(string alertId, GroupID[] groupIdList, out int result)
        {
            // Both codes go to the caller unchanged.
            return m_EDAConnection.ReplaceAlertSubscriberGroup(alertId, groupIdList, out result);
        }

        /// <summary>
        /// Thin pass-through; result receives the database code.
        /// </summary>
        public ResultCode DeleteAlertLog(string AlertLogID, out int result)
        {
            // Both codes go to the caller unchanged.
            return m_EDAConnection.DeleteAlertLog(AlertLogID, out result);
        }

        /// <summary>
        /// Lists configuration templates; svResult, templateCount and dbResult are all written by
        /// the connection even when null is returned.
        /// </summary>
        public ConfigTemplate[] GetConfigTemplateList(ref ResultCode svResult, ref int templateCount, ref int dbResult)
        {
            // Reset first; the connection then assigns it through the out argument.
            dbResult = 0;
            // Templates as stored; no inflating or decryption happens in this method.
            ConfigTemplate[] outTemplates;

            // GetConfigTemplateList's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigTemplateList(out templateCount, out outTemplates, out dbResult);
            // The usual three checks on interface result, template array and database result.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && outTemplates != null && dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // Template array exactly as the agent returned it.
                return outTemplates;
            }
            // Any failed check; the ref results explain why.
            return null;
        }

        /// <summary>
        /// Fetches one template and turns its TemplateData into readable text according to its
        /// DataSaveFormat.
        /// </summary>
        public ConfigTemplate GetConfigTemplate(string templateId, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it through the out argument.
            dbResult = 0;
            // The fetched template, changed in place before it is returned.
            ConfigTemplate outTemplate;
            // Output of the decrypt call for format 2.
            string decryptedData = null;

            // GetConfigTemplate's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigTemplate(templateId, out outTemplate, out dbResult);
            // The usual three checks before the format is examined.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && outTemplate != null && dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // Format 3 data is passed through DecompressTemplate (Base64 decode, then
                // inflate); if that fails TemplateData becomes an empty string and the template is
                // still returned.
                if (outTemplate.DataSaveFormat == 3)
                {
                    // The compressed text is replaced in place by the inflated text.
                    outTemplate.TemplateData = this.DecompressTemplate(outTemplate.TemplateData);
                    // svResult stays normal on this path.
                    return outTemplate;
                }
                else if (outTemplate.DataSaveFormat == 2)
                {
                    // Format 2 data is decrypted with the key from
                    // AuthenticationUtility.GetPassword.
                    byte[] key = AuthenticationUtility.GetPassword();
                    // svResult is overwritten with the decrypt result, so a caller can see a
                    // non-normal svResult together with a returned template.
                    svResult = m_EDAConnection.GetDecryptData(outTemplate.TemplateData, out decryptedData, key, key.Length);
                    // Replaced by whatever the decrypt call produced, whether it succeeded or not.
                    outTemplate.TemplateData = decryptedData;
                    // Returned on both decrypt outcomes; svResult tells them apart.
                    return outTemplate;
                }
                else
                {
                    // Any other format value returns null even though svResult and dbResult report
                    // normal.
                    return null;
                }
            }
            // Any failed check.
            return null;
        }

        /// <summary>
        /// Reverses CompressTemplate's compression: Base64 decode, zlib inflate, then UTF-8 decode.
        /// </summary>
        public string DecompressTemplate(string compressed)
        {
            // Every failure, including bad Base64 or a corrupt stream, is caught and turned into
            // an empty string.
            try
            {
                // Throws FormatException, caught below, when the input isn't valid Base64.
                byte[] compressedArray = Convert.FromBase64String(compressed);
                // Kept in a local so the loop can ask IsFinished directly.
                Inflater inflater = new Inflater();
                // Byte count of the latest read.
                int resultLen = 0;
                // Output is drained in 4096-byte pieces; a 10,000-byte result takes reads of 4096,
                // 4096 and 1808 bytes.
                byte[] temp = new byte[EDAComClient.TEMP_BUFFER_SIZE];

                // The input length is only the output stream's starting capacity; it grows as
                // needed.
                using (InflaterInputStream inflateStream = new InflaterInputStream(new MemoryStream(compressedArray), inflater))
                using (MemoryStream writeStream = new MemoryStream(compressed.Length))
                {
                    // Makes disposing the inflate stream also close the input MemoryStream.
                    inflateStream.IsStreamOwner = true;
                    // Stops when the inflater reaches the end of the deflate data or a read
                    // returns nothing, so truncated input ends the loop instead of repeating
                    // forever.
                    while (!inflater.IsFinished)
                    {
                        // A read may return fewer bytes than the buffer holds.
                        resultLen = inflateStream.Read(temp, 0, temp.Length);
                        // Zero means no more data could be produced.
                        if (resultLen < 1)
                        {
                            break;
                        }
                        // Only the bytes actually read are copied.
                        writeStream.Write(temp, 0, resultLen);
                    }
                    // Decoded as UTF-8, the same encoding CompressTemplate uses.
                    return Encoding.UTF8.GetString(writeStream.ToArray());
                }
            }
            catch
            {
                // An empty string is also what callers receive for a corrupt template.
                return "";
            }

        }

        /// <summary>
        /// Takes an encrypted template, decrypts it and returns the plain text deflated and
        /// Base64-encoded, the form DecompressTemplate reads.
        /// </summary>
        public string CompressTemplate(string encryptedTemplate)
        {
            // Any exception while decrypting or compressing gives an empty string.
            try
            {
                // Receives the decrypted template text.
                string originalTemplate = null;
                // Same shared key the other template and password helpers use.
                byte[] key = AuthenticationUtility.GetPassword();
                // A decrypt failure or an empty plain text returns an empty string instead of
                // compressing nothing.
                if (m_EDAConnection.GetDecryptData(encryptedTemplate, out originalTemplate, key, key.Length) != ResultCode.RESULT_CODE_NORMAL || string.IsNullOrEmpty(originalTemplate))
                {
                    // Nothing is compressed in this case.
                    return "";
                }

                // Default settings write the zlib header that DecompressTemplate's default
                // Inflater expects.
                Deflater deflator = new Deflater();
                // UTF-8 bytes, matching the decoding in DecompressTemplate.
                byte[] temp = Encoding.UTF8.GetBytes(originalTemplate);

                // Collects the compressed bytes.
                using (MemoryStream compressed = new MemoryStream())
                {
                    // Writes deflated data into compressed.
                    using (DeflaterOutputStream deflateStream = new DeflaterOutputStream(compressed, deflator))
                    {
                        // Keeps compressed open when the deflate stream is disposed.
                        deflateStream.IsStreamOwner = false;
                        // The whole template is written in one call.
                        deflateStream.Write(temp, 0, temp.Length);
                        // Pushes buffered data to the output.
                        deflateStream.Flush();
                        // Finish writes the last compressed block and the stream trailer; reading
                        // the array before this would give incomplete data.
                        deflateStream.Finish();
                        // Base64 lets the binary output travel as text in TemplateData.
                        return Convert.ToBase64String(compressed.ToArray());
                    }
                }
            }
            catch
            {
                // Callers get an empty string for every failure case.
                return "";
            }

        }

        /// <summary>
        /// Same request as GetConfigTemplate, but TemplateData comes back exactly as stored,
        /// neither inflated nor decrypted, and any save format is accepted.
        /// </summary>
        public ConfigTemplate GetConfigTemplateInDatabase(string templateId, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it.
            dbResult = 0;
            // The template as stored.
            ConfigTemplate outTemplate;

            // GetConfigTemplate's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigTemplate(templateId, out outTemplate, out dbResult);
            // The usual three checks on interface result, template and database result.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && outTemplate != null && dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // Returned with no change to TemplateData.
                return outTemplate;
            }
            // Any failed check.
            return null;
        }

        /// <summary>
        /// Lists configuration apply logs; only the interface result and a non-null service are
        /// checked.
        /// </summary>
        public ApplyLog[] GetApplyLogList(ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it.
            dbResult = 0;
            // Filled by the connection; its ApplyLogList is returned.
            ConfigService service;

            // GetConfigApplyLogList's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigApplyLogList(out service, out dbResult);
            // The database result isn't part of the test.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && service != null)
            {
                // May be null or empty even on success.
                return service.ApplyLogList;
            }
            // The interface call failed or no service came back.
            return null;
        }

        /// <summary>
        /// Gets the log.
        /// </summary>
        public ApplyLog GetApplyLog(string logId, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it.
            dbResult = 0;
            // Filled by the connection; only its first ApplyLogList entry is used.
            ConfigService service;
            

            // GetConfigApplyLog's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigApplyLog(logId, out service, out dbResult);
            // The database result isn't part of the test.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && service != null)
            {
                // Only the first entry is examined, so a normal answer must carry at least one log
                // or the index throws. Unlike GetConfigTemplate there is no decrypt branch here.
                if (service.ApplyLogList[0].DataSaveFormatTemplate == 3)
                {
                    // Format 3 template data is inflated in place; a failed inflate leaves an
                    // empty string.
                    service.ApplyLogList[0].TemplateData = this.DecompressTemplate(service.ApplyLogList[0].TemplateData);
                    // The inflated log entry.
                    return service.ApplyLogList[0];
                }
                else if (service.ApplyLogList[0].DataSaveFormatTemplate == 1)
                {
                    // Format 1 data is returned untouched.
                    return service.ApplyLogList[0];
                }
                else
                {
                    // Any other format value gives null while svResult still reports normal.
                    return null;
                }

            }
            // The interface call failed or no service came back.
            return null;
        }

        /// <summary>
        /// Lists the detail entries of one apply log.
        /// </summary>
        public ApplyDetailLog[] GetApplyLogDetailList(string logId, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it.
            dbResult = 0;
            // Filled by the connection; its ApplyDetailLogList is returned.
            ConfigService service;

            // GetConfigApplyDetailLogList's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigApplyDetailLogList(logId, out service, out dbResult);
            // The database result isn't part of the test.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && service != null)
            {
                // May be null or empty even on success.
                return service.ApplyDetailLogList;
            }
            // The interface call failed or no service came back.
            return null;
        }

        /// <summary>
        /// Fetches one detail entry of an apply log.
        /// </summary>
        public ApplyDetailLog GetApplyLogDetail(string logId, string detailId, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it.
            dbResult = 0;
            // Filled by the connection; only its first detail entry is used.
            ConfigService service;

            // GetConfigApplyDetailLog's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.GetConfigApplyDetailLog(logId, detailId, out service, out dbResult);
            // The database result isn't part of the test.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && service != null)
            {
                // Only the first entry is returned, so a normal answer must carry at least one.
                return service.ApplyDetailLogList[0];
            }
            // The interface call failed or no service came back.
            return null;
        }
        /// <summary>
        /// Encrypts a template's text, saves it and returns the new template ID.
        /// </summary>
        public string SetConfigTemplate(ConfigTemplate srcTemplate, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the save call assigns it.
            dbResult = 0;
            // The agent's copy of the saved template.
            ConfigTemplate outTemplate;
            // Receives the encrypted template text.
            string encryptedData = "";

            //Encrypt template data as key device passwords
            byte[] key = AuthenticationUtility.GetPassword();
            // On encryption failure the method returns null with svResult holding that error and
            // the template unchanged.
            svResult = m_EDAConnection.GetEncryptData(srcTemplate.TemplateData, out encryptedData, key, key.Length);
            if (svResult != ResultCode.RESULT_CODE_NORMAL)
            {
                // Nothing is sent to the agent.
                return null;
            }
            // srcTemplate is changed in place: from here the caller's object holds the encrypted
            // text, even if the save below fails.
            srcTemplate.TemplateData = encryptedData;


            // SetConfigTemplate's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.SetConfigTemplate(srcTemplate, out outTemplate, out dbResult);
            // Success needs normal interface and database results and a returned template.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && outTemplate != null && dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // ID of the saved template.
                return outTemplate.TemplateId;
            }
            // svResult and dbResult say why the save failed.
            return null;
        }

        /// <summary>
        /// Saves the template unchanged, so TemplateData must already be encrypted; no key is used
        /// here.
        /// </summary>
        public string SaveConfigEncryptedTemplate(ConfigTemplate template, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the save call assigns it.
            dbResult = 0;
            // The agent's copy of the saved template.
            ConfigTemplate outTemplate;

            // Same save call as SetConfigTemplate, without the encryption step.
            svResult = m_EDAConnection.SetConfigTemplate(template, out outTemplate, out dbResult);
            // The usual three checks on interface result, template and database result.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && outTemplate != null && dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // ID of the saved template.
                return outTemplate.TemplateId;
            }
            // svResult and dbResult say why the save failed.
            return null;
        }

        /// <summary>
        /// Decrypts template text with the shared key.
        /// </summary>
        public string DecryptTemplate(string encryptTemplate)
        {
            // Assigned by the decrypt call through the out argument.
            string retTemplate;
            // Same key SetConfigTemplate encrypts with.
            byte[] key = AuthenticationUtility.GetPassword();
            // The decrypt result code is ignored, so the returned text is whatever the connection
            // put in the out argument and has not been checked.
            m_EDAConnection.GetDecryptData(encryptTemplate, out retTemplate, key, key.Length);
            // Callers can't tell here whether decryption succeeded.
            return retTemplate;
        }

        /// <summary>
        /// Adds one apply log and returns its LogId.
        /// </summary>
        public string AddConfigApplyLog(ApplyLog apLog, ref ResultCode svResult, ref int dbResult)
        {
            // Reset first; the connection then assigns it.
            dbResult = 0;
            // The agent's copy of the added log.
            ApplyLog outTemplate;

            // AddConfigApplyLog's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.AddConfigApplyLog(apLog, out outTemplate, out dbResult);
            // The database result isn't part of the success test.
            if (svResult == ResultCode.RESULT_CODE_NORMAL && outTemplate != null)
            {
                // ID of the added log.
                return outTemplate.LogId;
            }
            // The interface call failed or no log came back.
            return null;
            
        }

        /// <summary>
        /// Deletes one template; the interface code goes out through svResult and the database code
        /// is returned.
        /// </summary>
        public int DeleteConfigTemplate(string templateId, ref ResultCode svResult)
        {
            // Delete ConfigTemplate
            int dbResult = 0;
            // DeleteConfigTemplate's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.DeleteConfigTemplate(templateId, out dbResult);
            
            // Returned unchecked; the caller interprets both codes.
            return dbResult;
        }

        /// <summary>
        /// Deletes one apply log, reporting both codes the same way as DeleteConfigTemplate.
        /// </summary>
        public int DeleteConfigApplyLog(string logId, ref ResultCode svResult)
        {
            // Delete ApplyLog
            int dbResult = 0;
            // DeleteConfigApplyLog's return must be "ResultCode.RESULT_CODE_NORMAL"
            svResult = m_EDAConnection.DeleteConfigApplyLog(logId, out dbResult);
            
            // Returned unchecked; the caller interprets both codes.
            return dbResult;
        }

        /// <summary>
        /// Loads the agent's option settings into the OptionSettings cache, decrypting every stored
        /// secret and turning stored UTC times into local time.
        /// </summary>
        public ResultCode GetOptionSettings(out int result)
        {
            // Placeholder replaced by the out argument.
            AppSettingService outService = new AppSettingService();
            // result receives the database code of this call and goes to the caller through out.
            ResultCode ret = m_EDAConnection.GetOption(out outService, out result);
            // Nothing in the cache changes unless the call is normal and SettingInfo is present;
            // otherwise the cached settings stay as they were.
            if ((ret == ResultCode.RESULT_CODE_NORMAL) && (outService.SettingInfo != null))
            {
                // OptionSettings resolves to the type in this class's own namespace, which C#
                // finds before the same-named DTO brought in by using; that is why the DTO type on
                // the next line is fully qualified.
                OptionSettings optionSettings = OptionSettings.GetInstance();
                // Sections used below without a null test, such as Forms, SMTPSetting, Alert,
                // DeviceDataCollection, DiscoverSetting, DeviceMenu, SiteAccess, Timer,
                // PassManager, View, Config, UsbSetting and AutoSortingCondition, must be present
                // in the answer.
                Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings EDAAppBody = outService.SettingInfo.Option;
                // Scratch input reused for each secret decrypted below.
                string tmpWord = "";
                // Scratch output of each decrypt call.
                string formatWord = "";
                // Version
                optionSettings.Version = EDAAppBody.Version;
                // LastConfigurationDate,
                optionSettings.LastConfigurationDate = EDAAppBody.LastConfigurationDate;
                // Forms
                {
                    // Default settings
                    optionSettings.Forms.DefaultDataSeparator = EDAAppBody.Forms.DefaultDataSeparator;
                    // Form settings are copied one to one apart from the unit flags below.
                    optionSettings.Forms.PaperSizeDescription = EDAAppBody.Forms.PaperSizeDescription;
                    optionSettings.Forms.Language = EDAAppBody.Forms.Language;
                    optionSettings.Forms.DateTimeCultureName = EDAAppBody.Forms.DateTimeCultureName;
                    optionSettings.Forms.CalendarName = EDAAppBody.Forms.CalendarName;
                    optionSettings.Forms.CalendarType = EDAAppBody.Forms.CalendarType;
                    optionSettings.Forms.ShortDatePattern = EDAAppBody.Forms.ShortDatePattern;
                    optionSettings.Forms.ShortTimePattern = EDAAppBody.Forms.ShortTimePattern;
                    optionSettings.Forms.DateSeparator = EDAAppBody.Forms.DateSeparator;

                    optionSettings.Forms.AMDesignator = EDAAppBody.Forms.AMDesignator;
                    optionSettings.Forms.PMDesignator = EDAAppBody.Forms.PMDesignator;

                    // The flag is inverted: an agent value equal to FlagSw.ON gives IsMetric false
                    // and any other value gives true; SetOptionSettings applies the reverse
                    // mapping, so a load followed by a save keeps the setting.
                    if (EDAAppBody.Forms.IsMetric == (int)FlagSw.ON)
                    {
                        optionSettings.Forms.IsMetric = false;
                    }
                    else
                    {
                        optionSettings.Forms.IsMetric = true;
                    }

                    // Initial settings
                    optionSettings.Forms.InitialDataSeparator = EDAAppBody.Forms.InitialDataSeparator;
                    optionSettings.Forms.InitialPaperSizeDescription = EDAAppBody.Forms.InitialPaperSizeDescription;

                    // InitialUnit uses the same inverted mapping as IsMetric.
                    if (EDAAppBody.Forms.InitialUnit == (int)FlagSw.ON)
                    {
                        optionSettings.Forms.InitialUnit = false;
                    }
                    else
                    {
                        optionSettings.Forms.InitialUnit = true;
                    }
                }

                // SMTP server setting
                {
                    // SMTP fields are copied one to one except the password.
                    optionSettings.SMTPSetting.SMTPHostName = EDAAppBody.SMTPSetting.SMTPHostName;
                    optionSettings.SMTPSetting.SMTPPortNumber = EDAAppBody.SMTPSetting.SMTPPortNumber;
                    optionSettings.SMTPSetting.SourceMailAddress = EDAAppBody.SMTPSetting.SourceMailAddress;
                    optionSettings.SMTPSetting.AttachedMaxSize = EDAAppBody.SMTPSetting.AttachedMaxSize;
                    optionSettings.SMTPSetting.SecureSMTP = EDAAppBody.SMTPSetting.SecureSMTP;
                    optionSettings.SMTPSetting.SecSMTPMethod = EDAAppBody.SMTPSetting.SecSMTPMethod;
                    optionSettings.SMTPSetting.Authentification = EDAAppBody.SMTPSetting.Authentification;
                    optionSettings.SMTPSetting.AuthMethod = EDAAppBody.SMTPSetting.AuthMethod;
                    optionSettings.SMTPSetting.UseSMTPHost = EDAAppBody.SMTPSetting.UseSMTPHost;
                    optionSettings.SMTPSetting.PopHostName = EDAAppBody.SMTPSetting.PopHostName;
                    optionSettings.SMTPSetting.LoginID = EDAAppBody.SMTPSetting.LoginID;

                    // The stored value is copied first and replaced just below by its decrypted
                    // form or an empty string.
                    optionSettings.SMTPSetting.Password = EDAAppBody.SMTPSetting.Password;
                    optionSettings.SMTPSetting.TokenStatus = EDAAppBody.SMTPSetting.TokenStatus;
                    // A null password becomes empty, and DecryptPassword returns
                    // RESULT_CODE_ERROR_UNKNOWN for empty input, so a missing password ends up as
                    // an empty string.
                    tmpWord = (EDAAppBody.SMTPSetting.Password == null) ? string.Empty : EDAAppBody.SMTPSetting.Password;

                    // Decrypts with the shared key from AuthenticationUtility.GetPassword.
                    if (DecryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        optionSettings.SMTPSetting.Password = formatWord;
                    }
                    else
                    {
                        // A decrypt failure blanks the password rather than keeping the encrypted
                        // text.
                        optionSettings.SMTPSetting.Password = string.Empty;
                    }

                    // The remaining mail-service fields are copied as stored, token status
                    // included.
                    optionSettings.SMTPSetting.Service = EDAAppBody.SMTPSetting.Service;
                    optionSettings.SMTPSetting.SvcSMTPHostName = EDAAppBody.SMTPSetting.SvcSMTPHostName;
                    optionSettings.SMTPSetting.SvcSMTPPortNumber = EDAAppBody.SMTPSetting.SvcSMTPPortNumber;
                    optionSettings.SMTPSetting.MailAccountSetting = EDAAppBody.SMTPSetting.MailAccountSetting;
                    optionSettings.SMTPSetting.SvcSrcMailAddr = EDAAppBody.SMTPSetting.SvcSrcMailAddr;
                    optionSettings.SMTPSetting.SvcLogInExpiration = EDAAppBody.SMTPSetting.SvcLogInExpiration;
                }

                // Alert setting
                {
                    // Alert intervals and flags are copied unchanged.
                    optionSettings.Alert.CheckInterval = EDAAppBody.Alert.CheckInterval;
                    optionSettings.Alert.SendSameAlertAgainInterval = EDAAppBody.Alert.SendSameAlertAgainInterval;
                    optionSettings.Alert.EnableAlertScannerPaperJam =
                        EDAAppBody.Alert.EnableAlertScannerPaperJam;
                    optionSettings.Alert.CheckScannerPaperJamInterval =
                        EDAAppBody.Alert.CheckScannerPaperJamInterval;
                }

                // Device data collection
                {
                    // Retention values are copied unchanged.
                    optionSettings.DeviceDataCollection.KeepDataStore = EDAAppBody.DeviceDataCollection.KeepDataStore;
                    optionSettings.DeviceDataCollection.KeepDataStoreJobLog = EDAAppBody.DeviceDataCollection.KeepDataStoreJobLog;
                    optionSettings.DeviceDataCollection.KeepReport = EDAAppBody.DeviceDataCollection.KeepReport;
                    optionSettings.DeviceDataCollection.KeepLog = EDAAppBody.DeviceDataCollection.KeepLog;

                    // Collect times are treated as UTC HH:mm text and shown in local time; with a
                    // local offset of UTC+9, "15:00" becomes "00:00". A time-only string is parsed
                    // on today's date, so today's offset applies, daylight saving included.
                    DateTime tmpDT = DateTime.Parse(EDAAppBody.DeviceDataCollection.DeviceUsageCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                    DateTime dDeviceUsageTime = tmpDT.ToLocalTime();
                    optionSettings.DeviceDataCollection.DeviceUsageCollectTime = dDeviceUsageTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                    // Same UTC-to-local conversion as the device-usage time.
                    tmpDT = DateTime.Parse(EDAAppBody.DeviceDataCollection.SupplyUsageCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                    DateTime dSupplyUsageTime = tmpDT.ToLocalTime();
                    optionSettings.DeviceDataCollection.SupplyUsageCollectTime = dSupplyUsageTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                    // Same UTC-to-local conversion.
                    tmpDT = DateTime.Parse(EDAAppBody.DeviceDataCollection.AccessaryCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                    DateTime dAccessaryTime = tmpDT.ToLocalTime();
                    optionSettings.DeviceDataCollection.AccessaryCollectTime = dAccessaryTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                    // JobLogCollectTime is optional in the answer; when it is null the cached
                    // value is kept.
                    if (EDAAppBody.DeviceDataCollection.JobLogCollectTime != null)
                    {
                        // Same UTC-to-local conversion for the job-log time.
                        tmpDT = DateTime.Parse(EDAAppBody.DeviceDataCollection.JobLogCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                        DateTime dJogTime = tmpDT.ToLocalTime();
                        optionSettings.DeviceDataCollection.JobLogCollectTime = dJogTime.ToString("HH:mm", CultureInfo.InvariantCulture);
                    }
                    // Collection switches are copied unchanged.
                    optionSettings.DeviceDataCollection.CollectDeviceUsage = EDAAppBody.DeviceDataCollection.CollectDeviceUsage;
                    optionSettings.DeviceDataCollection.CollectSupplyUsage = EDAAppBody.DeviceDataCollection.CollectSupplyUsage;
                    optionSettings.DeviceDataCollection.CollectAccessary = EDAAppBody.DeviceDataCollection.CollectAccessary;
                    optionSettings.DeviceDataCollection.CollectHourlyPeak = EDAAppBody.DeviceDataCollection.CollectHourlyPeak;
                    optionSettings.DeviceDataCollection.CollectJobLog = EDAAppBody.DeviceDataCollection.CollectJobLog;
                    optionSettings.DeviceDataCollection.MaskJobName = EDAAppBody.DeviceDataCollection.MaskJobName;
                    optionSettings.DeviceDataCollection.DataTraffic = EDAAppBody.DeviceDataCollection.DataTraffic;
                    optionSettings.DeviceDataCollection.UseHmac = EDAAppBody.DeviceDataCollection.UseHmac;
                    
                }

                // Use the authentication information of the device
                if (EDAAppBody.LocalAuthenticationSettings != null)
                {
                    // Copied only when the answer carries this section; otherwise the cached flag
                    // stays.
                    optionSettings.LocalAuthenticationSettings.EnableLocalAuthenticationSettings = EDAAppBody.LocalAuthenticationSettings.EnableLocalAuthenticationSettings;
                }

                // Device discovery setting
                {
                    // Discovery flags and addresses are copied unchanged.
                    optionSettings.DiscoverSetting.DiscoverByIPAddress = EDAAppBody.DiscoverSetting.DiscoverByIPAddress;
                    optionSettings.DiscoverSetting.UnicastAddresses = EDAAppBody.DiscoverSetting.UnicastAddresses;
                    optionSettings.DiscoverSetting.DiscoverByIPAddressRange = EDAAppBody.DiscoverSetting.DiscoverByIPAddressRange;

                    // Unqualified IPAddressSet is this namespace's type, so each range from the
                    // agent is rebuilt as a new cache-side object; a null IPAddrRanges would throw
                    // in the foreach.
                    List<IPAddressSet> tmpList
                        = new List<IPAddressSet>();
                    foreach (Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet tmp in EDAAppBody.DiscoverSetting.IPAddrRanges)
                    {
                        IPAddressSet tmpEDAipAddressSet = new IPAddressSet(tmp.IPAddress1, tmp.IPAddress2, tmp.IsChecked);
                        tmpList.Add(tmpEDAipAddressSet);
                    }
                    // Replaces the cached ranges entirely.
                    optionSettings.DiscoverSetting.IPAddrRanges = tmpList.ToArray();
                    optionSettings.DiscoverSetting.DiscoverByMulticastPacket = EDAAppBody.DiscoverSetting.DiscoverByMulticastPacket;
                    optionSettings.DiscoverSetting.DiscoverByNetworkAddress = EDAAppBody.DiscoverSetting.DiscoverByNetworkAddress;

                    // Network addresses are rebuilt the same way as the ranges.
                    List<IPAddressSet> tmpNALists = new List<IPAddressSet>();

                    foreach (Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet tmp in EDAAppBody.DiscoverSetting.NetworkAddresses)
                    {
                        IPAddressSet tmpEdaNetworkApd = new IPAddressSet(tmp.IPAddress1, tmp.IPAddress2, tmp.IsChecked);
                        tmpNALists.Add(tmpEdaNetworkApd);
                    }
                    // Replaces the cached network addresses entirely.
                    optionSettings.DiscoverSetting.NetworkAddresses = tmpNALists.ToArray();
                    optionSettings.DiscoverSetting.MulticastTTL = EDAAppBody.DiscoverSetting.MulticastTTL;
                    optionSettings.DiscoverSetting.UseUserCommunityName = EDAAppBody.DiscoverSetting.UseUserCommunityName;
                    // The community names array is taken as is.
                    optionSettings.DiscoverSetting.SNMPCommunityNames = EDAAppBody.DiscoverSetting.SNMPCommunityNames;
                    // A null community-name list is replaced by an empty array, so the cache never
                    // holds null here.
                    if (optionSettings.DiscoverSetting.SNMPCommunityNames == null)
                    {
                        optionSettings.DiscoverSetting.SNMPCommunityNames = (new List<string>()).ToArray();
                    }
                    optionSettings.DiscoverSetting.UsbDiscovery = EDAAppBody.DiscoverSetting.UsbDiscovery;
                    optionSettings.DiscoverSetting.SnmpDiscovery = EDAAppBody.DiscoverSetting.SnmpDiscovery;
                }

                //Device Menu
                {
                    //CollectAtBoot        
                    optionSettings.DeviceMenu.CollectAtBoot = EDAAppBody.DeviceMenu.CollectAtBoot;
                    //WaitTime 
                    // #23597 change waittime to second
                    optionSettings.DeviceMenu.WaitTime = EDAAppBody.DeviceMenu.WaitTime / 1000;
                    //BatchSettings
                    optionSettings.DeviceMenu.BatchSettings = EDAAppBody.DeviceMenu.BatchSettings;
                    //DeviceExtended 
                    optionSettings.DeviceMenu.DeviceExtended = EDAAppBody.DeviceMenu.DeviceExtended;
                }

                // Quickly check when to start the site access, update checking and firmware.
                {
                    // Site-access settings are copied unchanged except the two noted below.
                    optionSettings.SiteAccess.CheckForUpdateAtStartUp = EDAAppBody.SiteAccess.CheckForUpdateAtStartUp;
                    // EnableUpdateButton is set to 1 on every load instead of being read from the
                    // agent; SetOptionSettings sends the cached value back.
                    optionSettings.SiteAccess.EnableUpdateButton = 1;
                    optionSettings.SiteAccess.CheckDeviceFirmwareLatest = EDAAppBody.SiteAccess.CheckDeviceFirmwareLatest;
                    optionSettings.SiteAccess.UseProxySettingType = EDAAppBody.SiteAccess.UseProxySettingType;
                    optionSettings.SiteAccess.ProxySettingHostName = EDAAppBody.SiteAccess.ProxySettingHostName;
                    optionSettings.SiteAccess.ProxySettingPortNumber = EDAAppBody.SiteAccess.ProxySettingPortNumber;
                    optionSettings.SiteAccess.ProxySettingLoginID = EDAAppBody.SiteAccess.ProxySettingLoginID;
                    optionSettings.SiteAccess.AllowInternetAccess = EDAAppBody.SiteAccess.AllowInternetAccess;
                    // Raw proxy password, replaced just below.
                    optionSettings.SiteAccess.ProxySettingPassword = EDAAppBody.SiteAccess.ProxySettingPassword;
                    tmpWord = (EDAAppBody.SiteAccess.ProxySettingPassword == null) ? string.Empty : EDAAppBody.SiteAccess.ProxySettingPassword;
                    // The proxy password follows the same decrypt-or-blank rule as the SMTP
                    // password.
                    if (DecryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        optionSettings.SiteAccess.ProxySettingPassword = formatWord;
                    }
                    else
                    {
                        optionSettings.SiteAccess.ProxySettingPassword = string.Empty;
                    }
                }
                
                // Timer
                {
                    // Timer settings are copied unchanged.
                    optionSettings.Timer.TimerOrDay = EDAAppBody.Timer.TimerOrDay;
                    optionSettings.Timer.TimerInterval = EDAAppBody.Timer.TimerInterval;
                    optionSettings.Timer.SetOnMonday = EDAAppBody.Timer.SetOnMonday;
                    optionSettings.Timer.SetOnTuesday = EDAAppBody.Timer.SetOnTuesday;
                    optionSettings.Timer.SetOnWednesday = EDAAppBody.Timer.SetOnWednesday;
                    optionSettings.Timer.SetOnThursday = EDAAppBody.Timer.SetOnThursday;
                    optionSettings.Timer.SetOnFriday = EDAAppBody.Timer.SetOnFriday;
                    optionSettings.Timer.SetOnSaturday = EDAAppBody.Timer.SetOnSaturday;
                    optionSettings.Timer.SetOnSunday = EDAAppBody.Timer.SetOnSunday;
                    optionSettings.Timer.DayOfTheWeekTime = EDAAppBody.Timer.DayOfTheWeekTime;
                }

                // Password Management
                {
                    // Password-management flags are copied unchanged.
                    optionSettings.PassManager.AutoPWManagement = EDAAppBody.PassManager.AutoPWManagement;
                    optionSettings.PassManager.UseMasterPW = EDAAppBody.PassManager.UseMasterPW;
                    // Raw master password, replaced just below.
                    optionSettings.PassManager.MasterPW = EDAAppBody.PassManager.MasterPW;
                    tmpWord = (EDAAppBody.PassManager.MasterPW == null) ? string.Empty : EDAAppBody.PassManager.MasterPW;

                    // The master password follows the same decrypt-or-blank rule.
                    if (DecryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        optionSettings.PassManager.MasterPW = formatWord;
                    }
                    else
                    {
                        optionSettings.PassManager.MasterPW = string.Empty;
                    }
                    optionSettings.PassManager.UseMultiAccount = EDAAppBody.PassManager.UseMultiAccount ;
                }

                // EC setting (BEGIN Task #26260)
                if (EDAAppBody.ECSetting != null)
                {
                    // The user ID of this section is stored encrypted like a password and goes
                    // through the same decrypt-or-blank rule; when the section is missing the
                    // cached values stay.
                    tmpWord = (EDAAppBody.ECSetting.UserId == null) ? string.Empty : EDAAppBody.ECSetting.UserId;
                    // Decrypted with the shared key.
                    if (DecryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        optionSettings.ECSetting.UserId = formatWord;
                    }
                    else
                    {
                        optionSettings.ECSetting.UserId = string.Empty;
                    }
                    // The password of the same section, treated the same way.
                    tmpWord = (EDAAppBody.ECSetting.UserPwd == null) ? string.Empty : EDAAppBody.ECSetting.UserPwd;
                    if (DecryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        optionSettings.ECSetting.UserPwd = formatWord;
                    }
                    else
                    {
                        optionSettings.ECSetting.UserPwd = string.Empty;
                    }
                }
                // EC setting (END Task #26260)

                // Regular Device Discovery
                if (EDAAppBody.RegularDiscovery != null)
                {
                    // Copied only when the answer carries this section.
                    optionSettings.RegularDiscovery.IsEnableRegularDiscovery = EDAAppBody.RegularDiscovery.IsEnableRegularDiscovery;
                    optionSettings.RegularDiscovery.SetOnMonday = EDAAppBody.RegularDiscovery.SetOnMonday;
                    optionSettings.RegularDiscovery.SetOnTuesday = EDAAppBody.RegularDiscovery.SetOnTuesday;
                    optionSettings.RegularDiscovery.SetOnWednesday = EDAAppBody.RegularDiscovery.SetOnWednesday;
                    optionSettings.RegularDiscovery.SetOnThursday = EDAAppBody.RegularDiscovery.SetOnThursday;
                    optionSettings.RegularDiscovery.SetOnFriday = EDAAppBody.RegularDiscovery.SetOnFriday;
                    optionSettings.RegularDiscovery.SetOnSaturday = EDAAppBody.RegularDiscovery.SetOnSaturday;
                    optionSettings.RegularDiscovery.SetOnSunday = EDAAppBody.RegularDiscovery.SetOnSunday;
                    // DiscoveryTime gets the same UTC-to-local HH:mm conversion as the collect
                    // times.
                    DateTime tmpDT =
                        DateTime.Parse(EDAAppBody.RegularDiscovery.DiscoveryTime,
                                       CultureInfo.InvariantCulture,
                                       DateTimeStyles.AssumeUniversal);
                    DateTime dRDTime = tmpDT.ToLocalTime();
                    optionSettings.RegularDiscovery.DiscoveryTime = dRDTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                    // Copied unchanged.
                    optionSettings.RegularDiscovery.AddPastDataType = EDAAppBody.RegularDiscovery.AddPastDataType;
                }

                // SNMPv1 setting
                if (EDAAppBody.SNMPv1Settings != null)
                {
                    // SNMP settings are written through a fresh OptionSettings.GetInstance() call
                    // instead of the optionSettings local.
                    OptionSettings settings = OptionSettings.GetInstance();
                    // Copied only when the answer carries the SNMPv1 section.
                    settings.SNMPv1Settings.UseSNMPv1 = EDAAppBody.SNMPv1Settings.UseSNMPv1;
                    settings.SNMPv1Settings.ArrayUsingDeviceId = EDAAppBody.SNMPv1Settings.ArrayUsingDeviceId;
                }

                // SNMPv3 settings
                if (EDAAppBody.SNMPv3Settings != null)
                {
                    // Same pattern for the SNMPv3 section.
                    OptionSettings settings = OptionSettings.GetInstance();
                    settings.SNMPv3Settings.UseSNMPv3 = EDAAppBody.SNMPv3Settings.UseSNMPv3;

                    // Rebuilt on each load so the cached list mirrors the answer; a null
                    // SNMPv3CommonSettings would throw in the foreach.
                    List<CommonSettingsGroup> snmpv3CommonSettingList = new List<CommonSettingsGroup>();

                    foreach (Mivolix.EDAdmin.ComLib.Dto.Option.CommonSettingsGroup tmpEDAAppBodySNMPUsergroup in EDAAppBody.SNMPv3Settings.SNMPv3CommonSettings)
                    {
                        // Auth and encryption passwords of each user group are decrypted
                        // independently; a failure blanks only that one password.
                        tmpWord = (tmpEDAAppBodySNMPUsergroup.AuthPassword == null) ? string.Empty : tmpEDAAppBodySNMPUsergroup.AuthPassword;
                        if (DecryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                        {
                            tmpWord = formatWord;
                        }
                        else
                        {
                            tmpWord = string.Empty;
                        }

                        // The encryption password gets its own scratch variable because tmpWord
                        // already holds the auth password.
                        string strEncPW = (tmpEDAAppBodySNMPUsergroup.EncPassword == null) ? string.Empty : tmpEDAAppBodySNMPUsergroup.EncPassword;
                        if (DecryptPassword(strEncPW, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                        {
                            strEncPW = formatWord;
                        }
                        else
                        {
                            strEncPW = string.Empty;
                        }

                        // Constructor order: user name, auth algorithm, auth password, encryption
                        // algorithm, encryption password, context name, remark, setting number,
                        // device IDs; SetOptionSettings builds the DTO with the same order.
                        CommonSettingsGroup tmpEdaSNMPv3UsergroupInfo
                            = new CommonSettingsGroup(tmpEDAAppBodySNMPUsergroup.SNMPv3UserName,
                                tmpEDAAppBodySNMPUsergroup.AuthAlgorithm, tmpWord,
                                tmpEDAAppBodySNMPUsergroup.EncAlgorithm, strEncPW
                                , tmpEDAAppBodySNMPUsergroup.ContextName,
                                tmpEDAAppBodySNMPUsergroup.Remark,
                                tmpEDAAppBodySNMPUsergroup.SettingNo,
                                tmpEDAAppBodySNMPUsergroup.ArrayUsingDeviceId);

                        // One cache-side group per entry in the answer.
                        snmpv3CommonSettingList.Add(tmpEdaSNMPv3UsergroupInfo);
                    }

                    // Replaces the cached SNMPv3 groups entirely.
                    settings.SNMPv3Settings.SNMPv3CommonSettings = snmpv3CommonSettingList.ToArray();
                }

                // Auto-sorting conditions are copied field by field into new cache-side objects.
                List<AutoSortingGroup> tmpGroup = new List<AutoSortingGroup>();

                foreach (Mivolix.EDAdmin.ComLib.Dto.Option.AutoSortingGroup asg in EDAAppBody.AutoSortingCondition)
                {
                    // Entries whose GroupID is "0" are left out of the cached list.
                    if (asg.GroupID == "0") // Except Default Group auto sorting condition
                    {
                        continue;
                    }
                    // A fresh object per kept condition.
                    AutoSortingGroup tmpEDAAutoGroup = new AutoSortingGroup();
                    tmpEDAAutoGroup.GroupID = asg.GroupID;
                    tmpEDAAutoGroup.AndOr = asg.AndOr;
                    tmpEDAAutoGroup.TargetItem = asg.TargetItem;
                    tmpEDAAutoGroup.Condition = asg.Condition;
                    tmpEDAAutoGroup.Value = asg.Value;
                    tmpGroup.Add(tmpEDAAutoGroup);
                }

                // Replaces the whole cached list on each load.
                optionSettings.AutoSortingCondition = tmpGroup.ToArray();

                // View
                {
                    // View settings are copied unchanged.
                    optionSettings.View.DefaultView = EDAAppBody.View.DefaultView;
                    optionSettings.View.ViewOrder = EDAAppBody.View.ViewOrder;
                }

                // Config
                {
                    // Copied unchanged.
                    optionSettings.Config.UseInitializeTemplate = EDAAppBody.Config.UseInitializeTemplate;
                }

                // USB
                {
                    // Copied unchanged.
                    optionSettings.UsbSetting.UsbAgentPort = EDAAppBody.UsbSetting.UsbAgentPort;
                }
            }
            // Returned whether or not the cache was updated.
            return ret;
        }

        /// <summary>
        /// Reads only the token-related mail fields, retrying briefly while the agent reports it is
        /// busy; the OptionSettings cache is not touched.
        /// </summary>
        public ResultCode GetTokenInfo(out int result, out string svcSrcMailAddr,
                         out string svcLogInExpiration, out int tokenStatus)
        {
            // Placeholder replaced by the out argument.
            AppSettingService outService = new AppSettingService();
            // First attempt, made before the retry loop.
            var ret = m_EDAConnection.GetOption(out outService, out result);
            // Defaults the caller receives when no normal answer arrives: empty strings and token
            // status -1.
            svcSrcMailAddr = "";
            svcLogInExpiration = "";
            tokenStatus = -1;

            // At most five attempts in all: the call above plus up to four retries one second
            // apart. If every answer is EXCLUSIVE_CONTROL, retries happen at i = 5, 4, 3 and 2,
            // and at i = 1 the loop falls through to the non-normal test and stops, after about
            // four seconds of waiting.
            for (int i = 5; i > 0; i--)
            {
                // Only exclusive-control and send-mail-fail answers are retried; any other
                // non-normal code stops at once.
                if ((ret == ResultCode.RESULT_CODE_EXCLUSIVE_CONTROL) ||
                    (ret == ResultCode.RESULT_CODE_SEND_MAIL_FAIL))
                {
                    // The last pass makes no further call.
                    if (i > 1)
                    {
                        // One-second pause before asking again.
                        Thread.Sleep(1000);
                        // Overwrites both ret and result with the newest answer.
                        ret = m_EDAConnection.GetOption(out outService, out result);
                        // Goes back to test the newest answer.
                        continue;
                    }
                }

                // The defaults set above stay in the out arguments.
                if (ret != ResultCode.RESULT_CODE_NORMAL)
                {
                    break;
                }

                // Relies on a normal answer carrying SettingInfo and its SMTPSetting section.
                Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings EDAAppBody = outService.SettingInfo.Option;

                // Only these three mail-service fields are read.
                svcSrcMailAddr = EDAAppBody.SMTPSetting.SvcSrcMailAddr;
                svcLogInExpiration = EDAAppBody.SMTPSetting.SvcLogInExpiration;
                tokenStatus = EDAAppBody.SMTPSetting.TokenStatus;

                // A normal answer ends the loop after one read.
                break;
            }
            // The last interface code seen, after any retries.
            return ret;
        }

        /// <summary>
        /// Builds a full option-settings record from the OptionSettings cache, encrypting secrets
        /// and turning local times back into UTC, and sends it to the agent in one call.
        /// </summary>
        public ResultCode SetOptionSettings(out int result)
        {
            // A new request is built on each call.
            AppSettingService request = new AppSettingService();
            request.SettingInfo = new OptionSettingInfo();
            // Sub-sections such as Forms are assigned to below without being created here, so this
            // DTO's constructor must supply them.
            request.SettingInfo.Option = new Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings();

            OptionSettingInfo outSettingInfo = new OptionSettingInfo();

            // The same cache GetOptionSettings fills is the source of every value sent.
            OptionSettings optionSettings = OptionSettings.GetInstance();
            // Scratch input reused for each secret encrypted below.
            string tmpWord = "";
            // Scratch output of each encrypt call.
            string formatWord = "";

            // The settings record always goes out with Id "1".
            request.SettingInfo.Id = "1";

            // Version
            request.SettingInfo.Option.Version = optionSettings.Version;
            // LastConfigurationDate,
            request.SettingInfo.Option.LastConfigurationDate = optionSettings.LastConfigurationDate;
            // Forms
            {
                // Default settings
                request.SettingInfo.Option.Forms.DefaultDataSeparator = optionSettings.Forms.DefaultDataSeparator;
                // Form values are copied one to one apart from IsMetric.
                request.SettingInfo.Option.Forms.PaperSizeDescription = optionSettings.Forms.PaperSizeDescription;
                request.SettingInfo.Option.Forms.Language = optionSettings.Forms.Language;
                request.SettingInfo.Option.Forms.DateTimeCultureName = optionSettings.Forms.DateTimeCultureName;
                request.SettingInfo.Option.Forms.CalendarName = optionSettings.Forms.CalendarName;
                request.SettingInfo.Option.Forms.CalendarType = optionSettings.Forms.CalendarType;
                request.SettingInfo.Option.Forms.ShortDatePattern = optionSettings.Forms.ShortDatePattern;
                request.SettingInfo.Option.Forms.ShortTimePattern = optionSettings.Forms.ShortTimePattern;
                request.SettingInfo.Option.Forms.DateSeparator = optionSettings.Forms.DateSeparator;

                request.SettingInfo.Option.Forms.AMDesignator = optionSettings.Forms.AMDesignator;
                request.SettingInfo.Option.Forms.PMDesignator = optionSettings.Forms.PMDesignator;
                // Reverse of the load mapping: true sends FlagSw.OFF and false sends FlagSw.ON.
                if (optionSettings.Forms.IsMetric)
                {
                    request.SettingInfo.Option.Forms.IsMetric = (int)FlagSw.OFF;
                }
                else
                {
                    request.SettingInfo.Option.Forms.IsMetric = (int)FlagSw.ON;
                }
            }

            // SMTP server setting
            {
                // SMTP fields are copied one to one except the password.
                request.SettingInfo.Option.SMTPSetting.SMTPHostName = optionSettings.SMTPSetting.SMTPHostName;
                request.SettingInfo.Option.SMTPSetting.SMTPPortNumber = optionSettings.SMTPSetting.SMTPPortNumber;
                request.SettingInfo.Option.SMTPSetting.SourceMailAddress = optionSettings.SMTPSetting.SourceMailAddress;
                request.SettingInfo.Option.SMTPSetting.AttachedMaxSize = optionSettings.SMTPSetting.AttachedMaxSize;
                request.SettingInfo.Option.SMTPSetting.SecureSMTP = optionSettings.SMTPSetting.SecureSMTP;
                request.SettingInfo.Option.SMTPSetting.SecSMTPMethod = optionSettings.SMTPSetting.SecSMTPMethod;
                request.SettingInfo.Option.SMTPSetting.Authentification = optionSettings.SMTPSetting.Authentification;
                request.SettingInfo.Option.SMTPSetting.AuthMethod = optionSettings.SMTPSetting.AuthMethod;
                request.SettingInfo.Option.SMTPSetting.UseSMTPHost = optionSettings.SMTPSetting.UseSMTPHost;
                request.SettingInfo.Option.SMTPSetting.PopHostName = optionSettings.SMTPSetting.PopHostName;
                request.SettingInfo.Option.SMTPSetting.LoginID = optionSettings.SMTPSetting.LoginID;
                // Plain password copied first, replaced just below.
                request.SettingInfo.Option.SMTPSetting.Password = optionSettings.SMTPSetting.Password;

                // A null password becomes empty before encryption.
                tmpWord = (optionSettings.SMTPSetting.Password == null) ? string.Empty : optionSettings.SMTPSetting.Password;

                // EncryptPassword returns RESULT_CODE_ERROR_UNKNOWN for empty input, so an empty
                // or null password is sent as an empty string; a real encryption failure also
                // sends an empty string.
                if (EncryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                {
                    request.SettingInfo.Option.SMTPSetting.Password = formatWord;
                }
                else
                {
                    // The plain password is never sent.
                    request.SettingInfo.Option.SMTPSetting.Password = string.Empty;
                }
               
                // The remaining mail-service fields are copied as cached.
                request.SettingInfo.Option.SMTPSetting.MailAccountSetting = optionSettings.SMTPSetting.MailAccountSetting;
                request.SettingInfo.Option.SMTPSetting.Service = optionSettings.SMTPSetting.Service;
                request.SettingInfo.Option.SMTPSetting.SvcSMTPHostName = optionSettings.SMTPSetting.SvcSMTPHostName;
                request.SettingInfo.Option.SMTPSetting.SvcSMTPPortNumber = optionSettings.SMTPSetting.SvcSMTPPortNumber;
                request.SettingInfo.Option.SMTPSetting.SvcSrcMailAddr = optionSettings.SMTPSetting.SvcSrcMailAddr;
                request.SettingInfo.Option.SMTPSetting.SvcLogInExpiration = optionSettings.SMTPSetting.SvcLogInExpiration;
                request.SettingInfo.Option.SMTPSetting.TokenStatus = optionSettings.SMTPSetting.TokenStatus;
            }

            // Alert setting
            {
                // Alert settings are copied unchanged.
                request.SettingInfo.Option.Alert.CheckInterval = optionSettings.Alert.CheckInterval;
                request.SettingInfo.Option.Alert.SendSameAlertAgainInterval = optionSettings.Alert.SendSameAlertAgainInterval;
                request.SettingInfo.Option.Alert.EnableAlertScannerPaperJam =
                    optionSettings.Alert.EnableAlertScannerPaperJam;
                request.SettingInfo.Option.Alert.CheckScannerPaperJamInterval =
                    optionSettings.Alert.CheckScannerPaperJamInterval;
            }

            // Device data collection
            {
                // Retention values are copied unchanged.
                request.SettingInfo.Option.DeviceDataCollection.KeepDataStore = optionSettings.DeviceDataCollection.KeepDataStore;
                request.SettingInfo.Option.DeviceDataCollection.KeepDataStoreJobLog = optionSettings.DeviceDataCollection.KeepDataStoreJobLog;
                request.SettingInfo.Option.DeviceDataCollection.KeepReport = optionSettings.DeviceDataCollection.KeepReport;
                request.SettingInfo.Option.DeviceDataCollection.KeepLog = optionSettings.DeviceDataCollection.KeepLog;

                // Local HH:mm times are converted back to UTC for the agent; with a local offset
                // of UTC+9, "00:00" is sent as "15:00". Times are parsed as local on today's date.
                DateTime tmpDT = DateTime.Parse(optionSettings.DeviceDataCollection.DeviceUsageCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                DateTime dDeviceUsageTime = tmpDT.ToUniversalTime();
                request.SettingInfo.Option.DeviceDataCollection.DeviceUsageCollectTime = dDeviceUsageTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                // Same local-to-UTC conversion.
                tmpDT = DateTime.Parse(optionSettings.DeviceDataCollection.SupplyUsageCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                DateTime dSupplyUsageTime = tmpDT.ToUniversalTime();
                request.SettingInfo.Option.DeviceDataCollection.SupplyUsageCollectTime = dSupplyUsageTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                // Same local-to-UTC conversion.
                tmpDT = DateTime.Parse(optionSettings.DeviceDataCollection.AccessaryCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                DateTime dAccessaryTime = tmpDT.ToUniversalTime();
                request.SettingInfo.Option.DeviceDataCollection.AccessaryCollectTime = dAccessaryTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                // No null test here, so the cached JobLogCollectTime must hold a parseable time,
                // or DateTime.Parse throws and nothing is sent.
                tmpDT = DateTime.Parse(optionSettings.DeviceDataCollection.JobLogCollectTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                DateTime dJogTime = tmpDT.ToUniversalTime();
                request.SettingInfo.Option.DeviceDataCollection.JobLogCollectTime = dJogTime.ToString("HH:mm", CultureInfo.InvariantCulture);

                // Collection switches are copied unchanged.
                request.SettingInfo.Option.DeviceDataCollection.CollectDeviceUsage = optionSettings.DeviceDataCollection.CollectDeviceUsage;
                request.SettingInfo.Option.DeviceDataCollection.CollectSupplyUsage = optionSettings.DeviceDataCollection.CollectSupplyUsage;
                request.SettingInfo.Option.DeviceDataCollection.CollectAccessary = optionSettings.DeviceDataCollection.CollectAccessary;
                request.SettingInfo.Option.DeviceDataCollection.CollectHourlyPeak = optionSettings.DeviceDataCollection.CollectHourlyPeak;
                request.SettingInfo.Option.DeviceDataCollection.CollectJobLog = optionSettings.DeviceDataCollection.CollectJobLog;
                request.SettingInfo.Option.DeviceDataCollection.MaskJobName = optionSettings.DeviceDataCollection.MaskJobName;
                request.SettingInfo.Option.DeviceDataCollection.DataTraffic = optionSettings.DeviceDataCollection.DataTraffic;
                request.SettingInfo.Option.DeviceDataCollection.UseHmac = optionSettings.DeviceDataCollection.UseHmac;
                
            }

            // Use the authentication information of the device
            {
                // Copied unchanged.
                request.SettingInfo.Option.LocalAuthenticationSettings.EnableLocalAuthenticationSettings 
                    = optionSettings.LocalAuthenticationSettings.EnableLocalAuthenticationSettings;
            }

            // Device discovery setting
            {
                // Discovery flags and addresses are copied unchanged.
                request.SettingInfo.Option.DiscoverSetting.DiscoverByIPAddress = optionSettings.DiscoverSetting.DiscoverByIPAddress;
                request.SettingInfo.Option.DiscoverSetting.UnicastAddresses = optionSettings.DiscoverSetting.UnicastAddresses;
                request.SettingInfo.Option.DiscoverSetting.DiscoverByIPAddressRange = optionSettings.DiscoverSetting.DiscoverByIPAddressRange;

                // The DTO type is written fully qualified because unqualified IPAddressSet
                // resolves to this namespace's type.
                List<Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet> tmpList =
                    new List<Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet>();
                // A null cached range list would throw in the foreach.
                foreach (IPAddressSet tmpUIipAddressSet in optionSettings.DiscoverSetting.IPAddrRanges)
                {
                    Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet tmpEDAipAddressSet =
                        new Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet(tmpUIipAddressSet.IPAddress1, tmpUIipAddressSet.IPAddress2,
                                        tmpUIipAddressSet.IsChecked);
                    tmpList.Add(tmpEDAipAddressSet);
                }
                // The request carries a new array of DTO ranges.
                request.SettingInfo.Option.DiscoverSetting.IPAddrRanges = tmpList.ToArray();
                request.SettingInfo.Option.DiscoverSetting.DiscoverByMulticastPacket = optionSettings.DiscoverSetting.DiscoverByMulticastPacket;
                request.SettingInfo.Option.DiscoverSetting.DiscoverByNetworkAddress = optionSettings.DiscoverSetting.DiscoverByNetworkAddress;

                // Network addresses are converted the same way as the ranges.
                List<Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet> tmpNALists = new List<Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet>();
                // A null cached list would throw in the foreach.
                foreach (IPAddressSet tmpUINetworkApd in optionSettings.DiscoverSetting.NetworkAddresses)
                {
                    Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet tmpEdaNetworkApd = new Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet(
                                                                        tmpUINetworkApd.IPAddress1, tmpUINetworkApd.IPAddress2,
                                                                        tmpUINetworkApd.IsChecked);

                    tmpNALists.Add(tmpEdaNetworkApd);
                }
                // The request carries a new array of DTO addresses.
                request.SettingInfo.Option.DiscoverSetting.NetworkAddresses = tmpNALists.ToArray();
                request.SettingInfo.Option.DiscoverSetting.MulticastTTL = optionSettings.DiscoverSetting.MulticastTTL;
                request.SettingInfo.Option.DiscoverSetting.UseUserCommunityName
                    = optionSettings.DiscoverSetting.UseUserCommunityName;
                // Passed through as is; the load side has already replaced a null list with an
                // empty array.
                request.SettingInfo.Option.DiscoverSetting.SNMPCommunityNames
                    = optionSettings.DiscoverSetting.SNMPCommunityNames;
                // Copied unchanged.
                request.SettingInfo.Option.DiscoverSetting.UsbDiscovery = optionSettings.DiscoverSetting.UsbDiscovery;
                request.SettingInfo.Option.DiscoverSetting.SnmpDiscovery = optionSettings.DiscoverSetting.SnmpDiscovery;
            }

            // Device Menu
            {
                //CollectAtBoot 
                request.SettingInfo.Option.DeviceMenu.CollectAtBoot = optionSettings.DeviceMenu.CollectAtBoot;
                ////WaitTime    
                // #23597 change waittime to msec
                request.SettingInfo.Option.DeviceMenu.WaitTime = optionSettings.DeviceMenu.WaitTime * 1000;
                //BatchSettings
                request.SettingInfo.Option.DeviceMenu.BatchSettings = optionSettings.DeviceMenu.BatchSettings;
                //DeviceExtended
                request.SettingInfo.Option.DeviceMenu.DeviceExtended = optionSettings.DeviceMenu.DeviceExtended;
            }

            // Quickly check when to start the site access, update checking and firmware.
            {
                // Site-access settings are copied unchanged apart from the proxy password.
                request.SettingInfo.Option.SiteAccess.CheckForUpdateAtStartUp = optionSettings.SiteAccess.CheckForUpdateAtStartUp;
                // Sends the cached EnableUpdateButton, which every load sets to 1.
                request.SettingInfo.Option.SiteAccess.EnableUpdateButton = optionSettings.SiteAccess.EnableUpdateButton;
                request.SettingInfo.Option.SiteAccess.CheckDeviceFirmwareLatest = optionSettings.SiteAccess.CheckDeviceFirmwareLatest;
                request.SettingInfo.Option.SiteAccess.UseProxySettingType = optionSettings.SiteAccess.UseProxySettingType;
                request.SettingInfo.Option.SiteAccess.ProxySettingHostName = optionSettings.SiteAccess.ProxySettingHostName;
                request.SettingInfo.Option.SiteAccess.ProxySettingPortNumber = optionSettings.SiteAccess.ProxySettingPortNumber;
                request.SettingInfo.Option.SiteAccess.ProxySettingLoginID = optionSettings.SiteAccess.ProxySettingLoginID;
                // Copied unchanged.
                request.SettingInfo.Option.SiteAccess.AllowInternetAccess = optionSettings.SiteAccess.AllowInternetAccess;
                // A null proxy password becomes empty before encryption.
                tmpWord = (optionSettings.SiteAccess.ProxySettingPassword == null) ? string.Empty : optionSettings.SiteAccess.ProxySettingPassword;

                // Same encrypt-or-blank rule as the SMTP password.
                if (EncryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                {
                    request.SettingInfo.Option.SiteAccess.ProxySettingPassword = formatWord;
                }
                else
                {
                    request.SettingInfo.Option.SiteAccess.ProxySettingPassword = string.Empty;
                }
                
            }
            
            // Timer
            {
                // Timer settings are copied unchanged.
                request.SettingInfo.Option.Timer.TimerOrDay = optionSettings.Timer.TimerOrDay;
                request.SettingInfo.Option.Timer.TimerInterval = optionSettings.Timer.TimerInterval;
                request.SettingInfo.Option.Timer.SetOnMonday = optionSettings.Timer.SetOnMonday;
                request.SettingInfo.Option.Timer.SetOnTuesday = optionSettings.Timer.SetOnTuesday;
                request.SettingInfo.Option.Timer.SetOnWednesday = optionSettings.Timer.SetOnWednesday;
                request.SettingInfo.Option.Timer.SetOnThursday = optionSettings.Timer.SetOnThursday;
                request.SettingInfo.Option.Timer.SetOnFriday = optionSettings.Timer.SetOnFriday;
                request.SettingInfo.Option.Timer.SetOnSaturday = optionSettings.Timer.SetOnSaturday;
                request.SettingInfo.Option.Timer.SetOnSunday = optionSettings.Timer.SetOnSunday;
                request.SettingInfo.Option.Timer.DayOfTheWeekTime = optionSettings.Timer.DayOfTheWeekTime;
            }

            // Password Management
            {
                // Password-management flags are copied unchanged.
                request.SettingInfo.Option.PassManager.AutoPWManagement = optionSettings.PassManager.AutoPWManagement;
                request.SettingInfo.Option.PassManager.UseMasterPW = optionSettings.PassManager.UseMasterPW;
                // Plain master password, replaced just below.
                request.SettingInfo.Option.PassManager.MasterPW = optionSettings.PassManager.MasterPW;
                tmpWord = (optionSettings.PassManager.MasterPW == null) ? string.Empty : optionSettings.PassManager.MasterPW;

                // Same encrypt-or-blank rule.
                if (EncryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                {
                    request.SettingInfo.Option.PassManager.MasterPW = formatWord;
                }
                else
                {
                    request.SettingInfo.Option.PassManager.MasterPW = string.Empty;
                }
                // Copied unchanged.
                request.SettingInfo.Option.PassManager.UseMultiAccount = optionSettings.PassManager.UseMultiAccount ;
            }

            // [BEGIN] : #26260
            {
                // The user ID and password of this section are both encrypted before sending; the
                // section must exist in both the cache and the request.
                tmpWord = (optionSettings.ECSetting.UserId == null) ? string.Empty : optionSettings.ECSetting.UserId;

                // Encrypted with the shared key.
                if (EncryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                {
                    request.SettingInfo.Option.ECSetting.UserId = formatWord;
                }
                else
                {
                    request.SettingInfo.Option.ECSetting.UserId = string.Empty;
                }

                // The password of the same section, treated the same way.
                tmpWord = (optionSettings.ECSetting.UserPwd == null) ? string.Empty : optionSettings.ECSetting.UserPwd;

                // Encrypted with the shared key.
                if (EncryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                {
                    request.SettingInfo.Option.ECSetting.UserPwd = formatWord;
                }
                else
                {
                    request.SettingInfo.Option.ECSetting.UserPwd = string.Empty;
                }
            }
            // [END] : #26260

            // Regular Device Discovery
            {
                // Regular-discovery settings are copied unchanged apart from the time.
                request.SettingInfo.Option.RegularDiscovery.IsEnableRegularDiscovery = optionSettings.RegularDiscovery.IsEnableRegularDiscovery;
                request.SettingInfo.Option.RegularDiscovery.SetOnMonday = optionSettings.RegularDiscovery.SetOnMonday;
                request.SettingInfo.Option.RegularDiscovery.SetOnTuesday = optionSettings.RegularDiscovery.SetOnTuesday;
                request.SettingInfo.Option.RegularDiscovery.SetOnWednesday = optionSettings.RegularDiscovery.SetOnWednesday;
                request.SettingInfo.Option.RegularDiscovery.SetOnThursday = optionSettings.RegularDiscovery.SetOnThursday;
                request.SettingInfo.Option.RegularDiscovery.SetOnFriday = optionSettings.RegularDiscovery.SetOnFriday;
                request.SettingInfo.Option.RegularDiscovery.SetOnSaturday = optionSettings.RegularDiscovery.SetOnSaturday;
                request.SettingInfo.Option.RegularDiscovery.SetOnSunday = optionSettings.RegularDiscovery.SetOnSunday;
                // DiscoveryTime gets the same local-to-UTC conversion as the collect times.
                DateTime tmpDT =
                    DateTime.Parse(optionSettings.RegularDiscovery.DiscoveryTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                // Converted to UTC before formatting.
                DateTime dRDTime = tmpDT.ToUniversalTime();
                // Formatted as HH:mm with the invariant culture, as the load side expects.
                request.SettingInfo.Option.RegularDiscovery.DiscoveryTime = dRDTime.ToString("HH:mm", CultureInfo.InvariantCulture);
                // Copied unchanged.
                request.SettingInfo.Option.RegularDiscovery.AddPastDataType = optionSettings.RegularDiscovery.AddPastDataType;
            }

            // SNMPv1 setting
            {
                // Copied unchanged.
                request.SettingInfo.Option.SNMPv1Settings.UseSNMPv1 = optionSettings.SNMPv1Settings.UseSNMPv1;
                request.SettingInfo.Option.SNMPv1Settings.ArrayUsingDeviceId = optionSettings.SNMPv1Settings.ArrayUsingDeviceId;
            }

            // SNMPv3 settings
            {
                // Copied unchanged.
                request.SettingInfo.Option.SNMPv3Settings.UseSNMPv3 = optionSettings.SNMPv3Settings.UseSNMPv3;

                // Rebuilt from the cache, with each group's auth and encryption passwords
                // encrypted separately; a failure blanks only that password.
                List<Mivolix.EDAdmin.ComLib.Dto.Option.CommonSettingsGroup> snmpv3CommonSettingList =
                            new List<Mivolix.EDAdmin.ComLib.Dto.Option.CommonSettingsGroup>();
                
                // A null cached list would throw in the foreach.
                foreach (var snmpv3CommonSetting in optionSettings.SNMPv3Settings.SNMPv3CommonSettings)
                {
                    // A null auth password becomes empty before encryption.
                    tmpWord = (snmpv3CommonSetting.AuthPassword == null) ? string.Empty : snmpv3CommonSetting.AuthPassword;

                    if (EncryptPassword(tmpWord, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        tmpWord = formatWord;
                    }
                    else
                    {
                        tmpWord = string.Empty;
                    }

                    // The encryption password gets its own variable because tmpWord already holds
                    // the encrypted auth password.
                    string strEncPW = (snmpv3CommonSetting.EncPassword == null) ? string.Empty : snmpv3CommonSetting.EncPassword;

                    if (EncryptPassword(strEncPW, out formatWord) == ResultCode.RESULT_CODE_NORMAL)
                    {
                        strEncPW = formatWord;
                    }
                    else
                    {
                        strEncPW = string.Empty;
                    }

                    // Same argument order as the load side's constructor call.
                    Mivolix.EDAdmin.ComLib.Dto.Option.CommonSettingsGroup tmpEdaSNMPv3UsergroupInfo =
                        new Mivolix.EDAdmin.ComLib.Dto.Option.CommonSettingsGroup(
                            snmpv3CommonSetting.SNMPv3UserName, snmpv3CommonSetting.AuthAlgorithm,
                            tmpWord, snmpv3CommonSetting.EncAlgorithm, strEncPW,
                            snmpv3CommonSetting.ContextName, snmpv3CommonSetting.Remark, snmpv3CommonSetting.SettingNo,snmpv3CommonSetting.ArrayUsingDeviceId);
                    
                    // One DTO group per cached group.
                    snmpv3CommonSettingList.Add(tmpEdaSNMPv3UsergroupInfo);
                }
                // The request carries a new array of DTO groups.
                request.SettingInfo.Option.SNMPv3Settings.SNMPv3CommonSettings = snmpv3CommonSettingList.ToArray();
            }

            // Every cached auto-sorting entry is sent.
            List<Mivolix.EDAdmin.ComLib.Dto.Option.AutoSortingGroup> tmpGroup = new List<Mivolix.EDAdmin.ComLib.Dto.Option.AutoSortingGroup>();

            // A null cached list would throw in the foreach.
            foreach (AutoSortingGroup asg in optionSettings.AutoSortingCondition)
            {
                Mivolix.EDAdmin.ComLib.Dto.Option.AutoSortingGroup tmpEDAAutoGroup = new Mivolix.EDAdmin.ComLib.Dto.Option.AutoSortingGroup();
                tmpEDAAutoGroup.GroupID = asg.GroupID;
                tmpEDAAutoGroup.AndOr = asg.AndOr;
                tmpEDAAutoGroup.TargetItem = asg.TargetItem;
                tmpEDAAutoGroup.Condition = asg.Condition;
                tmpEDAAutoGroup.Value = asg.Value;
                tmpGroup.Add(tmpEDAAutoGroup);
            }

            // The request carries a new array of DTO conditions.
            request.SettingInfo.Option.AutoSortingCondition = tmpGroup.ToArray();

            // View
            {
                // Copied unchanged.
                request.SettingInfo.Option.View.DefaultView = optionSettings.View.DefaultView;
                request.SettingInfo.Option.View.ViewOrder = optionSettings.View.ViewOrder;
            }

            // Config
            {
                // Copied unchanged.
                request.SettingInfo.Option.Config.UseInitializeTemplate = optionSettings.Config.UseInitializeTemplate;
            }

            // USB
            {
                // Copied unchanged.
                request.SettingInfo.Option.UsbSetting.UsbAgentPort = optionSettings.UsbSetting.UsbAgentPort;
            }


            // One SetOption call sends the whole record; result receives the database code and the
            // interface code is returned.
            var ret = m_EDAConnection.SetOption(request.SettingInfo, out outSettingInfo, out result);

            // The agent's echo in outSettingInfo isn't copied back into the cache.
            return ret;
        }
        /// <summary>
        /// Downloads all stored device passwords, decrypts them and replaces the cached password
        /// list.
        /// </summary>
        public ResultCode GetDevicePasswordList(out int result)
        {
            // The call below assigns it before any use.
            ResultCode ret = ResultCode.RESULT_CODE_ERROR_UNKNOWN;
            // Filled by the connection with one entry per stored device.
            DeviceParam[] outList;

            // proceed to get the password list from the agent.
            ret = m_EDAConnection.GetDevicePassword((string)null, out outList, out result);

            // Built in full before it replaces the cache, so a failure part way leaves the cache
            // as it was.
            List<PasswordSet> tmpList = new List<PasswordSet>();

            // The cache is replaced only when the interface and database results are both normal
            // and a list came back.
            if (ret == ResultCode.RESULT_CODE_NORMAL && outList != null && result == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                // maps the outlist retuned by the Agent to the EDA returnable List.
                // decrpts the password by looping through the retunable outList one at a time
                // maps and add the retur,
                foreach (DeviceParam tmp in outList)
                {
                    // Entries with no stored parameter keep an empty password and skip decryption.
                    string pass = "";

                    // Only non-empty parameters are decrypted.
                    if (!string.IsNullOrEmpty(tmp.Param))
                    {
                        // ret is reused for each decrypt, so after the loop it holds the last
                        // decrypt result or the original interface code.
                        ret = DecryptPassword(tmp.Param, out pass);

                        // The first decrypt failure abandons the whole list: the cache is left
                        // unchanged, result is set to the normal database code and the decrypt
                        // error is returned.
                        if (ret != ResultCode.RESULT_CODE_NORMAL)
                        {
                            // The cast reads the int? field's value.
                            result = (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL;
                            // The cache is not touched.
                            return ret;
                        }
                    }

                    // The agent's MAC is 12 hex characters without separators; it becomes six
                    // upper-case pairs joined by colons, e.g. "0a1b2c3d4e5f" becomes
                    // "0A:1B:2C:3D:4E:5F"; a shorter value makes Substring throw.
                    string mac = "";

                    // Six pairs of two characters each.
                    for (int i = 0; i < 6; i++)
                    {
                        // A colon goes before every pair except the first.
                        if (i != 0)
                        {
                            mac += ":";
                        }
                        // Pair i starts at character i*2.
                        mac += tmp.Mac.Substring(i * 2, 2).ToUpper();
                    }

                    // tmp.Use is stored as its integer value.
                    tmpList.Add(new PasswordSet(mac, pass, (int)tmp.Use));
                }

                // Replaces the cached list in one assignment.
                OptionSettings.GetInstance().PasswordManager.ArrayPasswordSet = tmpList.ToArray();
            }

            // Normal after a full success; a list with no password parameters also keeps the
            // interface code.
            return ret;
        }

        //Upload the locally stored encrypted password to the agent.
        public ResultCode SetDevicePasswordList(out int result)
        {
            // Uploads the cached password list after encrypting each password; reads the cache
            // GetDevicePasswordList fills.
            PasswordSet[] tmpPasswordList = OptionSettings.GetInstance().PasswordManager.ArrayPasswordSet;
            // DTO entries for the upload.
            List<DeviceParam> tmpList = new List<DeviceParam>();

            // A null cache would throw in the foreach.
            foreach (PasswordSet tmpSet in tmpPasswordList)
            {
                // An empty password is sent as an empty parameter without encryption.
                string pass = "";
               
                // encrypts the password here, if its not empty.
                if (!string.IsNullOrEmpty(tmpSet.Password))
                {
                    // Encrypted with the shared key.
                    ResultCode resAgent = EncryptPassword(tmpSet.Password, out pass);

                    // If its not successful on encrypt, then ignore the whole 
                    // process ans return the error.
                    if (resAgent != ResultCode.RESULT_CODE_NORMAL)
                    {
                        // Any encryption failure stops before anything is sent; result is reported
                        // as the normal database code and the encryption error is returned.
                        result = (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL;
                        // Nothing has been sent to the agent at this point.
                        return resAgent;
                    }

                }
                // Reverse of the load format: characters 0-1, 3-4 and so on up to 15-16 of
                // "0A:1B:2C:3D:4E:5F" give "0A1B2C3D4E5F"; case is kept, and a value shorter than
                // 17 characters throws.
                string mac = "";

                // Six pairs, each three characters apart because of the colons.
                for (int i = 0; i < 6; i++)
                {
                    // Pair i starts at character i*3.
                    mac +=  tmpSet.MacAddress.Substring(i * 3, 2);
                }

                // One DTO entry per cached password.
                DeviceParam tmp = new DeviceParam();
                tmp.Mac = mac;
                tmp.Param = pass;
                // UseAutoAuthentication equal to FlagSw.ON maps to DeviceParamUseFlag.ON, any
                // other value to OFF.
                tmp.Use = tmpSet.UseAutoAuthentication == (int)FlagSw.ON ? DeviceParamUseFlag.ON : DeviceParamUseFlag.OFF;

                // Added whether or not the password is empty.
                tmpList.Add(tmp);
            }

            // Stays RESULT_CODE_ERROR_UNKNOWN when there is nothing to send.
            ResultCode ret = ResultCode.RESULT_CODE_ERROR_UNKNOWN;

            // An empty cache sends no request; result is set to the normal code while the method
            // still returns RESULT_CODE_ERROR_UNKNOWN.
            if (tmpList.Count > 0)
            {
                // The whole list goes out in one call.
                ret = m_EDAConnection.SetDevicePassword(tmpList.ToArray(), out result);
            }
            else
            {
                // Sanity check, for the upload multi data request.
                result = (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL;
            }

            // Interface code of the upload, or the unknown code when nothing was sent.
            return ret;
        }

        //upload a single items to the Decive password list update request.
        public ResultCode SetDevicePasswordByMacAddress(string mac, string pass, int use, out int result)
        {
            // Sends a one-entry list through the same SetDevicePassword call as the list upload.
            List<DeviceParam> tmpList = new List<DeviceParam>();


            // Stays empty when no password is given.
            string encryptedPassword = "";

            // Same rule as the list upload: an empty password is sent unencrypted as empty.
            if (!string.IsNullOrEmpty(pass))
            {
                // Encrypted with the shared key.
                ResultCode ret = EncryptPassword(pass, out encryptedPassword);

                if (ret != ResultCode.RESULT_CODE_NORMAL)
                {
                    // An encryption failure returns before sending, with result set to the normal
                    // code.
                    result = (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL;
                    return ret;
                }

            }

            // mac must be colon-separated like "0A:1B:2C:3D:4E:5F"; the six pairs are joined
            // without separators.
            string macStr = "";

            for (int i = 0; i < 6; i++)
            {
                // Pair i starts at character i*3; a value shorter than 17 characters throws.
                macStr += mac.Substring(i * 3, 2);
            }

            DeviceParam tmp = new DeviceParam();
            tmp.Mac = macStr;
            tmp.Param = encryptedPassword;
            // use equal to FlagSw.ON gives DeviceParamUseFlag.ON, anything else OFF.
            tmp.Use = use == (int)FlagSw.ON ? DeviceParamUseFlag.ON : DeviceParamUseFlag.OFF;
            tmpList.Add(tmp);


            // result receives the database code of the upload.
            return m_EDAConnection.SetDevicePassword(tmpList.ToArray(), out result);
        }

        //Clear all the decive password stored in the agent.
        public ResultCode RemoveAllDevicePassword(out int result)
        {
            // Deletes on the agent every MAC listed in the local cache, not whatever the agent
            // holds; the cache itself isn't changed here.
            List<MacAddr> tmpList = new List<MacAddr>();

            // A null cache would throw in the foreach.
            foreach (PasswordSet deviceAuthentication in OptionSettings.GetInstance().PasswordManager.ArrayPasswordSet)
            {
                string mac = "";
                // Strips the colons the same way as the upload methods.
                for (int i = 0; i < 6; i++)
                {
                    // Pair i starts at character i*3.
                    mac += deviceAuthentication.MacAddress.Substring(i * 3, 2);
                }

                // One DTO entry per cached device.
                MacAddr tmp = new MacAddr();
                tmp.Mac = mac;
                tmpList.Add(tmp);
            }

            // An empty cache still sends a request with an empty MAC list.
            return m_EDAConnection.DeleteDevicePassword(tmpList.ToArray(), out result);
        }

        //Remove a single device password based on the mac address.
        public ResultCode RemoveDevicePassword(string macAddr, out int result)
        {
            // One-entry list for the same delete call.
            List<MacAddr> tmpList = new List<MacAddr>();

            // Colon-free form of macAddr.
            string mac = "";
            for (int i = 0; i < 6; i++)
            {
                // macAddr must be colon-separated with at least 17 characters.
                mac += macAddr.Substring(i * 3, 2);
            }

            MacAddr tmp = new MacAddr();
            tmp.Mac = mac;
            tmpList.Add(tmp);

            // result receives the database code of the delete.
            return m_EDAConnection.DeleteDevicePassword(tmpList.ToArray(), out result);
        }

        /// <summary>
        /// Encrypts the MAC address and password of each entry with a caller-supplied key.
        /// </summary>
        public ResultCode EncryptPasswordSet( string key, PasswordSet[] originalSet, out PasswordSet[] encryptSet)
         {
             // Returned as is when no entry has a password, so an empty input gives
             // RESULT_CODE_ERROR_UNKNOWN and an empty array.
             ResultCode ret = ResultCode.RESULT_CODE_ERROR_UNKNOWN;
             // Only entries whose two encryptions both succeed are added.
             List<PasswordSet> tmpList = new List<PasswordSet>();

             // The caller's key is used as ASCII bytes, unlike the single-password helpers that
             // use AuthenticationUtility.GetPassword; non-ASCII characters become '?'.
             byte[] keyByte = Encoding.ASCII.GetBytes(key);

             // A null input array would throw in the foreach.
             foreach (PasswordSet original in originalSet)
             {
                 // Entries without a password are left out of the output.
                 if (!string.IsNullOrEmpty(original.Password))
                 {
                     // Encrypted MAC address.
                     string resAcct = "";
                     // Encrypted password.
                     string resPass = "";
                     // The MAC address is encrypted too and goes into the first PasswordSet field.
                     ret = m_EDAConnection.GetEncryptData(original.MacAddress, out resAcct, keyByte , keyByte.Length);

                     // The password is encrypted only if the MAC encryption worked.
                     if (ret == ResultCode.RESULT_CODE_NORMAL)
                     {
                         // Same key for the password.
                         ret = m_EDAConnection.GetEncryptData(original.Password, out resPass, keyByte, keyByte.Length);

                         if (ret == ResultCode.RESULT_CODE_NORMAL)
                         {
                             // Output entries always carry FlagSw.ON, whatever the input flag was.
                             tmpList.Add(new PasswordSet(resAcct, resPass, (int)FlagSw.ON));
                         }

                     }

                 }
             }

             // Can be shorter than the input, since failed entries are dropped.
             encryptSet = tmpList.ToArray();

             // Reflects only the last entry attempted, so a normal code doesn't mean every entry
             // was encrypted.
             return ret;
         }

        /// <summary>
        /// Reverse of EncryptPasswordSet: decrypts the MAC address and password of each entry with
        /// the caller's key.
        /// </summary>
        public ResultCode DecryptPasswordSet( string key, PasswordSet[] encryptSet, out PasswordSet[] decryptSet)
         {
             // Returned as is when no entry has a password.
             ResultCode ret = ResultCode.RESULT_CODE_ERROR_UNKNOWN;
             // Only entries whose two decryptions both succeed are added.
             List<PasswordSet> tmpList = new List<PasswordSet>();

             // Must be the same ASCII key string used for EncryptPasswordSet.
             byte[] keyByte = Encoding.ASCII.GetBytes(key);

             // A null input array would throw in the foreach.
             foreach (PasswordSet encrypt in encryptSet)
             {
                 // Entries without a password are left out of the output.
                 if (!string.IsNullOrEmpty(encrypt.Password))
                 {
                     // Decrypted MAC address.
                     string resAcct = "";
                     // Decrypted password.
                     string resPass = "";
                     // The MAC field is decrypted first.
                     ret = m_EDAConnection.GetDecryptData(encrypt.MacAddress, out resAcct,keyByte, keyByte.Length);

                     // The password is decrypted only if the MAC decryption worked.
                     if (ret == ResultCode.RESULT_CODE_NORMAL)
                     {
                         // Same key for the password.
                         ret = m_EDAConnection.GetDecryptData(encrypt.Password, out resPass, keyByte, keyByte.Length);

                         if (ret == ResultCode.RESULT_CODE_NORMAL)
                         {
                             // Output entries always carry FlagSw.ON.
                             tmpList.Add(new PasswordSet(resAcct, resPass, (int)FlagSw.ON));
                         }

                     }

                 }
             }

             // Can be shorter than the input.
             decryptSet = tmpList.ToArray();

             // Reflects only the last entry attempted.
             return ret;
         }
        /// <summary>
        /// Encrypt password,
        /// </summary>
        /// <param name="originalPass"></param>
        /// <returns></returns>
        public ResultCode EncryptPassword(string originalPass, out string encryptPass)
        {
            // Stays RESULT_CODE_ERROR_UNKNOWN for null or empty input, which the callers above
            // treat as failure and turn into an empty string.
            ResultCode ret = ResultCode.RESULT_CODE_ERROR_UNKNOWN;
            List<PasswordSet> tmpList = new List<PasswordSet>();

            // The same shared key DecryptPassword and the template helpers use.
            byte[] arrKey = AuthenticationUtility.GetPassword();

            // Stays empty when nothing is encrypted.
            string resPass = "";

            // Empty input makes no call.
            if (!string.IsNullOrEmpty(originalPass))
            {
                // ret becomes the connection's encrypt result.
                ret = m_EDAConnection.GetEncryptData(originalPass, out resPass, arrKey, arrKey.Length);
            }

            // Empty whenever no encryption took place.
            encryptPass = resPass;

            // Callers compare this with RESULT_CODE_NORMAL.
            return ret;
        }

        public ResultCode DecryptPassword( string encryptPass, out string decryptPass)
        {
            // Stays RESULT_CODE_ERROR_UNKNOWN for null or empty input, which GetOptionSettings
            // turns into an empty field.
            ResultCode ret = ResultCode.RESULT_CODE_ERROR_UNKNOWN;
            List<PasswordSet> tmpList = new List<PasswordSet>();

            // The same shared key EncryptPassword uses.
            byte[] arrKey = AuthenticationUtility.GetPassword();

            // Stays empty when nothing is decrypted.
            string resPass = "";

            // Empty input makes no call.
            if (!string.IsNullOrEmpty(encryptPass))
            {
                // ret becomes the connection's decrypt result.
                ret = m_EDAConnection.GetDecryptData(encryptPass, out resPass, arrKey, arrKey.Length);
            }

            // Empty whenever no decryption took place.
            decryptPass = resPass;

            // Callers compare this with RESULT_CODE_NORMAL.
            return ret;
        }

        /// <summary>
        /// Starts discovering the devices connected by USB cable.
        /// </summary>
        /// <param name="DiscoveryConfigurationList">configurations for UsbDeviceDiscovery.</param>
        /// <returns>Run ID</returns>
        public string StartUsbDeviceDiscovery(List<DiscoveryConfiguration> DiscoveryConfigurationList)
        {
            // A null list throws here before any request.
            DiscoveryConfiguration[] configurations = DiscoveryConfigurationList.ToArray();

            // Must be normal for the run ID to be returned.
            int dbResult = 0;
            // Filled by the connection; its RunId identifies the job.
            DeviceService service;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.StartUsbDeviceDiscovery(configurations, out service, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Run ID for GetUsbDeviceDiscoveryStatus, StopUsbDeviceDiscovery and
                // GetDiscoveredUsbDevices.
                return service.RunId;
            }
            else
            {
                // Failure gives an empty string, like the other start methods that return
                // string.Empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets USB device discovery status.
        /// </summary>
        /// <param name="runId">Run ID</param>
        /// <returns>Status of the process started in startDeviceDiscovery</returns>
        public DeviceService GetUsbDeviceDiscoveryStatus(string runId)
        {
            // A null or empty run ID returns null without a request.
            if (string.IsNullOrEmpty(runId))
            {
                return null;
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Returned whole so the caller can read every status field.
            DeviceService service;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetUsbDeviceDiscoveryStatus(runId, out service, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // service isn't tested for null, so a normal answer without a service also returns
                // null.
                return service;
            }
            else
            {
                // The interface or database step failed.
                return null;
            }
        }

        /// <summary>
        /// Stops the UsbDeviceDiscovery process.
        /// </summary>
        /// <param name="runId">Execute ID</param>
        /// <returns>Run status</returns>
        public RunStatusCode StopUsbDeviceDiscovery(string runId)
        {
            // A null or empty run ID and a failed request both give default(RunStatusCode).
            if (string.IsNullOrEmpty(runId))
            {
                return default(RunStatusCode);
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; its RunStatus is the state after the stop request.
            DeviceService outService;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.StopUsbDeviceDiscovery(runId, out outService, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Status the agent reports for the stopped job.
                return outService.RunStatus;
            }
            else
            {
                // Same value as for an empty run ID.
                return default(RunStatusCode);
            }
        }

        /// <summary>
        /// Gets the execution result of the specified UsbDeviceDiscovery process.
        /// </summary>
        /// <param name="discoveryId">ExecutionID</param>
        /// <returns>Discovered device information list</returns>
        public Device[] GetDiscoveredUsbDevices(string discoveryId)
        {
            // A null or empty ID returns null without a request.
            if (string.IsNullOrEmpty(discoveryId))
            {
                return null;
            }

            // Must be normal before the list is returned.
            int dbResult = 0;
     
            // Filled by the connection with the discovered devices.
            DeviceService service;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetDiscoveredUsbDevices(discoveryId, out service, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // An empty result is reported as null, the same as a failed request.
                if (service.DeviceList.Length != 0)
                {
                    // The agent's array as it came.
                    return service.DeviceList;
                }
                else
                {
                    // Nothing was discovered.
                    return null;
                }
            }
            else
            {
                // Any failed check.
                return null;
            }
        }
        /// <summary>
        /// For retrieveing FW Schedule (all)
        /// </summary>
        /// <param name="ifResult"></param>
        /// <param name="dbResult"></param>
        /// <returns></returns>
        public FirmwareSchedule[] GetFirmwareScheduleList(ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection with every firmware schedule.
            FirmwareService service;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetFirmwareScheduleList(out service, out dbResult);

            // The database result isn't part of the test.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null))
            {
                // May be null or empty even on success.
                return service.ScheduleList;
            }
            // The interface call failed or no service came back.
            return null;
        }
        /// <summary>
        /// For retrieveing FW Schedule (specified ScheduleID)
        /// </summary>
        /// <param name="fwScheduleIdList"></param>
        /// <param name="ifResult"></param>
        /// <param name="dbResult"></param>
        /// <returns></returns>
        public FirmwareSchedule[] GetFirmwareScheduleList(List<string> fwScheduleIdList, ref ResultCode ifResult, ref int dbResult)
        {
            // A null or empty ID list returns null before any request, leaving ifResult and
            // dbResult as passed in.
            if (fwScheduleIdList == null || fwScheduleIdList.Count == 0)
            {
                return null;
            }

            // List<string> ---> FwScheduleIdParts[]
            FwScheduleIdParts[] ids = fwScheduleIdList.Select(id => new FwScheduleIdParts { FwScheduleId = id }).ToArray();

            // Filled by the connection with the schedules for the given IDs.
            FirmwareService service;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetFirmwareScheduleList(ids, out service, out dbResult);

            // The database result isn't part of the test.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null))
            {
                // An empty answer is reported as null, the same as a failure.
                if (service.ScheduleList.Length != 0)
                {
                    // The agent's array as it came.
                    return service.ScheduleList;
                }
                else
                {
                    // No schedules for those IDs.
                    return null;
                }
            }
            else
            {
                // The interface call failed or no service came back.
                return null;
            }
        }
        /// <summary>
        /// For retrieveing FW Schedule (specified DeviceID)
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="ifResult"></param>
        /// <param name="dbResult"></param>
        /// <returns></returns>
        public FirmwareSchedule[] GetFirmwareScheduleListForDevice(string deviceID, ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection with the schedules of one device.
            FirmwareService service;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetFirmwareScheduleListForDevice(deviceID, out service, out dbResult);

            // The database result isn't part of the test.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null))
            {
                // May be null or empty even on success.
                return service.ScheduleList;
            }
            // The interface call failed or no service came back.
            return null;
        }
        /// <summary>
        /// Obtain firmware update schedule detailed information.
        /// </summary>
        /// <param name="updateScheduleID">Update schedule ID</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result-DB</param>
        /// <returns>Firmware update schedule information</returns>
        public FirmwareSchedule GetFirmwareSchedule(string updateScheduleID, ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection; only its first schedule is used.
            FirmwareService service;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetFirmwareSchedule(updateScheduleID, out service, out dbResult);
            // A null or empty schedule list gives null; the database result isn't tested.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null)
                && (service.ScheduleList != null) && (service.ScheduleList.Length != 0))
            {
                // Only the first schedule is returned.
                return service.ScheduleList[0];
            }

            // Any failed check.
            return null;
        }

        /// <summary>
        /// Register specified firmware schedule information into database.
        /// </summary>
        /// <param name="schedule">Firmware schedule information</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result-DB</param>
        /// <returns>Run-ID(No setting in error)</returns>
        public string StartSetFirmwareSchedule(ref FirmwareSchedule schedule, ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection with the run ID and the stored schedule.
            FirmwareService outService;

            // Both ref results are written before the answer is examined.
            ifResult = m_EDAConnection.StartSetFirmwareSchedule(schedule, out outService, out dbResult);
            // Catches failures while reading the answer, such as a null ScheduleList, and turns
            // them into null.
            try
            {
                // Exactly one schedule must come back besides the usual checks.
                if (ifResult == ResultCode.RESULT_CODE_NORMAL
                        && (outService != null)
                        && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        && (outService.ScheduleList.Length == 1))
                {
                    // The schedule's ScheduleId is written into the caller's object through the
                    // ref argument, so the caller holds the ID the agent answered with.
                    schedule.ScheduleId = outService.ScheduleList[0].ScheduleId;
                    // Run ID for GetSetFirmwareScheduleStatus.
                    return outService.RunId;
                }
                else
                {
                    // The caller's schedule isn't changed on this path.
                    return null;
                }
            }
            catch
            {
                // An exception while reading the answer also gives null.
                return null;
            }
        }

        /// <summary>
        /// Starts deleting one firmware schedule and returns the job's run ID.
        /// </summary>
        public string StartDeleteFirmwareSchedule(string scheduleID, ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection; it must carry exactly one schedule.
            FirmwareService outService;

            // Both ref results are written before the answer is examined.
            ifResult = m_EDAConnection.StartDeleteFirmwareSchedule(scheduleID, out outService, out dbResult);
            // Catches failures while reading the answer, such as a null ScheduleList.
            try
            {
                // The database result isn't part of the test here; the caller gets it through the
                // ref argument.
                if (ifResult == ResultCode.RESULT_CODE_NORMAL
                        && (outService != null)
                        && (outService.ScheduleList.Length == 1))
                {
                    // Run ID of the delete job.
                    return outService.RunId;
                }
                else
                {
                    // Any failed check.
                    return null;
                }
            }
            catch
            {
                // An exception while reading the answer also gives null.
                return null;
            }
        }


        /// <summary>
        /// Obtains status of processing started by startsetfirmwareschedule.
        /// </summary>
        /// <param name="runId">RunID(*)</param>
        /// <param name="runStatus">Execution status</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result-DB</param>
        /// <returns>Status of processing of startsetfirmwareschedule</returns>
        public ProcessingStatus[] GetSetFirmwareScheduleStatus(string runId, ref RunStatusCode runStatus, ref ResultCode ifResult, ref int dbResult)
        {
            // An empty run ID resets runStatus but leaves ifResult and dbResult as passed in.
            if (string.IsNullOrEmpty(runId))
            {
                runStatus = default(RunStatusCode);
                return null;
            }

            // Filled by the connection with the run status and per-item progress.
            FirmwareService outService;

            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetSetFirmwareScheduleStatus(runId, out outService, out dbResult);
            // The usual three checks on interface result, service and database result.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL
                    && (outService != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Status and list come from the same answer.
                runStatus = outService.RunStatus;
                return outService.ProcessingStatusList;
            }
            else
            {
                // runStatus is reset so the caller never keeps an earlier status.
                runStatus = default(RunStatusCode);
                return null;
            }
        }


        /// <summary>
        /// Delete the specified update schedule
        /// </summary>
        /// <param name="scheduleID">Schedule ID</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result-DB</param>
        public void DeleteFirmwareSchedule(string scheduleID, ref ResultCode ifResult, ref int dbResult)
        {
            // The outcome reaches the caller only through the two ref arguments.
            ifResult = m_EDAConnection.DeleteFirmwareSchedule(scheduleID, out dbResult);
        }

        /// <summary>
        /// Set to ON/OFF of 'Edit flag' of the specified update schedule ID
        /// </summary>
        /// <param name="isEditFlagOn">true:turn the flag on, false:turn off the flag.</param>
        /// <param name="scheduleID">Schedule ID</param>
        /// <param name="schedule">Returns schedule information</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result-DB</param>
        public void SetFirmwareScheduleEditState(bool isEditFlagOn, string scheduleID, out FirmwareSchedule schedule, ref ResultCode ifResult, ref int dbResult)
        {
            // Cleared first so it is null on every failure path.
            schedule = null;

            // The agent's copy of the schedule after the flag change.
            FirmwareSchedule fs;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.SetFirmwareScheduleEditState(isEditFlagOn, scheduleID, out fs, out dbResult);
            // The database result isn't part of the test.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (fs != null))
            {
                schedule = fs;
            }
        }

        /// <summary>
        /// API of obtaining the body Clause of firmware update.
        /// </summary>
        /// <param name="firmwareFileID">Firmware-ID</param>
        /// <param name="languageCode">Language code</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result-DB</param>
        /// <returns>Firmware schedule information holding the clause text</returns>
        public FirmwareSchedule GetFirmwareClauseText(string firmwareFileID, string languageCode ,ref ResultCode ifResult, ref int dbResult)
        {
            // Filled by the connection; only its first schedule is used.
            FirmwareService service;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetFirmwareClauseText(firmwareFileID, languageCode, out service, out dbResult);

            // A null or empty schedule list gives null.
            if (ifResult == ResultCode.RESULT_CODE_NORMAL && (service != null) && (
                service.ScheduleList != null) && (service.ScheduleList.Length != 0))
            {
                // The clause text travels in the first schedule of the answer.
                return service.ScheduleList[0];
            }
            // Any failed check.
            return null;
        }

        /// <summary>
        /// Get device's Status and Counter information obtained directry from devices'.
        /// </summary>
        /// <param name="pollingInfoList">Device information and target item list to update status and counter.</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result (DB)</param>
        /// <returns>Device useage collection status information.</returns>
        public DevicePollingInfo[] GetDevicesAnyInfo(List<DevicePollingInfo> pollingInfoList, ref ResultCode ifResult, ref int dbResult)
        {
            const int RESULT_CODE_NORMAL = 0;

            // Null or empty input returns null without a request and leaves ifResult and dbResult
            // as passed in.
            if (pollingInfoList == null || pollingInfoList.Count == 0)
            {
                return null;
            }

            // The list is sent as an array.
            DevicePollingInfo[] polings = pollingInfoList.ToArray();
            int localDbResult = (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL;

            // Filled by the connection with the polled values.
            PollingService service;
            // dbResult is passed straight to the caller's ref argument.
            ifResult = m_EDAConnection.GetDevicesAnyInfo(polings, out service, out dbResult);
            if ((ifResult == ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (localDbResult == RESULT_CODE_NORMAL)))
            {
                // An empty answer is reported as null.
                if (service.DevicePollingInfoList.Length != 0)
                {
                    // One entry per polled device as the agent returned them.
                    return service.DevicePollingInfoList;
                }
                else
                {
                    // No polled values came back.
                    return null;
                }
            }
            else
            {
                // The interface call failed or no service came back.
                return null;
            }
        }

        /// <summary>
        /// Get replacement specified data list in job log table.
        /// </summary>
        /// <param name="dataType">Data type to be replaced in DataManager UI.</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result (DB)</param>
        /// <returns>Specified data list for replacement.</returns>
        public GdprReplaceData[] GetJobLogSpecifiedDataList(int dataType, ref ResultCode ifResult, ref int dbResult)
        {
            int localDbResult = 0;
            // Filled by the connection with the matching data values.
            GdprSpecifiedDataContainer container;
            // The integer data type is sent as its decimal string form.
            ifResult = m_EDAConnection.GetJobLogSpecifiedDataList(dataType.ToString(), out container, out dbResult);
            if (ifResult == ResultCode.RESULT_CODE_NORMAL
                    && (container != null)
                    && (localDbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // May be null or empty even on success.
                return container.SpecifiedDataList;
            }
            else
            {
                // Any failed check.
                return null;
            }
        }

        /// <summary>
        /// Start replacing specified data in job log table.
        /// </summary>
        /// <param name="replaceSettings">All replace setting selected by user.</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result (DB)</param>
        /// <returns>Run id.</returns>
        public string StartReplacingJobLog(List<GdprReplaceData> replaceSettings, ref ResultCode ifResult, ref int dbResult)
        {
            // Null or empty settings return an empty string without a request.
            if (replaceSettings == null || replaceSettings.Count == 0)
            {
                return string.Empty;
            }

            // The settings are sent as an array.
            GdprReplaceData[] replaceSettingsArray = replaceSettings.ToArray();
            int localDbResult = 0;
            // Filled by the connection; its RunId identifies the job.
            GdprService service;
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.StartReplacingJobLog(replaceSettingsArray, out service, out dbResult);
            if (ifResult == ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (localDbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Run ID for GetReplacingJobLogStatus and StopReplacingJobLog.
                return service.RunId;
            }
            else
            {
                // Failure gives an empty string, matching the empty-input case.
                return string.Empty;
            }
        }

        /// <summary>
        /// Obtain the replacement status information of specified job log data.
        /// </summary>
        /// <param name="runId">Run-ID(*)</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result (DB)</param>
        /// <returns>Status of replacing specified data in job log table.</returns>
        public GdprReplacingProcessStatusContainer GetReplacingJobLogStatus(string runId, ref ResultCode ifResult, ref int dbResult)
        {
            // A null or empty run ID returns null without a request.
            if (string.IsNullOrEmpty(runId))
            {
                return null;
            }

            int localDbResult = 0;
            // Returned whole so the caller can read every status field.
            GdprReplacingProcessStatusContainer container;

            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.GetReplacingJobLogStatus(runId, out container, out dbResult);
            if (ifResult == ResultCode.RESULT_CODE_NORMAL
                    && (container != null)
                    && (localDbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // The status container as the agent returned it.
                return container;
            }
            else
            {
                // Any failed check.
                return null;
            }
        }

        /// <summary>
        ///  Stop replacing specified data in job log table.
        /// </summary>
        /// <param name="runId">Run-ID(*)</param>
        /// <param name="ifResult">Processing result (IF library)</param>
        /// <param name="dbResult">Processing result (DB)</param>
        /// <returns>Run status</returns>
        public Mivolix.EDAdmin.ComLib.Dto.Gdpr.RunStatusCode StopReplacingJobLog(string runId, ref ResultCode ifResult, ref int dbResult)
        {
            // Uses the Gdpr RunStatusCode, a different type from the Device one aliased at the top
            // of the file; an empty run ID gives its default.
            if (string.IsNullOrEmpty(runId))
            {
                return default(Mivolix.EDAdmin.ComLib.Dto.Gdpr.RunStatusCode);
            }

            int localDbResult = 0;
            // Filled by the connection; its RunStatus is the state after the stop request.
            GdprService service;
            
            // Both ref results are overwritten by this call.
            ifResult = m_EDAConnection.StopReplacingJobLog(runId, out service, out dbResult);
            if (ifResult == ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (localDbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Status the agent reports for the stopped job.
                return service.RunStatus;
            }
            else
            {
                // Same value as for an empty run ID.
                return default(Mivolix.EDAdmin.ComLib.Dto.Gdpr.RunStatusCode);
            }
        }

        /// <summary>
        /// Acquires the device discovery results.
        /// </summary>
        /// <param name="runId">Execution ID</param>
        /// <returns>Discovered device information list</returns>
        public Device[] GetDiscoveredDevices(string runId)
        {
            // A null or empty run ID returns null without a request.
            if (string.IsNullOrEmpty(runId))
            {
                return null;
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection with the discovered devices.
            DeviceService service;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetDiscoveredDevices(runId, out service, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // An empty result is reported as null, the same as a failed request.
                if (service.DeviceList.Length != 0)
                {
                    // The agent's array as it came.
                    return service.DeviceList;
                }
                else
                {
                    // Nothing was discovered.
                    return null;
                }
            }
            else
            {
                // Any failed check.
                return null;
            }
        }

        /// <summary>
        /// Obtains device discovery status.
        /// </summary>
        /// <returns>Status of the process started in startDeviceDiscovery</returns>
        public DeviceService GetDiscoveryStatus()
        {
            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////

            DeviceService service;
            // Assigned by the call but not tested.
            int dbResult;

            // GetDiscoveryStatus method's return must be "ResultCode.RESULT_CODE_NORMAL"
            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.GetDiscoveryStatus(out service, out dbResult) == (int)ResultCode.RESULT_CODE_NORMAL)
            // End Fix Coverity No.11050
            {
                // Only the interface result is tested; the database result and a null service
                // aren't, so the caller inspects the service.
                return service;
            }
            else
            {
                // The interface call failed.
                return null;
            }
        }

        /// <summary>
        /// Stops the device discovery, device usage analysis, data collection, and user input data collection job in execution.
        /// </summary>
        /// <param name="runId">Execution ID for device discovery, device usage analysis, data collection, and user input data collection</param>
        /// <returns>Execution status</returns>
        public RunStatusCode StopDeviceJob(string runId)
        {
            // A null or empty run ID and a failed request both return default(RunStatusCode).
            if (string.IsNullOrEmpty(runId))
            {
                return default(RunStatusCode);
            }

            /////////////////////////////
            // START ConnectIF library 
            /////////////////////////////
            int dbResult = 0;
            // Filled by the connection; its RunStatus is the state after the stop request.
            DeviceService service;

            // Start Fix Coverity No.11050
            if ((int)m_EDAConnection.StopDeviceJob(runId, out service, out dbResult)
            // End Fix Coverity No.11050
                == (int)ResultCode.RESULT_CODE_NORMAL
                    && (service != null)
                    && (dbResult == (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL))
            {
                // Status the agent reports for the stopped job.
                return service.RunStatus;
            }
            else
            {
                // Same value as for an empty run ID.
                return default(RunStatusCode);
            }
        }

        /// <summary>
        /// Result of a call to the agent (the ResultCode it returns)
        /// </summary>
        public enum DataSendToAgentResultCode
        {
            /// <summary>
            /// Gives the library's normal code an int-backed enum name, so a call's ResultCode can
            /// be compared with it after a cast.
            /// </summary>
            RESULT_CODE_COMPLETE_SUCCESS = (int)ResultCode.RESULT_CODE_NORMAL,
        }

        /// <summary>
        /// DB process result
        /// </summary>
        static public class IFProcessingResultCode
        {
            /// <summary>
            /// Normal
            /// </summary>
            public static int? RESULT_CODE_NORMAL = 0;

            // Start Fix #21727 GetDataCollectStatus,
            /// <summary>
            /// Communication between UI and Agent timed-out
            /// </summary>
            public static int? RESULT_CODE_TIMEOUT = 10;
            // End Fix #21727 GetDataCollectStatus

            /// <summary>
            /// id unspecified
            /// </summary>
            public static int? RESULT_CODE_NO_TARGET_ID
                = 20;

            /// <summary>
            /// run id unspecified when calling api that needs run id
            /// </summary>
            public static int? RESULT_CODE_NO_RUN_ID = 21;

            /// <summary>
            /// Duplication error or a target data (with Indicate ID) is not registered.
            /// </summary>
            public static int? RESULT_CODE_DUPLICATE = 30;

            /// <summary>
            /// Sending mail failure
            /// </summary>
            public static int? RESULT_CODE_FAILED_SEND_MAIL 
                = 40;
            /// <summary>
            /// Set by SendArchivedReport when the interface answers RESULT_CODE_SEND_MAIL_FAIL.
            /// </summary>
            public static int? RESULT_CODE_FAILED_ATTACH_FILE_SIZE
                = 41;

            /// <summary>
            /// DB file not found or DB file is corruted
            /// </summary>
            public static int? RESULT_CODE_NO_OR_BROKEN_DB_FILE
                = 50;

            /// <summary>
            /// SQLite Error
            /// </summary>
            public static int? RESULT_CODE_DB_ERROR
                = 60;

            /// <summary>
            /// Unauthorized data
            /// </summary>
            public static int? RESULT_CODE_ARGUMENT_ERROR
                = 70;

            /// <summary>
            /// Attempted to use device monitoring function in EDA46 version on the state of not stopped the application
            /// </summary>
            public static int? RESULT_CODE_STOPPING_FUNCTION
                = 71;

            /// <summary>
            /// Failure to try to create a schedule that could not be set due to Agent firmware update.
            /// </summary>
            public static int? RESULT_CODE_FAILED_SET_SCHEDULE_BY_FW_UPDATING
                = 80;

            /// <summary>
            /// Failure to delete the schedule could not be deleted due to the Agent of firmware update
            /// </summary>
            public static int? RESULT_CODE_FAILED_DEL_SCHEDULE_BY_PROCESSING
                = 81;

            /// <summary>
            /// Request failed because of clash with other jobs
            /// </summary>
            public static int? RESULT_CODE_FAILED_REQUEST_BY_OTHER_JOB
                = 90;

            //Add start; Fix #26854
            /// <summary>
            /// Process fail because can not decompress allow external list
            /// or can not deserialize allow external list.
            /// </summary>
            public static int? RESULT_CODE_FAILED_CONFIGTEMPLATE_EXTERNALDATA
                = 100;
            //Add end; Fix #26854

        }

        /// <summary>
        /// Outcome of a call that writes to the agent (SetOptionSettings answers the IF result)
        /// </summary>
        static public class TRANSACTION_STATUS
        {
            /// <summary>
            /// The agent took the request (ResultCode.RESULT_CODE_NORMAL)
            /// </summary>
            public const ResultCode TRANSACTION_SUCCESSFUL = ResultCode.RESULT_CODE_NORMAL;
        }
    }
}
