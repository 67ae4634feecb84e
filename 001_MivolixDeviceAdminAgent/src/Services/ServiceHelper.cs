/*
 * Turns failed checks and error conditions in WCF web service operations into a
 * ServiceFaultException that carries the caller's response container and an HTTP status. Each
 * Throw method first writes a ResultCodeKind into response.Response.Result and then throws, so the
 * code travels to the client inside the fault body. SQLite exceptions are mapped to result codes,
 * and internal-server-error cases are written to the error log before throwing.
 * CreateRequestContainer and SetHttpResponseCode read and write WebOperationContext.Current, so
 * they must run inside an active web operation.
 */
using System;
using System.Data.SQLite;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Threading;
using System.Net;
using System.Reflection;
using log4net;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    public static class ServiceHelper
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Copies the full request URI from the matched URI template and the HTTP verb of the
        /// current incoming request, so it needs a request that was dispatched through a
        /// UriTemplate match.
        /// </summary>
        public static RequestContainer CreateRequestContainer()
        {
            RequestContainer requesetContainer = new RequestContainer()
            {
                Url = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.ToString(),
                Method = WebOperationContext.Current.IncomingRequest.Method
            };

            return requesetContainer;
        }

        /// <summary>
        /// T1 is limited to reference types so the null comparison is meaningful; a null value
        /// marks the response IllegalArgument and fails with 400.
        /// </summary>
        public static void ThrowIfNull<T1, T2>(T1 value, T2 response) where T1 : class where T2 : IDTOContainer
        {
            if (value == null)
            {
                response.Response.Result = ResultCodeKind.IllegalArgument;
                throw new ServiceFaultException<T2>(response, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// Empty strings and strings of only spaces, tabs or newlines are rejected the same way as
        /// null.
        /// </summary>
        public static void ThrowIfNullOrWhiteSpace<T>(string value, T response) where T : IDTOContainer
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                response.Response.Result = ResultCodeKind.IllegalArgument;
                throw new ServiceFaultException<T>(response, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// Returns the parsed id so callers need not parse twice; both unparseable text and a
        /// successfully parsed empty Guid are rejected, so a returned value is never Guid.Empty.
        /// </summary>
        public static Guid ThrowIfNotGuid<T>(string value, T response) where T : IDTOContainer
        {
            Guid id = Guid.Empty;
            if (!Guid.TryParse(value, out id) || Guid.Empty == id)
            {
                response.Response.Result = ResultCodeKind.IllegalArgument;
                throw new ServiceFaultException<T>(response, HttpStatusCode.BadRequest);
            }

            return id;
        }

        /// <summary>
        /// Only checks the format and discards the parsed number, so callers must parse again; for
        /// example "-5" passes while "12a" or a value beyond the long range fails with 400.
        /// </summary>
        public static void ThrowIfNotLong<T>(string value, T response) where T : IDTOContainer
        {
            long tmp = 0;
            if (!long.TryParse(value, out tmp))
            {
                response.Response.Result = ResultCodeKind.IllegalArgument;
                throw new ServiceFaultException<T>(response, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// Enum.IsDefined passes only values matching a declared member (or a member name when
        /// given a string); a combination of flags that is not itself declared fails.
        /// </summary>
        public static void ThrowIfEnumNotContains<T>(Type enumType, object value, T response) where T : IDTOContainer
        {
            if (!Enum.IsDefined(enumType, value))
            {
                response.Response.Result = ResultCodeKind.IllegalArgument;
                throw new ServiceFaultException<T>(response, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// string.Compare is case- and culture-sensitive here, so "abc" against "ABC" gives a
        /// nonzero result and a 400; two nulls compare equal and pass.
        /// </summary>
        public static void ThrowIfNoMatchById<T>(string parameterId, string dataId, T response) where T : IDTOContainer
        {
            if (string.Compare(parameterId, dataId) != 0)
            {
                response.Response.Result = ResultCodeKind.IllegalArgument;
                throw new ServiceFaultException<T>(response, HttpStatusCode.BadRequest);
            }
        }

        public static void ThrowDataNotFound<T>(T response) where T : IDTOContainer
        {
            response.Response.Result = ResultCodeKind.DataNotFound;
            throw new ServiceFaultException<T>(response, HttpStatusCode.NotFound);
        }

        /// <summary>
        /// Same shape as ThrowDataNotFound, differing only in the result code; both answer 404.
        /// </summary>
        public static void ThrowNotFoundByRunId<T>(T response) where T : IDTOContainer
        {
            response.Response.Result = ResultCodeKind.NotFoundByRunId;
            throw new ServiceFaultException<T>(response, HttpStatusCode.NotFound);
        }

        /// <summary>
        /// Conflict (409) distinguishes inconsistent stored data from a missing record.
        /// </summary>
        public static void ThrowDataInconsistent<T>(T response) where T : IDTOContainer
        {
            response.Response.Result = ResultCodeKind.DataInconsistent;
            throw new ServiceFaultException<T>(response, HttpStatusCode.Conflict);
        }

        public static void ThrowIllegalOperation<T>(T response) where T : IDTOContainer
        {
            response.Response.Result = ResultCodeKind.IllegalOperation;
            throw new ServiceFaultException<T>(response, HttpStatusCode.NotAcceptable);
        }

        /// <summary>
        /// status starts at 500 and no case changes it, so every SQLite error answers 500 and only
        /// the result code varies; for example SQLiteErrorCode.Busy yields Timeout with status 500.
        /// </summary>
        public static void ThrowSQLiteErrorProcess<T>(SQLiteException error, T response) where T : IDTOContainer
        {
            HttpStatusCode status = HttpStatusCode.InternalServerError;
            ResultCodeKind code = ResultCodeKind.DBError;

            switch (error.ResultCode)
            {
                // Constraint violations are reported to the client as Dupulication.
                case SQLiteErrorCode.Constraint:
                {
                    code = ResultCodeKind.Dupulication;
                    break;
                }
                // Busy and Locked mean another connection holds the database, so the client sees a
                // Timeout rather than a generic DB error.
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked:
                {
                    code = ResultCodeKind.Timeout;
                    break;
                }
                // Permission, missing file, full disk, open failure, empty and authorization
                // errors point to an unusable database and are reported as DBCritical.
                case SQLiteErrorCode.Perm:
                case SQLiteErrorCode.NotFound:
                case SQLiteErrorCode.Full:
                case SQLiteErrorCode.CantOpen:
                case SQLiteErrorCode.Empty:
                case SQLiteErrorCode.Auth:
                {
                    code = ResultCodeKind.DBCritical;
                    break;
                }
                // These codes, and any code not listed, keep the initial DBError.
                case SQLiteErrorCode.Error:
                case SQLiteErrorCode.Internal:
                case SQLiteErrorCode.Abort:
                case SQLiteErrorCode.NoMem:
                case SQLiteErrorCode.ReadOnly:
                case SQLiteErrorCode.Interrupt:
                case SQLiteErrorCode.IoErr:
                case SQLiteErrorCode.Corrupt:
                case SQLiteErrorCode.Protocol:
                default:
                    {
                        // nothing to do.
                        break;
                    }
            }

            // Logged before throwing because the fault carries only the DTO, not the SQLite
            // exception text.
            if (IsWriteLogTarget(status))
            {
                Mivolix.DeviceAdmin.Agent.Utils.ErrorLogHelper.GetInstance().WriteEntry(error.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }

            response.Response.Result = code;

            throw new ServiceFaultException<T>(response, status);
        }

        public static void ThrowFaildStartProcessDueToOtherJobs<T>(T response) where T : IDTOContainer
        {
            response.Response.Result = ResultCodeKind.FaildStartProcessDueToOtherJobs;
            throw new ServiceFaultException<T>(response, HttpStatusCode.Forbidden);
        }

        /// <summary>
        /// Unlike the SQLite path, this always logs the exception text before throwing 500 with
        /// FaildConfigTemplateOperation.
        /// </summary>
        public static void ThrowFaildConfigTemplateOperation<T>(ConfigurationServiceHelperException error, T response) where T : IDTOContainer
        {
            response.Response.Result = ResultCodeKind.FaildConfigTemplateOperation;

            // Event log insert
            ErrorLogHelper.GetInstance().WriteEntry(error.ToString(), System.Diagnostics.EventLogEntryType.Error);

            // occur exception
            throw new ServiceFaultException<T>(response, HttpStatusCode.InternalServerError);
        }

        /// <summary>
        /// Only 500 responses count as server faults worth an event log entry; client-side errors
        /// such as 400 or 404 are not logged.
        /// </summary>
        private static bool IsWriteLogTarget(HttpStatusCode status)
        {
            return status == HttpStatusCode.InternalServerError;
        }

        /// <summary>
        /// Sets the success status for an operation kind: Get and Put give 200, Post 201, Delete
        /// 204, and Async 202 for work accepted but not finished; any other kind throws
        /// NotSupportedException without touching the response.
        /// </summary>
        public static void SetHttpResponseCode(HttpMethodKind code)
        {
            switch (code)
            {
                case HttpMethodKind.Get:
                case HttpMethodKind.Put:
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.OK;
                    return;
                case HttpMethodKind.Post:
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Created;
                    return;
                case HttpMethodKind.Delete:
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NoContent;
                    return;
                case HttpMethodKind.Async:
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Accepted;
                    return;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
