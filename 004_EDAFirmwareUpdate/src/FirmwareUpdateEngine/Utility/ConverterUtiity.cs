/*
 * Maps raw integer or numeric-string codes from the firmware update engine onto the program's
 * enums. Each converter starts from an UNKNOWN or Failure fallback and replaces it only when the
 * input is a value the target enum defines, so an unexpected code never becomes an undefined enum
 * value. ConvertFwUpdateResult then collapses the engine's larger error set into the smaller
 * UpdateStatusCode set.
 */
using System;
using log4net;
using System.Reflection;

namespace EDAFirmwareUpdate.FirmwareUpdateEngine.Utility
{
	public class ConverterUtiity
	{
		#region Converter

		/// <summary>
		/// Converter
		/// </summary>
		/// <param name="iFunc"></param>
		/// <returns></returns>
		public static CALLBACKMESSAGE ConvertFwUpdateCallBack(int iFunc)
		{
		    CALLBACKMESSAGE result = CALLBACKMESSAGE.CALLBACKMESSAGE_UNKNOWN;

			// Enum.IsDefined compares the boxed int with the enum's declared values; an iFunc with
			// no matching member keeps CALLBACKMESSAGE_UNKNOWN.
			if (Enum.IsDefined(typeof(CALLBACKMESSAGE), iFunc))
			{
				result = (CALLBACKMESSAGE)iFunc;
			}
			return result;
		}

		public static FWUPDATE_STATUS ConvertFwUpdateStatus(string statusCode)
		{
		    FWUPDATE_STATUS status = FWUPDATE_STATUS.FWUPDATE_UNKNOWN;

		    int sc = 0;
		    // Null, empty, non-numeric or out-of-Int32-range text fails TryParse and keeps
		    // FWUPDATE_UNKNOWN; a number that parses but is no member keeps it too.
		    if (Int32.TryParse(statusCode, out sc) == true)
			{
	            if (Enum.IsDefined(typeof(FWUPDATE_STATUS), sc))
				{
                    status = (FWUPDATE_STATUS)sc;
				}
            }

            return status;
		}

		public static FWUPDATE_ERRORCODE ConvertFwUpdateErrorCode(string errorCode)
		{
		    FWUPDATE_ERRORCODE code = FWUPDATE_ERRORCODE.FWUPDATE_UNKNOWN;

		    int ec = 0;
		    // Same two-stage check as ConvertFwUpdateStatus: it must parse, then be a defined
		    // FWUPDATE_ERRORCODE member.
		    if (Int32.TryParse(errorCode, out ec) == true)
			{
	            if (Enum.IsDefined(typeof(FWUPDATE_ERRORCODE), ec))
				{
                    code = (FWUPDATE_ERRORCODE)ec;
				}
            }

            return code;
		}

		public static UpdateStatusCode ConvertFwUpdateResult(int result)
		{
		    UpdateStatusCode fwupdateStatusCode = UpdateStatusCode.Failure;

		    FUEErr_Type fueErr = FUEErr_Type.eFUEErr_Unknown;

			// An undefined result stays eFUEErr_Unknown, which the default case turns into
			// Failure.
			if (Enum.IsDefined(typeof(FUEErr_Type), result))
			{
				fueErr = (FUEErr_Type)result;
			}

            switch (fueErr)
            {
                case FUEErr_Type.eFUEErr_Success:
                    fwupdateStatusCode = UpdateStatusCode.Complete;
                    break;

                // Both engine errors report NetworkError, so the returned value alone no longer
                // tells them apart.
                case FUEErr_Type.eFUEErr_CommunicationFailed:
                case FUEErr_Type.eFUEErr_TargetNotFound:
                    fwupdateStatusCode = UpdateStatusCode.NetworkError;
                    break;

                case FUEErr_Type.eFUEErr_VerifyFWSignFailed:
                case FUEErr_Type.eFUEErr_UnsupportedTarget:
                    fwupdateStatusCode = UpdateStatusCode.WrongFirmware;
                    break;

                case FUEErr_Type.eFUEErr_GetMutexFailed:
                    // Can not get because another application is running
                    // Locked up
                    fwupdateStatusCode = UpdateStatusCode.LockedMutex;
                    break;

                case FUEErr_Type.eFUEErr_DeviceBusy:
                    fwupdateStatusCode = UpdateStatusCode.DeviceBusy;
                    break;

                case FUEErr_Type.eFUEErr_NoUpdate:
                    fwupdateStatusCode = UpdateStatusCode.LatestFirmware;
                    break;


				case FUEErr_Type.eFUEErr_DataTransferFailed:
                    fwupdateStatusCode = UpdateStatusCode.SendError;
                    break;

                case FUEErr_Type.eFUEErr_RebootFailed:
                    fwupdateStatusCode = UpdateStatusCode.UnconfirmedReboot;
                    break;

                case FUEErr_Type.eFUEErr_VersionCheckFailed:
                    fwupdateStatusCode = UpdateStatusCode.UnconfirmedFwVersion;
                    break;

                case FUEErr_Type.eFUEErr_CertificationFailed:
                case FUEErr_Type.eFUEErr_PasswordNotMatch:
                    fwupdateStatusCode = UpdateStatusCode.AuthenticationError;
                    break;

				// Every FUEErr_Type without its own case, eFUEErr_Unknown included, reports
				// Failure.
				default:
                    fwupdateStatusCode = UpdateStatusCode.Failure;
                    break;
            }

            return fwupdateStatusCode;
		}

		#endregion // Converter
    }
}
