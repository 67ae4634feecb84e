using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Mivolix.Core;
using log4net;
using System.Reflection;
using Mivolix.PCC;

namespace EDAFirmwareUpdate.FirmwareUpdateEngine.Utility
{
	public sealed class FUEUtility
	{
		#region SNMPV3    

		const string CRYPTOKEY = "CRYPTO_KEY_PLACEHOLDER";

		[DllImport("EDAComBase.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern int DecryptData(byte[] keyData, int KeyLength, string szSourceData, out IntPtr szDestData);

		[DllImport("EDAComBase.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern int FreeCyptoBuffer(IntPtr szDestData);

		/// <summary>
		/// Convert a null-terminated byte array to string
		/// </summary>
		/// <param name="byteData">Byte data</param>
		/// <returns>Converted string</returns>
		private static string ByteToString(byte[] byteData)
		{
			// Each byte is converted as a single character code, so this only gives meaningful
			// text for single-byte data. The result stops at the first NUL byte.
			StringBuilder sb = new StringBuilder("");
			foreach (byte b in byteData)
			{
				try
				{
					if (b == 0)
					{
						break;
					}
					sb.Append(Convert.ToChar(b));
				}
				catch
				{
					return null;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// GetUSBPort
		/// </summary>
		/// <param name="szRcxHeaderPath">Path to header RCX</param>
		/// <param name="target">Selected targetName</param>
		/// <param name="portName">Selected ProtName</param>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int GetUSBPort(string szRcxHeaderPath, string target, ref string portName)
		{
			// Variables for escape etc process
		    int ret = 0;
		    int size = 0;

			// Transfer string to byte
			byte[] szTargetPin = new byte[target.Length + 1];
			// The array is one byte longer than the string, and the extra byte stays zero as a
			// terminator for the native call.
			System.Text.Encoding.UTF8.GetBytes(target).CopyTo(szTargetPin, 0);

			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP1 = GCHandle.Alloc(szTargetPin, GCHandleType.Pinned);

			// Transfer string to byte
			byte[] szRcxPin = new byte[szRcxHeaderPath.Length * 2 + 1];
			// The path is UTF-16, so it needs two bytes per character plus a terminator byte.
			Encoding.Unicode.GetBytes(szRcxHeaderPath).CopyTo(szRcxPin, 0);

			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP2 = GCHandle.Alloc(szRcxPin, GCHandleType.Pinned);

			// Get buffer size
			ret = FwUpdateEngineHeader.FUE_GetPort(3, szTargetPin, null, szRcxPin, null, 0, ref size);

			// メモリ数を＋１して取得する
			// Adjust buffer size
			size = size + 1;
			// The extra byte reserves room for a terminator in case the reported size excludes it.
			byte[] szPort = new byte[size];

			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP5 = GCHandle.Alloc(szPort, GCHandleType.Pinned);

			// Gets the port for USB, automatically selects the port
			ret = FwUpdateEngineHeader.FUE_GetPort(3, szTargetPin, null, szRcxPin, szPort, size, ref size);

			freePin(ref pinP2);
			freePin(ref pinP5);
			freePin(ref pinP1);

			// reset data
			portName = Encoding.UTF8.GetString(szPort);

			return ret;
		}

		/// <summary>
		/// CompareTargetVersion
		/// </summary>
		/// <param name="target">Selected targetName</param>
		/// <param name="version">Version to compare</param>
		/// <param name="rcxPath">Path of create RCX</param>
		/// <param name="CmpType">Result of compair</param>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int CompareTargetVersion(TargetTypeKind targetType, string target, string version, string rcxPath, ref FUECmp_Type CmpType)
		{
		    int ret = 0;
		    int size = 0;

			// Transfer string to byte
			byte[] szTargetPin = new byte[target.Length + 1];
			System.Text.Encoding.UTF8.GetBytes(target).CopyTo(szTargetPin, 0);
			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP1 = GCHandle.Alloc(szTargetPin, GCHandleType.Pinned);

			// Transfer string to byte
			byte[] szRcxPin = new byte[rcxPath.Length * 2 + 1];
			Encoding.Unicode.GetBytes(rcxPath).CopyTo(szRcxPin, 0);
			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP2 = GCHandle.Alloc(szRcxPin, GCHandleType.Pinned);

			// CmpType is written by the native call. The returned error code is passed back
			// unchanged.
			ret = FwUpdateEngineHeader.FUE_CompareTargetVersion((Int32)targetType, szTargetPin, null, szRcxPin, ref CmpType, null, 0, ref size);


			freePin(ref pinP2);

			freePin(ref pinP1);

			return ret;
		}

		/// <summary>
		/// CheckPassword
		/// </summary>
		/// <param name="target">Selected targetName</param>
		/// <param name="enable">Does it execute the next compare?</param>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int CheckPassword(TargetTypeKind targetType, string target, ref bool enable)
		{
		    int ret = 0;

			// Non-USB only
			if (TargetTypeKind.USB != targetType)
			{
				// Transfer string to byte
				byte[] bEnable = new byte[1];
				byte[] szTargetPin = new byte[target.Length + 1];
				System.Text.Encoding.UTF8.GetBytes(target).CopyTo(szTargetPin, 0);

				// Escape it so that it is not relocated in garbage collection
				GCHandle pinP1 = GCHandle.Alloc(szTargetPin, GCHandleType.Pinned);

				// bEnable stays 0 unless the native call sets it, in which case enable is false.
				ret = FwUpdateEngineHeader.FUE_CheckPassword((Int32)targetType, szTargetPin, null, ref bEnable[0]);

				// reset data
				enable = (1 == bEnable[0]) ? true : false;

				freePin(ref pinP1);
			}

			return ret;
		}

		/// <summary>
		/// ComparePassword
		/// </summary>
		/// <param name="target">Selected targetName</param>
		/// <param name="parameter">Encrypted password</param>
		/// <param name="result">Result of compair　[true = OK / false = NG]</param>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int ComparePassword(TargetTypeKind targetType, string target, string parameter, ref bool result)
		{
		    int ret = 0;

			// Non-USB only
			if (TargetTypeKind.USB != targetType)
			{
				// Transfer string to byte
				byte[] bResult = new byte[1];
				byte[] szTargetPin = new byte[target.Length + 1];
				System.Text.Encoding.UTF8.GetBytes(target).CopyTo(szTargetPin, 0);
				// The parameter is decrypted before it is sent. If decryption fails, an empty
				// string is passed, as a lone terminator byte.
				string decodeParam = DecodeParameter(parameter);
				byte[] szParamPin = new byte[decodeParam.Length + 1];
				System.Text.Encoding.UTF8.GetBytes(decodeParam).CopyTo(szParamPin, 0);

				// Escape it so that it is not relocated in garbage collection
				GCHandle pinP5 = GCHandle.Alloc(szParamPin, GCHandleType.Pinned);
				GCHandle pinP1 = GCHandle.Alloc(szTargetPin, GCHandleType.Pinned);

				ret = FwUpdateEngineHeader.FUE_ComparePassword((Int32)targetType, szTargetPin, null, szParamPin, ref bResult[0]);

				// reset data
				result = (1 == bResult[0]) ? true : false;

				freePin(ref pinP5);
				freePin(ref pinP1);
			}

			return ret;
		}

		/// <summary>
		/// FUE_UnlockStart
		/// </summary>
		/// <param name="target">Selected targetName</param>
		/// <param name="parameter">Encrypted password</param>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int FUE_UnlockStart(TargetTypeKind targetType, string target, string parameter)
		{
		    int ret = 0;

			// Transfer string to byte
			byte[] szTargetPin = new byte[target.Length + 1];
			System.Text.Encoding.UTF8.GetBytes(target).CopyTo(szTargetPin, 0);
			string decodeParam = DecodeParameter(parameter);
			byte[] szParamPin = new byte[decodeParam.Length + 1];
			System.Text.Encoding.UTF8.GetBytes(decodeParam).CopyTo(szParamPin, 0);

			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP1 = GCHandle.Alloc(szTargetPin, GCHandleType.Pinned);
			GCHandle pinP5 = GCHandle.Alloc(szParamPin, GCHandleType.Pinned);

			// Unlike the other calls, the target type is always passed as 1 here, whatever
			// targetType says.
			ret = FwUpdateEngineHeader.FUE_UnlockStart(1, szTargetPin, null, szParamPin);

			freePin(ref pinP5);
			freePin(ref pinP1);

			return ret;
		}

		/// <summary>
		/// FUE_UnlockEnd
		/// </summary>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int FUE_UnlockEnd()
		{
		    int ret = 0;

			ret = FwUpdateEngineHeader.FUE_UnlockEnd();
			// Retry once
			if (-9 == ret)
			{
				ret = FwUpdateEngineHeader.FUE_UnlockEnd();
			}
			return ret;
		}

		/// <summary>
		/// CheckCertification
		/// </summary>
		/// <param name="target">Selected targetName</param>
		/// <param name="cert">Authentication / Certification status</param>
		/// <returns>refer to "FUEErr_Type"</returns>
		public static int CheckCertification(TargetTypeKind targetType, string target, ref bool cert)
		{
		    // USB targets skip the check and return -99, and cert keeps its incoming value.
		    int ret = -99;

			// Non-USB only
			if (TargetTypeKind.USB != targetType)
			{
				// Transfer string to byte
				byte[] bCert = new byte[1];
				byte[] szTargetPin = new byte[target.Length + 1];
				System.Text.Encoding.UTF8.GetBytes(target).CopyTo(szTargetPin, 0);

				// Escape it so that it is not relocated in garbage collection
				GCHandle pinP1 = GCHandle.Alloc(szTargetPin, GCHandleType.Pinned);

				ret = FwUpdateEngineHeader.FUE_CheckCertification((Int32)targetType, szTargetPin, null, ref bCert[0]);

				// reset data
				cert = (1 == bCert[0]) ? true : false;

				freePin(ref pinP1);
			}

			return ret;
		}

		/// <summary>
		/// Decode Parameter
		/// </summary>
		/// <param name="param">Decode Parameter</param>
		/// <returns>Decoded Parameter</returns>
		public static string DecodeParameter(string param)
		{
			byte[] tmppassword = AuthenticationUtility.GetPassword();

		    string result = string.Empty;

			IntPtr szResult;
			int ret = 0;
			// The key is derived from product metadata on every call, see
			// AuthenticationUtility.GetPassword.
			ret = DecryptData(tmppassword, tmppassword.Length, param, out szResult);

			if (ret == 0)
			{
				// result stays empty unless DecryptData returns 0, so callers cannot tell a failed
				// decryption from empty plain text.
				result = Marshal.PtrToStringUni(szResult);
			}
			FreeCyptoBuffer(szResult);

			return result;
		}

		/// <summary>
		/// Decode RCX file
		/// </summary>
		/// <param name="rcxPath">Path of RCX file</param>
		/// <returns>Path of decoded file</returns>
		public static string DecodeRcxFile(string rcxPath)
		{
		    // The decrypted copy is written next to the source as "<rcxPath>_decode", and any
		    // existing file of that name is overwritten.
		    string filePath = string.Format("{0}_decode", rcxPath);

			try
			{
				if (System.IO.File.Exists(rcxPath))
				{
					using (FileStream aoFileResult = new FileStream(filePath, FileMode.Create, FileAccess.Write))
					{
						CryptoHelper.DecryptFile(rcxPath, aoFileResult, CRYPTOKEY);
						aoFileResult.Close();
					}
				}
				else
				{
					logger.ErrorFormat("RcxFile is not Found.");
					// An empty return value means either a missing source file or a decryption
					// error; both are logged.
					filePath = string.Empty;
				}
			}
			catch (Exception e)
			{
				logger.Error(e);
				filePath = string.Empty;
			}

			return filePath;
		}

		#endregion //SNMPV3

		#region GCHandle

		/// <summary>
		/// pinedString must already be large enough for the encoded bytes plus any terminator,
		/// because CopyTo does not grow it.
		/// </summary>
		public static GCHandle getPin(string bindString, Encoding encode, ref byte[] pinedString)
		{
			encode.GetBytes(bindString).CopyTo(pinedString, 0);
			GCHandle pinP5 = GCHandle.Alloc(pinedString, GCHandleType.Pinned);
			return pinP5;
		}

		public static void freePin(ref GCHandle pin)
		{
			if (pin.IsAllocated)
			{
				pin.Free();
			}
		}

		/// <summary>
		/// Each string gets a zeroed extra byte as a terminator. All four pins are released after
		/// the single native call.
		/// </summary>
		public static int SetSNMPv3Params(SnmpV3Parameters parameters)
		{
			// Transfer string to byte
			byte[] szTargetPin = new byte[parameters.UserName.Length + 1];
			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP1 = getPin(parameters.UserName, Encoding.UTF8, ref szTargetPin);
			int SnmpAuthProtocol = (int)parameters.Auth;
			int SnmpPrivProtocol = (int)parameters.Priv;

			// Transfer string to byte
			byte[] szSnmpAuthPin = new byte[parameters.AuthPassword.Length + 1];
			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP2 = getPin(parameters.AuthPassword, Encoding.UTF8, ref szSnmpAuthPin);

			// Transfer string to byte
			byte[] szSnmpPrivPin = new byte[parameters.PrivPassword.Length + 1];
			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP3 = getPin(parameters.PrivPassword, Encoding.UTF8, ref szSnmpPrivPin);

			// Transfer string to byte
			byte[] szSnmpCtxPin = new byte[parameters.ContextName.Length + 1];
			// Escape it so that it is not relocated in garbage collection
			GCHandle pinP4 = getPin(parameters.ContextName, Encoding.UTF8, ref szSnmpCtxPin);

			int ret = FwUpdateEngineHeader.FUE_SetSNMPv3Params(
				szTargetPin, SnmpAuthProtocol, SnmpPrivProtocol,
					szSnmpAuthPin, szSnmpPrivPin, szSnmpCtxPin);

			freePin(ref pinP1);
			freePin(ref pinP2);
			freePin(ref pinP3);
			freePin(ref pinP4);

			return ret;
		}

		#endregion //GCHandle

		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
