/*
 * Runs one firmware job for a printer from a single comma-separated argument string. Start parses
 * the string into static fields, then either classifies the device's certificate state or flashes
 * firmware. Updates go through the FUE engine when FwFileExtension is 0 and through the
 * TMFlashWriter wrapper for any other value, with field 9 either decoded to a new path or used as
 * given. Every report goes through UpdateProgress, which the FUE engine also calls back while
 * flashing; it either posts JSON to the EDA server or hands the status to a local USB agent. All
 * values live in static fields, so parsing must run before any execute step, and progress and
 * timeout values persist between callbacks.
 */
using log4net;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Net;

using Mivolix.Core;

using EDAFirmwareUpdate.DTO;
using EDAFirmwareUpdate.FirmwareUpdateEngine;
using EDAFirmwareUpdate.FirmwareUpdateEngine.Utility;
using EDAFirmwareUpdate.TMFlashWriterEngine;

namespace EDAFirmwareUpdate
{
    public static class FirmwareUpdate
    {
        /// <summary>
        /// Switched on only by SetSNMPv3Params when the SNMPv3 fields are present; nothing in this
        /// class turns it off, so once set it stays set for the rest of the process.
        /// </summary>
        private static bool m_EnableSNMPv3 = false;

        #region Constant
        /// <summary>Max count of USBAgent/EDAServer response check ( times ).</summary>
        private const int ServerSendCount = 60;
        /// <summary>Interval for USBAgent/EDAServer confirmation ( msec ).</summary>
        private const int SendInterval = 1000;
        #endregion

        #region Fields
        /// <summary>
        /// Numeric kind from field 0, assigned only inside the parse helpers; Start switches on it
        /// even after a failed parse.
        /// </summary>
        private static int m_ActiveType;
        /// <summary>
        /// Field 1 for updates, forced to the network value for certificate checks; it selects the
        /// USB or network branch in updateRcxFW, the unlock handling and UpdateProgress.
        /// </summary>
        private static int m_ConnectType;
        /// <summary>
        /// Derived rather than read: the network connect type gives 1 and USB gives 3, and a
        /// certificate check always uses 1. It is cast to TargetTypeKind or int for the engine
        /// calls.
        /// </summary>
        private static int m_TargetType;
        /// <summary>
        /// Field 2, copied unchanged into every HTTP progress body.
        /// </summary>
        private static string m_RunId;
        /// <summary>
        /// Field 4. On the network path it is the EDA server port in the progress URL; on the USB
        /// path it is passed as the USB agent's listening port.
        /// </summary>
        private static int m_PortNumber;
        /// <summary>
        /// Field 5. Unlike the other numeric fields, an unparsable value leaves the previous value
        /// and does not fail the parse.
        /// </summary>
        private static long m_DeviceId;
        /// <summary>
        /// Field 6, or field 1 for a certificate check. On the network path it is the printer
        /// address; on the USB path it goes to GetUSBPort and SetUSBDeviceSerial. It also prefixes
        /// most log lines.
        /// </summary>
        private static string m_NetworkAddress;
        private static string m_Password;
        /// <summary>
        /// Field 8, the version that CompareTargetVersion checks the device against.
        /// </summary>
        private static string m_Version;
        private static string m_FilePath;
        private static bool m_Secuer;
        /// <summary>
        /// Field 3, the host part of the progress URL.
        /// </summary>
        private static string m_EdaIpAddress;
        private static int m_Progress;
        private static int m_TimeoutValue;
        private static int m_UpdateOption;
        private static int m_FwfileExtension;
        private static bool m_SecureFwUpdate;
        /// <summary>
        /// Built from fields 14–19 or 2–7 by SetSNMPv3Params and read only when EnableSNMPv3 is
        /// set.
        /// </summary>
        private static SnmpV3Parameters m_SNMPv3Params;
        /// <summary>
        /// Result of the last ParseArgument call; both execute methods return -5 without touching
        /// the device while it is false.
        /// </summary>
        private static bool m_Parsed;
        #endregion

        #region Properties

        /// <summary>action type</summary>
        public static int ActiveType
        {
            get { return m_ActiveType; }
            set { m_ActiveType = value; }
        }
        /// <summary>connect type</summary>
        public static int ConnectType
        {
            get { return m_ConnectType; }
            set { m_ConnectType = value; }
        }

        /// <summary>target printer type</summary>
        public static int TargetType
        {
            get { return m_TargetType; }
            set { m_TargetType = value; }
        }

        /// <summary>run id</summary>
        public static string RunId
        {
            get { return m_RunId; }
            set { m_RunId = value; }
        }

        /// <summary>Server use port</summary>
        public static int PortNumber
        {
            get { return m_PortNumber; }
            set { m_PortNumber = value; }
        }

        /// <summary>deviceid</summary>
        public static long DeviceId
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }

        /// <summary>target printer info.</summary>
        public static string NetworkAddress
        {
            get { return m_NetworkAddress; }
            set { m_NetworkAddress = value; }
        }

        /// <summary>
        /// Field 7, passed as given to ComparePassword and FUE_UnlockStart; only the secure network
        /// update first runs it through DecodeParameter.
        /// </summary>
        public static string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>new firmware version</summary>
        public static string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// After parsing, this is either field 9 as given (extension 101 or 102) or the path
        /// DecodeRcxFile returned. Both update routines delete its containing directory when they
        /// finish.
        /// </summary>
        public static string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        /// <summary>
        /// Field 10, parsed with Boolean.TryParse, so only "true" or "false" in any letter case is
        /// accepted. It picks https over http for progress posts and sets secure communication on
        /// the USB agent item.
        /// </summary>
        public static bool Secure
        {
            get { return m_Secuer; }
            set { m_Secuer = value; }
        }

        public static string EdaIpAddress
        {
            get { return m_EdaIpAddress; }
            set { m_EdaIpAddress = value; }
        }

        /// <summary>
        /// Shared between callbacks, but only the USB path reads and writes it; the HTTP path
        /// builds its own per-message progress value.
        /// </summary>
        public static int Progress
        {
            get { return m_Progress; }
            set { m_Progress = value; }
        }

        /// <summary>
        /// Replaced by any phase-start callback and sent with every later message on both
        /// transports until the next phase start.
        /// </summary>
        public static int TimeoutValue
        {
            get { return m_TimeoutValue; }
            set { m_TimeoutValue = value; }
        }

        /// <summary>
        /// Optional field 12, default 0, passed unchanged as the option argument of both native
        /// update calls.
        /// </summary>
        public static int UpdateOption
        {
            get { return m_UpdateOption; }
            set { m_UpdateOption = value; }
        }

