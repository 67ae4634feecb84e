using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Client class(version 1.0)
    /// </summary>
    public class MivolixHelloClientForV1 : MivolixHelloClientBase
    {
        /// <summary>
        /// authorize screen display.
        /// </summary>
        /// <param name="parameters">authorize screen display parameters</param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override void Authorize(AuthorizeData parameters)
        {
            MivolixHelloClient.Authorize(parameters);
        }

        /// <summary>
        /// screen change. 
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override void ChangeScreen(ChangescreenData parameters)
        {
            MivolixHelloClient.ChangeScreen(parameters);
        }

        /// <summary>
        /// start job.
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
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
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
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
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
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
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override int ScanToFolder(ScanToFolderInputData parameters)
        {
            return MivolixHelloClient.ScanToFolder(parameters);
        }


        /// <summary>
        /// Device capabilities.
        /// </summary>
        /// <param name="parameters">Device capabilities parameters</param>
        /// <returns>Device capabilities result</returns>
        /// <exception cref="MivolixHelloApiArgumentException"></exception>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override GetDeviceCapabilitiesOutputData GetDeviceCapabilities(GetDeviceCapabilitiesInputData parameters)
        {
            // The version 2 endpoint is tried first, even on a version 1 device, and the static
            // call is used only when it fails.
            try
            {
                // A fresh input object is built so the version 2 call, which nulls the section
                // list, does not change the caller's parameters before the fallback reuses them.
                var param = new GetDeviceCapabilitiesInputData();
                // Only the URL is carried over; other settings on the caller's object are not sent
                // to the version 2 endpoint.
                param.SetUrl(parameters.GetUrl());
                var version2 = new MivolixHelloClientForV2();
                // A null parameters object makes this call throw, which leads into the fallback
                // path with that same null.
                return version2.GetDeviceCapabilities(param);
            }
            catch (MivolixHelloApiException)
            {
                // Version 2 cannot be used.
                return MivolixHelloClient.GetDeviceCapabilities(parameters);
            }
        }

        /// <summary>
        /// Notification of cancel job.
        /// </summary>
        /// <param name="parameters">Cancel job parameters</param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override void CancelJob(CancelJobData parameters)
        {
            MivolixHelloClient.CancelJob(parameters);
        }

        /// <summary>
        /// Get Config basics.
        /// </summary>
        /// <param name="parameters">Get Config basics parameters</param>
        /// <returns>Get Config basics result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override ConfigureData GetConfig(GetConfigInputData parameters)
        {
            return MivolixHelloClient.GetConfig(parameters);
        }

        /// <summary>
        /// Scan Next Action Basics
        /// </summary>
        /// <param name="parameters">Scan Next Action Basics parameters</param>
        /// <returns>Scan Next Action Basics result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override bool ScanNextAction(ScanNextActionData parameters)
        {
            return MivolixHelloClient.ScanNextAction(parameters);
        }

        /// <summary>
        /// Show message.
        /// </summary>
        /// <param name="parameters">Show message parameters</param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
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
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override string GetDeviceData(GetDeviceDataInputData parameters)
        {
            return MivolixHelloClient.GetDeviceData(parameters);
        }

        /// <summary>
        /// Displays the error notification
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override void DisplayErrorNotification(ChangescreenData parameters)
        {
            // Version 1 has no separate call for error notifications, so it falls back to a plain
            // screen change with the same data.
            MivolixHelloClient.ChangeScreen(parameters);
        }

        /// <summary>
        /// Display an initial screen
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public override void DisplayInitialScreen(ChangescreenData parameters)
        {
            // The initial screen is also shown through a plain screen change on version 1.
            MivolixHelloClient.ChangeScreen(parameters);
        }
    }
}
