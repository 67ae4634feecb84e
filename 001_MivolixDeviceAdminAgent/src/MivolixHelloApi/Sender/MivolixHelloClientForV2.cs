using System;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Client class(version 2.0)
    /// </summary>
    public class MivolixHelloClientForV2 : MivolixHelloClientBase
    {
        /// <summary>
        /// Relative endpoint paths for each API type, used to build request URLs against the
        /// device's base URL; an API type missing from this map cannot be called through the
        /// helpers that take it.
        /// </summary>
        private static readonly Dictionary<ApiType, string> UrlPathMap = new Dictionary<ApiType, string>
        {
            {ApiType.Authorize, "epsonhello/authorize"},
            {ApiType.CancelJob, "epsonhello/canceljob"},
            {ApiType.ChangeScreen, "epsonhello/changescreen"},
            {ApiType.CheckForUpdate, "epsonhello/checkforupdate"},
            {ApiType.Configure, "epsonhello/configure"},
            {ApiType.GetConfig, "epsonhello/getconfig"},
            {ApiType.Showmessage, "epsonhello/showmessage"},
            {ApiType.GetDeviceCapabilities, "epsonhello/getdevicecapabilities"},
            {ApiType.GetDeviceData, "epsonhello/getdevicedata"},
            {ApiType.GetScanToEmailCapabilities, "epsonhello/scan/getemailcapabilities"},
            {ApiType.GetScanToFolderCapabilities, "epsonhello/scan/getfoldercapabilities"},
            {ApiType.ScanToEmail, "epsonhello/scan/toemail"},
            {ApiType.ScanToFolder, "epsonhello/scan/tofolder"},
            {ApiType.StartJob, "epsonhello/startjob"},
            {ApiType.ScanNextAction, "epsonhello/scan/nextaction"},
            {ApiType.AuthResult, "epsonhello/authresult"}
        };

        /// <summary>
        /// authorize screen display.
        /// </summary>
        /// <param name="parameters">authorize screen display parameters</param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override void Authorize(AuthorizeData parameters)
        {
            MivolixHelloClient.Authorize(parameters);
        }

        /// <summary>
        /// screen change. 
        /// </summary>
        /// <param name="parameters">screen change parameters</param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override void ChangeScreen(ChangescreenData parameters)
        {
            MivolixHelloClient.ChangeScreen(parameters);
        }

        /// <summary>
        /// start job.
        /// </summary>
        /// <param name="parameters">start job parameters</param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override void StartJob(StartJobData parameters)
        {
            MivolixHelloClient.StartJob(parameters);
        }

        /// <summary>
        /// configure read.
        /// </summary>
        /// <param name="parameters">configure read parameters</param>
        /// <returns>configure read results</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override ConfigureOutputData Configure(ConfigureData parameters)
        {
            return MivolixHelloClient.Configure(parameters);
        }

        /// <summary>
        /// Scan to email basics.
        /// </summary>
        /// <param name="parameters">Scan to email basics parameters</param>
        /// <returns>Document ID of the Scan(Temporary storage time : 30 seconds)</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override int ScanToEmail(ScanToEmailInputData parameters)
        {
            return MivolixHelloClient.ScanToEmail(parameters);
        }

        /// <summary>
        /// Scan to folder basics.
        /// </summary>
        /// <param name="parameters">Scan to folder basics parameters</param>
        /// <returns>Document ID of the Scan(Temporary storage time : 30 seconds)</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override int ScanToFolder(ScanToFolderInputData parameters)
        {
            return MivolixHelloClient.ScanToFolder(parameters);
        }


        /// <summary>
        /// Device capabilities.
        /// </summary>
        /// <param name="parameters">Device capabilities parameters</param>
        /// <returns>Device capabilities result</returns>
        /// <exception cref="MivolixHelloApiException"></exception>
        public override GetDeviceCapabilitiesOutputData GetDeviceCapabilities(GetDeviceCapabilitiesInputData parameters)
        {
            try
            {
                // A null argument raises the general library exception here, not the argument
                // exception used when the URL is missing.
                if (parameters == null)
                {
                    throw new MivolixHelloApiException();
                }

                var baseUrl = parameters.GetUrl();
                if (baseUrl == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }

                // This endpoint takes no query parameters, so an empty map is passed to the URL
                // builder.
                var dummy = new Dictionary<string, string>();
                var url = MivolixHelloClient.CreateApiUrl(baseUrl, ApiType.GetDeviceCapabilities, dummy, UrlPathMap);
                // The section list is cleared before serialising; the constructor marks section as
                // optional, so it can be left out of the request body.
                parameters.section = null;
                var json = parameters.ToJson();

                // HTTP request
                string serverResponseJson = MivolixHelloClient.GetJsonResponse(url, json);

                // Response check
                MivolixHelloClient.CheckResponse(serverResponseJson, ApiType.GetDeviceCapabilities);
                // A response that passed the check but lacks device_capabilities still fails, as a
                // section parsing error thrown from Parse.
                return GetDeviceCapabilitiesOutputData.Parse(serverResponseJson);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        /// <summary>
        /// Notification of cancel job.
        /// </summary>
        /// <param name="parameters">Cancel job parameters</param>
        public override void CancelJob(CancelJobData parameters)
        {
            MivolixHelloClient.CancelJob(parameters);
        }

        /// <summary>
        /// Get Config basics.
        /// </summary>
        /// <param name="parameters">Get Config basics parameters</param>
        /// <returns>Get Config basics result</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override ConfigureData GetConfig(GetConfigInputData parameters)
        {
            return MivolixHelloClient.GetConfig(parameters);
        }

        /// <summary>
        /// Scan Next Action Basics
        /// </summary>
        /// <param name="parameters">Scan Next Action Basics parameters</param>
        /// <returns>Scan Next Action Basics result</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override bool ScanNextAction(ScanNextActionData parameters)
        {
            return MivolixHelloClient.ScanNextAction(parameters);
        }

        /// <summary>
        /// Show message.
        /// </summary>
        /// <param name="parameters">Show message parameters</param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override void Showmessage(ShowmessageData parameters)
        {
            MivolixHelloClient.Showmessage(parameters);
        }

        /// <summary>
        /// Check for update.
        /// </summary>
        /// <param name="parameters">Check for update parameters</param>
        /// <returns>Check for update result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override CheckForUpdateOutputData Checkforupdate(CheckForUpdateInputData parameters)
        {
            return MivolixHelloClient.CheckForUpdate(parameters);
        }

        /// <summary>
        /// Get device data.
        /// </summary>
        /// <param name="parameters">Get device data parameters</param>
        /// <returns>Get device data result</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        public override string GetDeviceData(GetDeviceDataInputData parameters)
        {
            return MivolixHelloClient.GetDeviceData(parameters);
        }

        /// <summary>
        /// Notify of authentication results.
        /// </summary>
        /// <param name="parameters">Notify of authentication results parameters.</param>
        /// <exception cref="MivolixHelloApiException"></exception>
        public override void AuthResult(AuthResultInputData parameters)
        {
            try
            {
                // Null parameters are reported as an argument error, and the catch below passes
                // that error through unchanged.
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }

                // The access token and URL come from the parameters object itself; the response is
                // checked but its content is not returned.
                MivolixHelloClient.CheckResponse(
                    MivolixHelloClient.GetJsonResponseWithAccessToken(parameters, ApiType.AuthResult, UrlPathMap),
                    ApiType.AuthResult);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        /// <summary>
        /// Send domain list.
        /// </summary>
        /// <param name="parameters">Send domain list parameters.</param>
        /// <exception cref="MivolixHelloApiException"></exception>
        public override void SetDomainList(SetDomainListInputData parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new MivolixHelloApiArgumentException();
                }

                // The domain list goes to the same authresult endpoint as AuthResult, marked by
                // its action type instead of using a separate path.
                var p = new AuthResultInputData();
                p.SetAction(Common.Enum.AuthRequestType.SetDomainList);
                p.domain_list = parameters.DomainList;
                // The token and URL are copied across, because the helper reads them from the
                // object it sends.
                p.SetAccessToken(parameters.GetAccessToken());
                p.SetUrl(parameters.GetUrl());

                MivolixHelloClient.CheckResponse(
                    MivolixHelloClient.GetJsonResponseWithAccessToken(p, ApiType.AuthResult, UrlPathMap),
                    ApiType.AuthResult);
            }
            catch (MivolixHelloApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MivolixHelloApiException(e.Message, e);
            }
        }

        /// <summary>
        /// Displays the error notification
        /// </summary>
        /// <param name="parameters"></param>
        public override void DisplayErrorNotification(ChangescreenData parameters)
        {
        }

        /// <summary>
        /// Display an initial screen
        /// </summary>
        /// <param name="parameters"></param>
        public override void DisplayInitialScreen(ChangescreenData parameters)
        {
        }
    }
}
