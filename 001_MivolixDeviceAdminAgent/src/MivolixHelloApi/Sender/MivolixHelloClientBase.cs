using System;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Client class version-compatible
    /// Abstract base class
    /// </summary>
    public abstract class MivolixHelloClientBase
    {
        /// <summary>
        /// Create version-compatible client.
        /// </summary>
        /// <param name="ver">version-text (x.y.z.w)</param>
        /// <returns></returns>
        public static MivolixHelloClientBase CreateClient(string ver)
        {
            // A null or empty version is treated as a device reporting version 1.0, so callers get
            // the oldest client rather than an error.
            if (string.IsNullOrEmpty(ver))
            {
                return new MivolixHelloClientForV1();
            }
            try
            {
                // System.Version needs two to four numeric parts; "2" alone or any non-numeric
                // text throws here and is turned into a not-supported error below.
                var version = new Version(ver);
                switch (version.Major)
                {
                    case 1:
                        // Version 1.0x (a minor part with a leading zero, such as 1.0 or 1.05) gets
                        // the version 1 client; a later 1.x minor, such as 1.1, is served by the
                        // version 2 client.
                        if (ver.Split('.')[1].StartsWith("0"))
                        {
                            return new MivolixHelloClientForV1();
                        }

                        return new MivolixHelloClientForV2();

                    case 2:
                        return new MivolixHelloClientForV2();

                    // Major 0, or 3 and above, is rejected rather than mapped to the nearest
                    // client.
                    default:
                        throw new MivolixHelloApiNotSupportedException();
                }
            }
            catch (MivolixHelloApiNotSupportedException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new MivolixHelloApiNotSupportedException();
            }
        }

        /// <summary>
        /// authorize screen display.
        /// </summary>
        /// <param name="parameters">authorize screen display parameters</param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void Authorize(AuthorizeData parameters)
        {
            // Every operation in this base class throws not-supported; a derived client overrides
            // only what its protocol version offers, and anything it leaves alone keeps this
            // behaviour.
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// screen change. 
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void ChangeScreen(ChangescreenData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// start job.
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void StartJob(StartJobData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// configure read.
        /// </summary>
        /// <param name="parameters">configure read parameters</param>
        /// <returns>configure read results</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual ConfigureOutputData Configure(ConfigureData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Scan to email basics.
        /// </summary>
        /// <param name="parameters">Scan to email basics parameters</param>
        /// <returns>Document ID of the Scan(Temporary storage time : 30 seconds)</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual int ScanToEmail(ScanToEmailInputData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Scan to folder basics.
        /// </summary>
        /// <param name="parameters">Scan to folder basics parameters</param>
        /// <returns>Document ID of the Scan(Temporary storage time : 30 seconds)</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual int ScanToFolder(ScanToFolderInputData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }


        /// <summary>
        /// Device capabilities.
        /// </summary>
        /// <param name="parameters">Device capabilities parameters</param>
        /// <returns>Device capabilities result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual GetDeviceCapabilitiesOutputData GetDeviceCapabilities(GetDeviceCapabilitiesInputData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Notification of cancel job.
        /// </summary>
        /// <param name="parameters">Cancel job parameters</param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void CancelJob(CancelJobData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Get Config basics.
        /// </summary>
        /// <param name="parameters">Get Config basics parameters</param>
        /// <returns>Get Config basics result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual ConfigureData GetConfig(GetConfigInputData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Scan Next Action Basics
        /// </summary>
        /// <param name="parameters">Scan Next Action Basics parameters</param>
        /// <returns>Scan Next Action Basics result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual bool ScanNextAction(ScanNextActionData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Show message.
        /// </summary>
        /// <param name="parameters">Show message parameters</param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void Showmessage(ShowmessageData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Check for update.
        /// </summary>
        /// <param name="parameters">Check for update parameters</param>
        /// <returns>Check for update result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual CheckForUpdateOutputData Checkforupdate(CheckForUpdateInputData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Get device data.
        /// </summary>
        /// <param name="parameters">Get device data parameters</param>
        /// <returns>Get device data result</returns>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual string GetDeviceData(GetDeviceDataInputData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Notify of authentication results.
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void AuthResult(AuthResultInputData parameters)
        {
            // The version 1 client does not override this, so authentication results can only be
            // sent through the version 2 client.
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Send domain list.
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void SetDomainList(SetDomainListInputData parameters)
        {
            // As with AuthResult, only the version 2 client overrides this; a version 1 client
            // throws here.
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Displays the error notification
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void DisplayErrorNotification(ChangescreenData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }

        /// <summary>
        /// Display an initial screen
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="MivolixHelloApiNotSupportedException"></exception>
        public virtual void DisplayInitialScreen(ChangescreenData parameters)
        {
            throw new MivolixHelloApiNotSupportedException();
        }
    }
}
