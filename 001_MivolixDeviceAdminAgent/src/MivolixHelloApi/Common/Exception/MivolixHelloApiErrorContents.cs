/*
 * Turns the error strings of a Hello API response into enum values, then into a message resource
 * ID. A caller sets ApiType, passes the raw strings to SetErrorType and SetErrorReason, and then
 * calls GetMessageResourceId. That call builds a MivolixHelloApiErrorMessageKeys from the three
 * values and looks it up in a static table. A combination that is not in the table yields an empty
 * string. The three static maps are filled once when the type initializes and are shared by all
 * instances; MivolixHelloApiFailedResultException carries an instance as its Response and
 * serializes it.
 */
using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Mivolix Hello API Error Contents
    /// </summary>
    [Serializable]
    public class MivolixHelloApiErrorContents
    {
        /// <summary>
        /// Keys use the default string comparer, so matching is exact and case-sensitive. For
        /// example, "Device_Busy" is not found and becomes UnknownError.
        /// </summary>
        private static readonly Dictionary<string, MivolixHelloApiErrorType> ErrorTypeMap = new Dictionary<string, MivolixHelloApiErrorType>()
        {
            { "invalid_params",MivolixHelloApiErrorType.InvalidParams},
            { "invalid_settings",MivolixHelloApiErrorType.InvalidSettings},
            { "device_busy",MivolixHelloApiErrorType.DeviceBusy},
            { "invalid_access_token",MivolixHelloApiErrorType.InvalidAccessToken},
            { "device_error",MivolixHelloApiErrorType.DeviceError},
            { "invalid_account",MivolixHelloApiErrorType.InvalidAccount},
            { "invalid_job",MivolixHelloApiErrorType.InvalidJob},
            { "invalid_ticket",MivolixHelloApiErrorType.InvalidTicket},
            { "operation_not_supported",MivolixHelloApiErrorType.OperationNotSupported},
            { "operation_not_permitted",MivolixHelloApiErrorType.OperationNotPermitted},
            { "not_in_scan_session",MivolixHelloApiErrorType.NotInScanSession}
        };

        /// <summary>
        /// An unknown non-empty string maps to UnknownReason, while a null or empty string maps to
        /// None. Table entries that use None match only when no reason was given.
        /// </summary>
        private static readonly Dictionary<string, MivolixHelloApiErrorReason> ErrorReasonMap = new Dictionary<string, MivolixHelloApiErrorReason>()
        {
            { "reader_disconnected",MivolixHelloApiErrorReason.ReaderDisconnected},
            { "card_not_exist",MivolixHelloApiErrorReason.CardNotExist},
            { "card_access_error",MivolixHelloApiErrorReason.CardAccessError},
            { "email_parameters",MivolixHelloApiErrorReason.InvalidEmailParameters},
            { "file_parameters",MivolixHelloApiErrorReason.InvalidFileParameters},
            { "folder_parameters",MivolixHelloApiErrorReason.InvalidFolderParameters},
            { "scan_parameters",MivolixHelloApiErrorReason.InvalidScanParameters},
            { "paper_jam_adf",MivolixHelloApiErrorReason.PaperJamAdf},
            { "paper_out_adf",MivolixHelloApiErrorReason.PaperOutAdf},
            { "remove_paper_from_adf",MivolixHelloApiErrorReason.RemovePaperFromAdf},
            { "out_of_memory",MivolixHelloApiErrorReason.OutOfMemory}
        };

        /// <summary>
        /// Holds 22 entries: ScanToEmail and ScanToFolder each have the same 10 combinations, and
        /// Configure has 2. Example: ScanToFolder with "device_error" and "paper_out_adf" gives
        /// r_ADFPaperError. ScanToFolder with "device_error" and no reason builds (ScanToFolder,
        /// DeviceError, None), which has no entry, so the result is empty. Adding a duplicate key
        /// makes the collection initializer throw during type initialization, and that breaks every
        /// use of this class.
        /// </summary>
        private static readonly Dictionary<MivolixHelloApiErrorMessageKeys, string> ErrorMessageResourceIdMap = new Dictionary<MivolixHelloApiErrorMessageKeys, string>()
        {
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidScanParameters),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidFolderParameters),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidEmailParameters),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.InvalidParams, MivolixHelloApiErrorReason.None),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidFileParameters),"r_ScanFileParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.DeviceBusy, MivolixHelloApiErrorReason.None),"r_DeviceBusyError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.PaperJamAdf),"r_ADFJamError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.PaperOutAdf),"r_ADFPaperError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.RemovePaperFromAdf),"r_RemovePaperADF"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToEmail, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.OutOfMemory),"r_DeviceOutOfMemory"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidScanParameters),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidFolderParameters),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidEmailParameters),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.InvalidParams, MivolixHelloApiErrorReason.None),"r_ScanParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.InvalidTicket, MivolixHelloApiErrorReason.InvalidFileParameters),"r_ScanFileParameterError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.DeviceBusy, MivolixHelloApiErrorReason.None),"r_DeviceBusyError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.PaperJamAdf),"r_ADFJamError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.PaperOutAdf),"r_ADFPaperError"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.RemovePaperFromAdf),"r_RemovePaperADF"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.ScanToFolder, MivolixHelloApiErrorType.DeviceError, MivolixHelloApiErrorReason.OutOfMemory),"r_DeviceOutOfMemory"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.Configure, MivolixHelloApiErrorType.InvalidParams, MivolixHelloApiErrorReason.None),"r_DevicePasswordFailed"},
            { new MivolixHelloApiErrorMessageKeys(ApiType.Configure, MivolixHelloApiErrorType.DeviceBusy, MivolixHelloApiErrorReason.None),"r_DeviceRegisterBusy"}
        };


        /// <summary>
        /// Constructor
        /// </summary>
        public MivolixHelloApiErrorContents()
        {
            // With these defaults the key is (None, UnknownError, None), which is not in the
            // table. An instance that was never filled in therefore returns an empty resource ID.
            this.ApiType = ApiType.None;
            this.Error = MivolixHelloApiErrorType.UnknownError;
            this.Reason = MivolixHelloApiErrorReason.None;
        }

        /// <summary>
        /// ApiType
        /// </summary>
        public ApiType ApiType { get; set; }

        /// <summary>
        /// ErrorType
        /// </summary>
        public MivolixHelloApiErrorType Error { get; set; }

        /// <summary>
        /// ErrorReason
        /// </summary>
        public MivolixHelloApiErrorReason Reason { get; set; }

        /// <summary>
        /// Set error type.
        /// </summary>
        /// <param name="errorType">error type defined in the specification.</param>
        public void SetErrorType(string errorType)
        {
            // A missing error string is treated the same as an unrecognized one.
            if (string.IsNullOrEmpty(errorType))
            {
                this.Error = MivolixHelloApiErrorType.UnknownError;
                return;
            }

            // The error stays UnknownError, so every lookup in the message table misses.
            if (!ErrorTypeMap.ContainsKey(errorType))
            {
                this.Error = MivolixHelloApiErrorType.UnknownError;
                return;
            }

            this.Error = ErrorTypeMap[errorType];
            return;
        }

        /// <summary>
        /// Set error reason.
        /// </summary>
        /// <param name="errorReason">error reason defined in the specification.</param>
        public void SetErrorReason(string errorReason)
        {
            // A missing reason is the normal case for errors such as device_busy and
            // invalid_params. Their table entries are keyed with None.
            if (string.IsNullOrEmpty(errorReason))
            {
                this.Reason = MivolixHelloApiErrorReason.None;
                return;
            }

            // UnknownReason appears in no table entry. An unrecognized reason therefore blocks a
            // match even when the same error with no reason would have one. For example, Configure
            // with "device_busy" and "foo" returns empty.
            if (!ErrorReasonMap.ContainsKey(errorReason))
            {
                this.Reason = MivolixHelloApiErrorReason.UnknownReason;
                return;
            }

            this.Reason = ErrorReasonMap[errorReason];
            return;
        }

        /// <summary>
        /// Get error message resource ID.
        /// </summary>
        /// <returns>Error message resource Id</returns>
        public string GetMessageResourceId()
        {
            // A new key is built on every call. The lookup works only through the value equality
            // and hash defined on MivolixHelloApiErrorMessageKeys.
            MivolixHelloApiErrorMessageKeys errorMessageKeys = new MivolixHelloApiErrorMessageKeys(ApiType, this.Error, this.Reason);
            // An unmapped combination returns an empty string instead of throwing. Callers need to
            // handle empty as "no specific message".
            if (!ErrorMessageResourceIdMap.ContainsKey(errorMessageKeys))
            {
                return string.Empty;
            }

            return ErrorMessageResourceIdMap[errorMessageKeys];
        }
    }

    /// <summary>
    /// Composite key for the message table. Equals and GetHashCode together compare all three
    /// fields by value, so a newly built key finds a table entry. The properties have public
    /// setters, and changing a key after it is stored in a dictionary would make that entry
    /// unreachable.
    /// </summary>
    internal class MivolixHelloApiErrorMessageKeys
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MivolixHelloApiErrorMessageKeys(ApiType apiType, MivolixHelloApiErrorType errorType, MivolixHelloApiErrorReason errorReason)
        {
            this.ApiType = apiType;
            this.Error = errorType;
            this.Reason = errorReason;
        }

        /// <summary>
        /// ApiType
        /// </summary>
        public ApiType ApiType { get; set; }

        /// <summary>
        /// ErrorType
        /// </summary>
        public MivolixHelloApiErrorType Error { get; set; }

        /// <summary>
        /// ErrorReason
        /// </summary>
        public MivolixHelloApiErrorReason Reason { get; set; }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // Comparing with GetType means an instance of a derived type never equals a base
            // instance, even when the fields match.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            MivolixHelloApiErrorMessageKeys r = (MivolixHelloApiErrorMessageKeys)obj;
            // A field added to this comparison must also go into GetHashCode, or equal keys could
            // land in different hash buckets.
            return (this.ApiType == r.ApiType) && (this.Error == r.Error) && (this.Reason == r.Reason);
        }


        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the three field hashes. Different keys can share a hash, but Equals still
            // tells them apart, so this only costs lookup speed.
            return this.ApiType.GetHashCode() ^ this.Error.GetHashCode() ^ this.Reason.GetHashCode();
        }
    }
}