        /// <summary>
        /// Optional field 11, default 0. Zero sends ExecuteFwUpdate to the FUE engine path. The
        /// values 101 and 102 keep field 9 as the file path instead of decoding it.
        /// </summary>
        public static int FwFileExtension
        {
            get { return m_FwfileExtension; }
            set { m_FwfileExtension = value; }
        }

        /// <summary>
        /// Optional field 13. When true, the FUE path sets engine option 0x0001 and skips the
        /// unlock and unlock-end steps; over network it also uses the HTTPS update call with the
        /// decoded admin password.
        /// </summary>
        public static bool SecureFwUpdate
        {
            get { return m_SecureFwUpdate; }
            set { m_SecureFwUpdate = value; }
        }

        /// <summary>
        /// Enable or disable EnableSNMPv3.
        /// </summary>
        public static bool EnableSNMPv3
        {
            get { return m_EnableSNMPv3; }
            set { m_EnableSNMPv3 = value; }
        }
        /// <summary>
        /// SNMPv3 paraneters
        /// </summary>
        public static SnmpV3Parameters SNMPv3Params
        {
            get { return m_SNMPv3Params; }
            set { m_SNMPv3Params = value; }
        }
        #endregion


        /// <summary>
        /// Reads only the first comma field. A non-numeric value, a number that is not one of the
        /// three listed kinds, or any exception (logged) yields Unknown; for example "abc,..."
        /// gives Unknown.
        /// </summary>
        private static ActiveTypeKind GetActiveType(string args)
        {
            ActiveTypeKind _ActiveType = ActiveTypeKind.Unknown;
            try
            {
                string[] arguments = args.Split(',');

                if (0 == arguments.Count())
                {
                    return ActiveTypeKind.Unknown;
                }

                int _type = 0;
                if (Int32.TryParse(arguments[0], out _type))
                {
                    switch ((ActiveTypeKind)_type)
                    {
                        case ActiveTypeKind.FwUpdate: // 0
                        case ActiveTypeKind.CheckCertification: // 1
                        case ActiveTypeKind.TestMode: // 2
                            _ActiveType = (ActiveTypeKind)_type;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
            }
            return _ActiveType;
        }

        /// <summary>
        /// Dispatches on the first field: update and test mode share the long format, certificate
        /// check uses the short one, and anything else fails. The outcome is stored in m_Parsed as
        /// well as returned, so the execute methods can refuse to run after a bad parse.
        /// </summary>
        private static bool ParseArgument(string args)
        {
            if (null == args)
            {
                logger.ErrorFormat("format error!! Invalid argument");
                return false;
            }

            try
            {
                string[] arguments = args.Split(',');

                if (0 == arguments.Count())
                {
                    logger.ErrorFormat("format error!! Invalid argument");
                    return false;
                }

                // GetActiveType splits the string again and returns only the kind; the parsers
                // read the array split above.
                ActiveTypeKind _ActiveType = GetActiveType(args);
                switch (_ActiveType)
                {
                    case ActiveTypeKind.FwUpdate: // 0
                    case ActiveTypeKind.TestMode: // 2
                        m_Parsed = ParseUpdateArgument(arguments);
                        break;
                    case ActiveTypeKind.CheckCertification: // 1
                        m_Parsed = ParseCheckCertArgument(arguments);
                        break;
                    default:
                        m_Parsed = false;
                        break;
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
                m_Parsed = false;
            }

            return m_Parsed;
        }

        /// <summary>
        /// Short format: field 0 is the kind, field 1 the printer address, and fields 2–7
        /// optionally carry SNMPv3. Connect and target type are fixed to network values, so a
        /// certificate check never goes over USB.
        /// </summary>
        private static bool ParseCheckCertArgument(string[] arguments)
        {
            if (null == arguments)
            {
                logger.ErrorFormat("format error!! Invalid argument");
                return false;
            }

            if (2 > arguments.Count())
            {
                logger.ErrorFormat("format error!! argument count : {0}", arguments.Count());
                return false;
            }

            bool ret = true;
            int _type = 0;
            if (Int32.TryParse(arguments[0], out _type))
            {
                ActiveType = _type;
            }
            else
            {
                ret = false;
            }

            // Fixed rather than parsed; ExecuteCheckCertification casts TargetType for
            // FUE_UnlockStart and CheckCertification.
            ConnectType = 0; // network
            TargetType = 1; // Network TM printer

            // In this short format field 1 is the printer address, not the connect type as in the
            // update format.
            NetworkAddress = arguments[1];
            // Reads SNMPv3 from fields 2–7 only when there are at least eight fields; with two
            // fields the previous SNMPv3 state stays as it was.
            SetSNMPv3Params(arguments, (ActiveTypeKind)ActiveType);

            logger.DebugFormat("ActiveType : {0}", (ActiveTypeKind)ActiveType);
            logger.DebugFormat("NetworkAddress : {0}", NetworkAddress);

            return ret;
        }

        /// <summary>
        /// Long format with at least 11 fields at fixed positions; fields 11–13 are optional and
        /// 14–19 carry SNMPv3. A bad field sets the result to false, but parsing continues, so
        /// every later field is still assigned and logged. With exactly 11 fields, FwFileExtension,
        /// UpdateOption and SecureFwUpdate keep their current values (0, 0 and false unless set
        /// earlier), so field 9 is then decoded.
        /// </summary>
        private static bool ParseUpdateArgument(string[] arguments)
        {
            if (null == arguments)
            {
                logger.ErrorFormat("format error!! Invalid argument");
                return false;
            }

            if (11 > arguments.Count())
            {
                logger.ErrorFormat("format error!! argument count : {0}", arguments.Count());
                return false;
            }

            bool ret = true;
            try
            {
                int _type = 0;
                if (Int32.TryParse(arguments[0], out _type))
                {
                    ActiveType = _type;
                }
                else
                {
                    ret = false;
                }

                int _connectType = 0;
                if (Int32.TryParse(arguments[1], out _connectType))
                {
                    // An unknown connect type fails the parse, yet the raw value is still stored
                    // in ConnectType below and TargetType keeps its previous value.
                    switch ((ConnectTypeKind)_connectType)
                    {
                        case ConnectTypeKind.Network:
                            TargetType = 1;
                            break;
                        case ConnectTypeKind.Usb:
                            TargetType = 3;
                            break;
                        default:
                            ret = false;
                            break;
                    }

                    ConnectType = _connectType;
                }
                else
                {
                    ret = false;
                }

                // Fields 2, 3, 6, 7 and 8 are taken as raw strings without checks, so empty values
                // pass the parse.
                RunId = arguments[2];
                EdaIpAddress = arguments[3];

                int _PortNumber = 0;
                if (Int32.TryParse(arguments[4], out _PortNumber))
                {
                    PortNumber = _PortNumber;
                }
                else
                {
                    ret = false;
                }

                long _DeviceId = 0;
                if (Int64.TryParse(arguments[5], out _DeviceId))
                {
                    DeviceId = _DeviceId;
                }

                NetworkAddress = arguments[6];
                Password = arguments[7];
                Version = arguments[8];

                Boolean _Secure = false;
                // Index 10 is read before the optional fields; the minimum count of 11 guarantees
                // it exists.
                if (Boolean.TryParse(arguments[10], out _Secure))
                {
                    Secure = _Secure;
                }
                else
                {
                    ret = false;
                }

                Int32 _FwFileExtension = 0;
                // Each optional field is read only if the array reaches its index, so a 12-field
                // string sets the extension but leaves the option and secure-update values
                // untouched.
                if (arguments.Length > 11)
                {
                    if (Int32.TryParse(arguments[11], out _FwFileExtension))
                    {
                        FwFileExtension = _FwFileExtension;
                    }
                    else
                    {
                        ret = false;
                    }
                }

                Int32 _UpdateOption = 0;
                if (arguments.Length > 12)
                {
                    if (Int32.TryParse(arguments[12], out _UpdateOption))
                    {
                        UpdateOption = _UpdateOption;
                    }
                    else
                    {
                        ret = false;
                    }
                }

                Boolean _SecureFwUpdate = false;
                if (arguments.Length > 13)
                {
                    if (Boolean.TryParse(arguments[13], out _SecureFwUpdate))
                    {
                        SecureFwUpdate = _SecureFwUpdate;
                    }
                    else
                    {
                        ret = false;
                    }
                }

                // For TestMode neither layout in SetSNMPv3Params matches, so SNMPv3 is read here
                // only for FwUpdate.
                SetSNMPv3Params(arguments, (ActiveTypeKind)ActiveType);

                // Extensions 101 and 102 take field 9 as a ready path. Every other value, 0
                // included, passes it through DecodeRcxFile, and FilePath then holds the returned
                // path.
                if ((101 == FwFileExtension) || (102 == FwFileExtension))
                {
                    FilePath = arguments[9];
                }
                else
                {
                    FilePath = FUEUtility.DecodeRcxFile(arguments[9]);
                    // Forces a full blocking collection, waits for pending finalizers, and
                    // collects again so objects those finalizers released are reclaimed too before
                    // parsing continues.
                    GC.Collect(2);
                    GC.WaitForPendingFinalizers();
                    GC.Collect(2);
                    // An empty path from the decoder is the only decode failure checked here;
                    // FilePath stays empty and the parse fails.
                    if (string.Empty == FilePath)
                    {
                        // RCX FW decode error
                        logger.ErrorFormat("RcxFile decode Error!!");
                        ret = false;
                    }
                }

                // Password and the SNMPv3 keys are not among the logged values.
                logger.DebugFormat("ActiveType : {0}", (ActiveTypeKind)ActiveType);
                logger.DebugFormat("TargetType : {0}", (TargetTypeKind)TargetType);
                logger.DebugFormat("ConnectType : {0}", (ConnectTypeKind)ConnectType);
                logger.DebugFormat("RunId : {0}", RunId);
                logger.DebugFormat("EdaIpAddress : {0}", EdaIpAddress);
                logger.DebugFormat("PortNumber : {0}", PortNumber);
                logger.DebugFormat("DeviceId : {0}", DeviceId);
                logger.DebugFormat("NetworkAddress : {0}", NetworkAddress);
                logger.DebugFormat("Version : {0}", Version);
                logger.DebugFormat("FilePath : {0}", FilePath);
                logger.DebugFormat("Secure : {0}", Secure);
                logger.DebugFormat("FwFileExtension : {0}", FwFileExtension);
                logger.DebugFormat("UpdateOption : {0}", UpdateOption);
                logger.DebugFormat("SecureFwUpdate : {0}", SecureFwUpdate);
            }
            catch (Exception ex)
            {
                // Catches index errors and exceptions from DecodeRcxFile; any of them fails the
                // parse without being rethrown.
                logger.Error(ex.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Start Firmware Update
        /// </summary>
        /// <param name="argument">argument (ActiveType,ConnectType,RunId,EdaIpAddress,PortNumber,DeviceId,NetworkAddress,Password,Version,FilePath,Secure,FwFileExtension,UpdateOption,SecureFwUpdate)</param>
        public static int Start(string argument)
        {
            // -99 is the result when the kind matches none of the cases. -5 marks a parse failure,
            // and both execute methods also return it when m_Parsed is false.
            int ret = -99;
            if (false == ParseArgument(argument))
            {
                logger.ErrorFormat("argument format error!!");
                ret = -5;
            }

            // ActiveType is assigned only inside the parse helpers, so after an early parse
            // failure this switch sees whatever value the static field already held.
            switch ((ActiveTypeKind)ActiveType)
            {
                case ActiveTypeKind.FwUpdate:
                    if (-5 == ret)
                    {
                        // Only the FwUpdate branch reports a parse failure: it sends final code
                        // 103 through UpdateProgress and stops the tracer, as the update routine
                        // does when it ends. Certificate check and test mode just return -5.
                        UpdateProgress(103, 90);
                        Mivolix.PCC.Tracer.Stop();
                    }
                    else
                    {
                        ret = ExecuteFwUpdate();
                    }
                    break;

                case ActiveTypeKind.CheckCertification:
                    if (-5 != ret)
                    {
                        ret = ExecuteCheckCertification();
                    }
                    break;

                case ActiveTypeKind.TestMode:
                    if (-5 != ret)
                    {
                        // Test mode runs the same update routine. Inside updateRcxFW the version,
                        // password and unlock steps still run, but the firmware send is skipped
                        // because ActiveType is not FwUpdate.
                        ret = ExecuteFwUpdate();
                    }
                    break;

                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// FUEX.DLL Initialize / Open / FirmwareUpdate / Close / Comnclature
        /// </summary>
        private static int ExecuteFwUpdate()
        {
            // Returns -5 without initializing any engine when the last parse failed.
            if (false == m_Parsed)
            {
                return -5;
            }

            int ret = -99;

            // Zero goes to the FUE engine. Any other value, 101 and 102 included, goes to the
            // TMFlashWriter routine, which reads FilePath as parsing left it.
            if (0 == FwFileExtension)
            {
                ret = updateRcxFW();
            }
            else
            {
                ret = updateCSFW();
            }
            return ret;
        }

        /// <summary>
        /// FUEX.DLL Unlock / Torned off
        /// </summary>
        private static int ExecuteCheckCertification()
        {
            // Returns a classification rather than an engine status: 0, 1, 2 or 3 from the probe
            // below. A negative engine code is returned when initialization, SNMPv3 setup or the
            // certificate query fails, and -99 on an exception.
            if (false == m_Parsed)
            {
                return -5;
            }

            int ret = -99;
            int retFUE = -99;

            //FUE_Initialize
            retFUE = FwUpdateEngineHeader.FUE_Initialize();
            // Returns before the try block, so FUE_Terminate in the finally block runs only after
            // a successful initialize.
            if (retFUE != (int)FUEErr_Type.eFUEErr_OK)
            {
                logger.Error(string.Format("[{0}] FUE_Initialize Error!!", NetworkAddress));
                return retFUE;
            }

            try
            {
                string target = NetworkAddress;
                logger.DebugFormat("[{0}] target : {1}", NetworkAddress, target);

                if (m_EnableSNMPv3)
                {
                    // Applied before the unlock probe. The early return still passes through the
                    // finally block: UnlockEnd is skipped because ret is still -99, and the engine
                    // is terminated.
                    retFUE = FUEUtility.SetSNMPv3Params(SNMPv3Params);
                    if (retFUE != (int)FUEErr_Type.eFUEErr_OK)
                    {
                        logger.Error("SetSNMPv3Params Error!!");
                        return retFUE;
                    }
                    logger.Debug("SNMPv3 communication is now enabled on FUE.");
                }

                //FUE_UnlockStart
                logger.DebugFormat("[{0}] FUE_UnlockStart", NetworkAddress);
                // Probes with an empty password; the returned code alone selects the
                // classification.
                ret = FUEUtility.FUE_UnlockStart((TargetTypeKind)TargetType, target, "");
                // A probe result of -19 runs the certificate query, giving 1 when self-certified,
                // 2 otherwise, or the query's own error code. A result of -6 or -9 gives 0. Any
                // other code, success included, gives 3. For example, a probe returning 0 yields 3
                // and also triggers FUE_UnlockEnd in the finally block.
                if (-19 == ret)
                {
                    // password is set -> check certification
                    Boolean isSelfCert = false;
                    retFUE = FUEUtility.CheckCertification((TargetTypeKind)TargetType, target, ref isSelfCert);
                    if (retFUE == (int)FUEErr_Type.eFUEErr_OK)
                    {
                        // self certification
                        retFUE = isSelfCert ? 1 : 2;
                    }
                    else
                    {
                        logger.Error(string.Format("[{0} CheckCertification Error!!", NetworkAddress));
                    }
                }
                else if (-6 == ret || -9 == ret)
                {
                    // not set
                    retFUE = 0;
                }
                else
                {
                    //Comnclature exception
                    retFUE = 3;
                }
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("[{0}] CheckCertification Error!!", NetworkAddress), ex);
                retFUE = -99;
            }
            finally
            {
                // FUE_UnlockEnd
                if (ret == (int)FUEErr_Type.eFUEErr_OK)
                {
                    // Closes the unlock session only when the probe returned OK; every other probe
                    // result skips it.
                    int retUnlockEnd = FUEUtility.FUE_UnlockEnd();
                    if (retUnlockEnd != (int)FUEErr_Type.eFUEErr_OK)
                    {
                        logger.Error(string.Format("[{0}] FUE_UnlockEnd Error!!", NetworkAddress));
                    }
                }
                // Pairs with the successful FUE_Initialize above on every exit from the try block,
                // early returns included.
                FwUpdateEngineHeader.FUE_Terminate();
            }
            return retFUE;
        }

        /// <summary>
        /// FUEX.DLL Initialize / Open / FirmwareUpdate / Close / Comnclature
        /// </summary>
        private static int updateRcxFW()
        {
            // Each step below runs only while ret is OK, so the first failing call's code, or a
            // substituted code such as -18, -15 or -12, is what gets converted, reported and
            // returned.
            int ret = (int)FUEErr_Type.eFUEErr_OK;
            // Final function code sent through UpdateProgress in the finally block. It stays 102
            // on success and becomes 103 when ret ends non-OK or an exception is caught.
            int result = 102;
            string targetIpAddress = string.Empty;
            // Overwritten from ret after the steps; it stays Failure if an exception interrupts
            // them.
            UpdateStatusCode status = UpdateStatusCode.Failure;
            // Set just before the native update call; later used to turn an UnconfirmedFwVersion
            // result into Failure once that call has been made.
            bool IsSendFwInf = false;

            //FUE_Initialize
            ret = FwUpdateEngineHeader.FUE_Initialize();
            // On initialize failure the final report is sent here directly, because the finally
            // block below, with its FUE_Terminate, is never entered.
            if (ret != (int)FUEErr_Type.eFUEErr_OK)
            {
                logger.Error(string.Format("[{0}] FUE_Initialize Error!!", NetworkAddress));
                status = ConverterUtiity.ConvertFwUpdateResult(ret);
                UpdateProgress(103, (int)status);
                Mivolix.PCC.Tracer.Stop();
                return ret;
            }
            try
            {
                // A false value skips every later step but still reaches the status conversion, so
                // a port or SNMPv3 error is reported with its own code.
                bool isTargetReady = true;
                if ((int)ConnectTypeKind.Usb == ConnectType)
                {
                    // Over USB, the engine looks up the address to use from the file path and the
                    // device serial held in NetworkAddress, and writes it into targetIpAddress.
                    ret = FUEUtility.GetUSBPort(FilePath, NetworkAddress, ref targetIpAddress);
                    if (ret != (int)FUEErr_Type.eFUEErr_OK)
                    {
                        logger.Error(string.Format("[{0}] GetUSBPort Error!!", NetworkAddress));
                        isTargetReady = false;
                    }
                }
                else
                {
                    targetIpAddress = NetworkAddress;

                    if (m_EnableSNMPv3)
                    {
                        ret = FUEUtility.SetSNMPv3Params(SNMPv3Params);
                        if (ret != (int)FUEErr_Type.eFUEErr_OK)
                        {
                            logger.Error("SetSNMPv3Params Error!!");
                            isTargetReady = false;
                        }
                        else
                        {
                            logger.Debug("SNMPv3 communication is now enabled on FUE.");
                        }
                    }
                }

                if (isTargetReady)
                {
                    logger.DebugFormat("[{0}] target : {1}", NetworkAddress, targetIpAddress);

                    //FUE_CompareTargetVersion
                    FUECmp_Type cmpResult = FUECmp_Type.eFUECmp_Unknown;
                    // Only eFUECmp_Up proceeds. Unknown is replaced by -18, any other comparison
                    // result by -15, and an engine error keeps its own code.
                    ret = FUEUtility.CompareTargetVersion((TargetTypeKind)TargetType, targetIpAddress, Version, FilePath, ref cmpResult);
                    if (ret != (int)FUEErr_Type.eFUEErr_OK)
                    {
                        logger.Error(string.Format("[{0}] CompareTargetVersion Error!!", NetworkAddress));
                    }
                    else
                    {
                        logger.DebugFormat("[{0}] CompareTargetVersion : {1}", NetworkAddress, cmpResult);
                        if (FUECmp_Type.eFUECmp_Up != cmpResult)
                        {
                            if (FUECmp_Type.eFUECmp_Unknown == cmpResult)
                            {
                                ret = -18;
                            }
                            else
                            {
                                ret = -15;
                            }
                        }
                        else
                        {
                            if (true == SecureFwUpdate)
                            {
                                // Set before the password checks; a failure ends the chain with
                                // that code.
                                ret = FwUpdateEngineHeader.FUE_SetOption(0x0001);
                                if (ret != (int)FUEErr_Type.eFUEErr_OK)
                                {
                                    logger.Error(string.Format("[{0}] FUE_SetOption Error!!", NetworkAddress));
                                }
                            }

                            if (ret == (int)FUEErr_Type.eFUEErr_OK)
                            {
                                //FUE_CheckPassword
                                Boolean isSetPassword = false;
                                // First asks whether the device has a password at all;
                                // ComparePassword runs only when it does, with Password as given.
                                ret = FUEUtility.CheckPassword((TargetTypeKind)TargetType, targetIpAddress, ref isSetPassword);
                                if (ret != (int)FUEErr_Type.eFUEErr_OK)
                                {
                                    logger.Error(string.Format("[{0}] CheckPassword Error!!", NetworkAddress));
                                }
                                else
                                {
                                    bool isPasswordCorrect = false;
                                    if (isSetPassword)
                                    {
                                        //FUE_ComparePassword
                                        ret = FUEUtility.ComparePassword((TargetTypeKind)TargetType, targetIpAddress, Password, ref isPasswordCorrect);
                                        if (ret != (int)FUEErr_Type.eFUEErr_OK)
                                        {
                                            logger.Error(string.Format("[{0}] ComparePassword Error!!", NetworkAddress));
                                        }
                                    }

                                    if (ret == (int)FUEErr_Type.eFUEErr_OK)
                                    {
                                        //Not set password or password is correct -> update firmware
                                        if (false == isSetPassword || (true == isSetPassword && true == isPasswordCorrect))
                                        {
                                            // Reaching here means no password is set or it
                                            // matched. A wrong password skips to -12 instead.
                                            bool isUnlocked = true;

                                            //FUE_UnlockStart
                                            if ((false == SecureFwUpdate) && ((int)ConnectTypeKind.Network == (int)ConnectType))
                                            {
                                                //password is blank, we will disable transition lock(to unlock state) without confirmation on front panel.
                                                logger.DebugFormat("[{0}] FUE_UnlockStart", NetworkAddress);
                                                // Runs only for non-secure network updates. A result
                                                // of -11 is accepted like OK; any other failure
                                                // skips both the firmware send and UnlockEnd.
                                                ret = FUEUtility.FUE_UnlockStart((TargetTypeKind)TargetType, targetIpAddress, Password);
                                                if ((ret != (int)FUEErr_Type.eFUEErr_OK) && (ret != -11))
                                                {
                                                    logger.Error(string.Format("[{0}] FUE_UnlockStart Error!!", NetworkAddress));
                                                    isUnlocked = false;
                                                }
                                            }

                                            if (isUnlocked)
                                            {
                                                //FUE_FirmareUpdateStart
                                                if ((int)ActiveTypeKind.FwUpdate == ActiveType)
                                                {
                                                    logger.DebugFormat("[{0}] FUE_FirmwareUpdate", NetworkAddress);
                                                    // One byte more than the character count, so for
                                                    // ASCII text a zero byte follows the UTF-8 address;
                                                    // getPin fills the array and pins it for the native
                                                    // call.
                                                    byte[] buf = new byte[targetIpAddress.Length + 1];
                                                    // Two bytes per UTF-16 character plus one spare,
                                                    // zero-filled byte, for the file path.
                                                    byte[] UpdateFile = new byte[FilePath.Length * 2 + 1];

                                                    GCHandle hbuf = FUEUtility.getPin(targetIpAddress, Encoding.UTF8, ref buf);
                                                    GCHandle hUpdateFile = FUEUtility.getPin(FilePath, Encoding.Unicode, ref UpdateFile);

                                                    // Marked before the call, so the status conversion
                                                    // treats the update as sent whatever the call
                                                    // returns.
                                                    IsSendFwInf = true;
                                                    if ((true == SecureFwUpdate) && ((int)ConnectTypeKind.Network == (int)ConnectType))
                                                    {
                                                        //for secure update over Network connectype
                                                        String adminPass = FUEUtility.DecodeParameter(Password);
                                                        // The admin password is decoded with
                                                        // DecodeParameter, then copied into a buffer one
                                                        // byte longer than the decoded string's length.
                                                        byte[] bAdminPass = new byte[adminPass.Length + 1];
                                                        Encoding.UTF8.GetBytes(adminPass).CopyTo(bAdminPass, 0);

                                                        // While this call runs, the engine reports progress
                                                        // by invoking UpdateProgress through the delegate,
                                                        // so progress posts happen inside it; UpdateOption
                                                        // is passed unchanged.
                                                        ret = FwUpdateEngineHeader.FUE_FirmwareUpdateHttps((int)TargetType, buf, null, UpdateFile,
                                                            new FwUpdateEngineHeader.PFN_ON_CALLBACK(UpdateProgress), UpdateOption, bAdminPass);
                                                        logger.DebugFormat("[{0}] FUE_FirmwareUpdateHttps result : {1}", NetworkAddress, (FUEErr_Type)ret);
                                                    }
                                                    else
                                                    {
                                                        // The same call without the admin password, used for
                                                        // USB or non-secure updates.
                                                        ret = FwUpdateEngineHeader.FUE_FirmwareUpdate((int)TargetType, buf, null, UpdateFile,
                                                            new FwUpdateEngineHeader.PFN_ON_CALLBACK(UpdateProgress), UpdateOption);
                                                        logger.DebugFormat("[{0}] FUE_FirmwareUpdate result : {1}", NetworkAddress, (FUEErr_Type)ret);
                                                    }
                                                    // Both pins are released right after the native call
                                                    // returns, path first, then address.
                                                    FUEUtility.freePin(ref hUpdateFile);
                                                    FUEUtility.freePin(ref hbuf);
                                                    if (ret != (int)FUEErr_Type.eFUEErr_OK)
                                                    {
                                                        logger.Error(string.Format("[{0}] FUE_FirmwareUpdate Error!!", NetworkAddress));
                                                    }
                                                }
                                                // Mirrors the UnlockStart condition above. The
                                                // UnlockEnd code replaces ret only when the update
                                                // succeeded and that code is not OK, -10 or -6. For
                                                // example, a successful update with UnlockEnd
                                                // returning -10 still ends OK.
                                                if ((false == SecureFwUpdate) && ((int)ConnectTypeKind.Network == (int)ConnectType))
                                                {
                                                    //FUE_UnlockEnd
                                                    int retUnlockEnd = FUEUtility.FUE_UnlockEnd();
                                                    logger.DebugFormat("[{0}] FUE_UnlockEnd : {1}", NetworkAddress, retUnlockEnd);
                                                    if (ret == (int)FUEErr_Type.eFUEErr_OK && retUnlockEnd != (int)FUEErr_Type.eFUEErr_OK && retUnlockEnd != -10 && retUnlockEnd != -6)
                                                    {
                                                        logger.Error(string.Format("[{0}] FUE_UnlockEnd Error!!", NetworkAddress));
                                                        ret = retUnlockEnd;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached only when a password is set and
                                            // ComparePassword reported it as not matching.
                                            ret = -12;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Maps the final ret to the status that the last report carries.
                status = ConverterUtiity.ConvertFwUpdateResult(ret);
                // UnconfirmedFwVersion is kept only when no update call was made; after a send it
                // is reported as Failure.
                if (status == UpdateStatusCode.UnconfirmedFwVersion)
                {
                    if (IsSendFwInf)
                    {
                        status = UpdateStatusCode.Failure;
                    }
                }

                if (ret != (int)FUEErr_Type.eFUEErr_OK)
                {
                    result = 103;
                }

            }
            catch (Exception ex)
            {
                // An exception forces code 103 and Failure in the report, but ret keeps the value
                // of the last completed step and is returned as is.
                logger.Error(string.Format("[{0}] FirmwareUpdate Error!!", NetworkAddress), ex);
                result = 103;
                status = UpdateStatusCode.Failure;
            }
            finally
            {
                //Temp dir delete
                if (Directory.Exists(Path.GetDirectoryName(FilePath)))
                {
                    // Deletes the folder holding FilePath and everything in it, whether FilePath
                    // came from DecodeRcxFile or was taken unchanged from field 9.
                    Directory.Delete(Path.GetDirectoryName(FilePath), true);
                }

                // The engine is terminated before the final report, so that last UpdateProgress
                // call runs after the engine is closed.
                FwUpdateEngineHeader.FUE_Terminate();

                ////updateProgressInformation
                UpdateProgress(result, (int)status);
                Mivolix.PCC.Tracer.Stop();
            }
            return ret;
        }

        private static int updateCSFW()
        {
            // Uses the TMFlashWriter wrapper instead of the FUE engine, so no initialize/terminate
            // pairing, password or unlock steps apply. Status starts as Failure and the reported
            // message as ERROR; both change only on success.
            UpdateStatusCode status = UpdateStatusCode.Failure;
            CALLBACKMESSAGE result = CALLBACKMESSAGE.CALLBACKMESSAGE_ERROR;
            string sTargetVersion = null;

            // check target version
            if (false == TMFLashWriterWrapper.TMFW_GetFWFileInfo(FilePath, ref sTargetVersion))
            {
                // A file whose version cannot be read is reported as WrongFirmware without
                // contacting the device.
                logger.Error(string.Format("[{0}] CheckScanner FWFile Load Error!!", NetworkAddress));
                status = UpdateStatusCode.WrongFirmware;
            }
            else
            {
                string sRegion = null;
                string sVersion = null;
                // Reads the region and current version from the device at NetworkAddress; a
                // failure is reported as NetworkError.
                if (false == TMFLashWriterWrapper.TMFW_GetPrinterInfo(NetworkAddress, ref sRegion, ref sVersion))
                {
                    logger.Error(string.Format("[{0}] CheckScanner Get PrinterInfo Error!!　Any printer couldn't be detected.", NetworkAddress));
                    status = UpdateStatusCode.NetworkError;
                }
                else if (sVersion.Equals(sTargetVersion))
                {
                    // Matching versions count as done without flashing. String.Equals is an exact,
                    // case-sensitive comparison, so any differing character leads to an update.
                    status = UpdateStatusCode.Complete;
                    result = CALLBACKMESSAGE.CALLBACKMESSAGE_EXECUTION_END;
                }
                else
                {
                    // The region read from the device is passed back together with the file's
                    // version. The wrapper turns the raw result into a status, and only Complete
                    // changes the reported message.
                    int ret = TMFLashWriterWrapper.TMFW_ExecuteFWUpdate(FilePath, sTargetVersion, sRegion);

                    status = TMFLashWriterWrapper.TMFW_ConvertFwUpdateResult(ret);

                    if (UpdateStatusCode.Complete == status)
                    {
                        result = CALLBACKMESSAGE.CALLBACKMESSAGE_EXECUTION_END;
                    }
                    else
                    {
                        // FW update error
                        logger.Error(string.Format("[{0}] CheckScanner FirmwareUpdate Failure!!　result=[{1}]", NetworkAddress, ret));
                    }
                }
            }

            //Temp dir delete
            if (Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                // Removes the folder holding FilePath and all its contents on each normal outcome,
                // the equal-version case included.
                Directory.Delete(Path.GetDirectoryName(FilePath), true);
            }

            ////updateProgressInformation
            UpdateProgress((int)result, (int)status);
            Mivolix.PCC.Tracer.Stop();

            // Only Complete returns 0. WrongFirmware, NetworkError and every update failure return
            // -99, with the detail carried in the report instead.
            if (UpdateStatusCode.Complete != status)
                return -99;

            return 0;
        }

        /// <summary>
        /// Confirm FUEX.DLL Process / Notify State
        /// </summary>
        /// <param name="iFunc">func</param>
        /// <param name="iSubInfo">subinfo</param>
        public static void UpdateProgress(int iFunc, int iSubInfo)
        {
            // Serves both as the final reporter and as the native progress callback. Over USB the
            // message goes to the local USB agent and the method returns; otherwise it is POSTed
            // as JSON to the EDA server. Exceptions inside the try block are logged, not rethrown.
            logger.DebugFormat("[{0}] iFunc : {1} iSubInfo : {2}", NetworkAddress, iFunc, iSubInfo);
            // send progres information
            try
            {
                // ConnectType picks the transport; for a certificate check it is fixed to the
                // network value.
                if ((int)ConnectTypeKind.Usb == ConnectType)
                {
                    // A new agent item is made for each message and disposed at the end of the
                    // using block. It addresses the agent on localhost at PortNumber with a
                    // listening timeout of "60" and identifies the device by the serial in
                    // NetworkAddress.
                    using (Mivolix.PCC.UsbDeviceListItem usbDeviceItem = new Mivolix.PCC.UsbDeviceListItem(Mivolix.PCC.PrinterIDType.Usb, "localhost"))
                    {

                        usbDeviceItem.SetUSBAgentListeningPort(PortNumber.ToString());
                        usbDeviceItem.SetUSBAgentListeningTimeout("60");
                        usbDeviceItem.SetUSBAgentUseSecureCommunication(Secure);
                        usbDeviceItem.SetUSBDeviceSerial(NetworkAddress);

                        // The raw function code is always sent; the switch below only decides
                        // which progress, error and timeout values go with it.
                        usbDeviceItem.SetUsbDeviceFwUpdateStatus((int)iFunc);

                        switch (ConverterUtiity.ConvertFwUpdateCallBack(iFunc))
                        {
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_PROGRESS:
                                // Progress is stored only here, so later non-progress messages
                                // resend the last value; an error message sends 0 without clearing
                                // it.
                                Progress = iSubInfo;
                                usbDeviceItem.SetUsbDeviceFwUpdateProgress(Progress);
                                usbDeviceItem.SetUsbDeviceFwUpdateError(0);
                                usbDeviceItem.SetUsbDeviceFwUpdateTimeout(TimeoutValue);
                                break;
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_ERROR:
                                usbDeviceItem.SetUsbDeviceFwUpdateProgress(0);
                                usbDeviceItem.SetUsbDeviceFwUpdateError(iSubInfo);
                                usbDeviceItem.SetUsbDeviceFwUpdateTimeout(TimeoutValue);
                                break;
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_ALL_START:
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_PREPARECHECK_START:
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_SEND_START:
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_UPDATE_START:
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_REBOOTCHECK_START:
                            case CALLBACKMESSAGE.CALLBACKMESSAGE_VERSIONCHECK_START:
                                // Each phase start replaces TimeoutValue. For example, a start
                                // message with iSubInfo 300 makes this message and every later one
                                // send 300 until the next start.
                                TimeoutValue = iSubInfo;
                                logger.DebugFormat("TimeOutValue : {0}", TimeoutValue);
                                usbDeviceItem.SetUsbDeviceFwUpdateProgress(Progress);
                                usbDeviceItem.SetUsbDeviceFwUpdateError(0);
                                usbDeviceItem.SetUsbDeviceFwUpdateTimeout(TimeoutValue);
                                break;
                            default:
                                usbDeviceItem.SetUsbDeviceFwUpdateProgress(Progress);
                                usbDeviceItem.SetUsbDeviceFwUpdateError(0);
                                usbDeviceItem.SetUsbDeviceFwUpdateTimeout(TimeoutValue);
                                break;
                        }
                        // Retries happen only for code 102: each failed send waits SendInterval,
                        // and the loop gives up after ServerSendCount retries, for at most 61
                        // sends about one second apart. For any other code a failed send is tried
                        // once, followed by one wait.
                        int count = 0;
                        bool sendRslt = false;
                        do
                        {
                            sendRslt = Mivolix.PCC.USB.USBAgentInterface.SendFwUpdateStatus(usbDeviceItem);

                            // progress of all end Log output by specification ver 1.1.0
                            logger.DebugFormat("[{0}] USBServer Response [{1}]", NetworkAddress, sendRslt);

                            // transmission success
                            if (sendRslt == true)
                            {
                                break;
                            }

                            // number of transmission attempts has been exceeded
                            if (FirmwareUpdate.ServerSendCount <= count)
                            {
                                logger.ErrorFormat("[{0}] USBServer Response Error!! Count : [{1}]", NetworkAddress, count);
                                break;
                            }

                            // retry
                            count++;
                            Thread.Sleep(FirmwareUpdate.SendInterval);
                        } while (iFunc == 102);

                        // Returns here so the HTTP path below is never reached over USB.
                        return;
                    }
                }


                // ignore
                ConfirmCertificatePolicy policy = new ConfirmCertificatePolicy();

                Uri uriTest;
                string strUrl = string.Empty;

                if (Secure)
                {
                    strUrl = string.Format("https://{0}:{1}/edaa/firmware/schedules/progress", EdaIpAddress, PortNumber);
                }
                else
                {
                    strUrl = string.Format("http://{0}:{1}/edaa/firmware/schedules/progress", EdaIpAddress, PortNumber);
                }

                // A malformed EdaIpAddress makes the Uri constructor throw, which the outer catch
                // logs.
                uriTest = new Uri(strUrl);

                logger.DebugFormat("[{0}] SendURI : {1}", NetworkAddress, uriTest);

                WebRequest request = HttpWebRequest.Create(uriTest);
                request.Method = "POST";
                request.ContentType = "application/json";

                // Unlike the USB path, prog and errcode are set per message. A progress message
                // sends its value with error 0, an error message sends progress 0, and all others
                // send both as 0; TimeOut carries the stored TimeoutValue.
                int func = iFunc;
                int errcode = 0;
                int prog = 0;
                switch (ConverterUtiity.ConvertFwUpdateCallBack(iFunc))
                {
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_PROGRESS:
                        prog = iSubInfo;
                        break;
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_ERROR:
                        errcode = iSubInfo;
                        break;
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_ALL_START:
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_PREPARECHECK_START:
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_SEND_START:
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_UPDATE_START:
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_REBOOTCHECK_START:
                    case CALLBACKMESSAGE.CALLBACKMESSAGE_VERSIONCHECK_START:
                        TimeoutValue = iSubInfo;
                        break;
                    default:
                        break;
                }

                string body;
                // make progress json
                using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                {
                    // The body is serialized once and kept in body for reuse on retries; DeviceId
                    // and RunId come from the parsed arguments.
                    FwUpdateProgress progress = new FwUpdateProgress() { DeviceId = DeviceId, StatusCode = func, ErrorCode = errcode, Progress = prog, TimeOut = TimeoutValue, RunId = RunId};
                    DataContractJsonSerializer inSerializer = new DataContractJsonSerializer(typeof(FwUpdateProgress));
                    MemoryStream inStream = new MemoryStream();
                    inSerializer.WriteObject(inStream, progress);
                    // DataContractJsonSerializer writes UTF-8 JSON to the stream, so decoding the
                    // buffer as UTF-8 gives exactly the text that is written to the request.
                    body = Encoding.UTF8.GetString(inStream.ToArray());
                    sw.Write(body);
                    sw.Flush();
                    sw.Close();
                }

                // The response body is read as a single JSON boolean.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(bool));

                bool receivedResult = false;
                int cnt = 0;

                // Each retry builds a new request and writes the same body again. Without the 102
                // condition, one failed attempt ends the loop.
                do
                {
                    try
                    {
                        if (0 < cnt)
                        {
                            request = HttpWebRequest.Create(uriTest);
                            request.Method = "POST";
                            request.ContentType = "application/json";
                            using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                            {
                                sw.Write(body);
                            }
                        }

                        // get response
                        using (WebResponse wrs = request.GetResponse())
                        {
                            // An HTTP error status makes GetResponse throw, and so do connection
                            // and deserialization errors; each of these lands in the retry catch
                            // below.
                            Stream respStream = wrs.GetResponseStream();
                            receivedResult = (bool)serializer.ReadObject(respStream);

                            // close stream
                            respStream.Close();

                            // close response stream
                            wrs.Close();

                            // progress of all end Log output by specification ver 1.1.0
                            logger.DebugFormat("[{0}] EDAServer Response [{1}]", NetworkAddress, receivedResult);
                        }

                        // Any response that deserializes counts as delivered, so the loop ends
                        // whether the server answered true or false; receivedResult is only
                        // logged.
                        break;
                    }
                    // transmission failure
                    catch
                    {
                        // number of transmission attempts has been exceeded
                        if (FirmwareUpdate.ServerSendCount <= cnt)
                        {
                            // Gives up after ServerSendCount retries, which is 61 attempts for
                            // code 102.
                            logger.ErrorFormat("[{0}] EDAServer Response Error!! Count : [{1}]", NetworkAddress, cnt);
                            break;
                        }

                        // retry
                        cnt++;
                    }

                    // interval
                    Thread.Sleep(FirmwareUpdate.SendInterval);
                } while (iFunc == 102);
            }
            catch (Exception ex)
            {
                // Catches failures outside the retry loop, such as a bad URI or a failure to open
                // the first request stream, which is therefore not retried. Neither the caller nor
                // the native engine receives the exception.
                logger.Error(string.Format("[{0}] Server send error.", NetworkAddress), ex);
            }

        }

        /// <summary>
        /// Set SNMPv3Params.
        /// </summary>
        /// <param name="arguments">argument</param>
        /// <param name="activeType">activeType</param>
        private static void SetSNMPv3Params(string[] arguments, ActiveTypeKind activeType)
        {
            // There are two layouts. An update needs at least 20 fields, with SNMPv3 in 14–19; a
            // certificate check needs at least 8, with SNMPv3 in 2–7. Any other kind, test mode
            // included, reads nothing, and shorter arrays leave both the parameters and the enable
            // flag untouched.
            if ((int)ActiveTypeKind.FwUpdate == (int)activeType)
            {
                if (20 > arguments.Count())
                {
                    return;
                }
                int _auth = 0;
                int _priv = 0;
                string _userName = arguments[14];
                // A non-numeric protocol field leaves 0, which is cast to the protocol enum
                // without an error.
                Int32.TryParse(arguments[15], out _auth);
                Int32.TryParse(arguments[16], out _priv);
                // Only the two keys go through DecodeParameter; the user and context names are
                // used as given.
                string _authkey = FUEUtility.DecodeParameter(arguments[17]);
                string _privkey = FUEUtility.DecodeParameter(arguments[18]);
                string _contextName = arguments[19];

                SNMPv3Params = new Mivolix.Core.SnmpV3Parameters(_userName, (V3AuthenticationProtocol)_auth, _authkey, (V3PrivacyProtocol)_priv, _privkey, _contextName);
                // enable SNMPv3.
                EnableSNMPv3 = true;
            }
            // for CheckCertification
            else if ((int)activeType == (int)ActiveTypeKind.CheckCertification)
            {
                if (8 > arguments.Count())
                {
                    return;
                }
                int _auth = 0;
                int _priv = 0;
                string _userName = arguments[2];
                Int32.TryParse(arguments[3], out _auth);
                Int32.TryParse(arguments[4], out _priv);
                string _authkey = FUEUtility.DecodeParameter(arguments[5]);
                string _privkey = FUEUtility.DecodeParameter(arguments[6]);
                string _contextName = arguments[7];

                SNMPv3Params = new Mivolix.Core.SnmpV3Parameters(_userName, (V3AuthenticationProtocol)_auth, _authkey, (V3PrivacyProtocol)_priv, _privkey, _contextName);
                // enable SNMPv3.
                EnableSNMPv3 = true;
            }
            // Checks the flag rather than whether this call set it, so parameters from an earlier
            // call are logged again; the keys are not logged here.
            if (m_EnableSNMPv3)
            {
                logger.DebugFormat("SNMPv3Params.UserName : {0}", SNMPv3Params.UserName);
                logger.DebugFormat("SNMPv3Params.AuthAlgorithm : {0}", SNMPv3Params.Auth);
                logger.DebugFormat("SNMPv3Params.PrivAlgorithm : {0}", SNMPv3Params.Priv);
                logger.DebugFormat("SNMPv3Params.ContextName : {0}", SNMPv3Params.ContextName);
            }
        }

        /// <summary>
        /// Named after the declaring type found by reflection. Static initializers run before any
        /// static member is used, so its position at the end of the class does not affect the
        /// methods above.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
