using System;
using System.Runtime.InteropServices;

namespace EDAFirmwareUpdate.FirmwareUpdateEngine
{
    /// <summary>
    /// Holds only P/Invoke declarations for E_FUEWJ01.dll. Every import uses Cdecl, so the caller
    /// pops the arguments, and EntryPoint pins the exported names regardless of the C# method
    /// names.
    /// </summary>
    public class FwUpdateEngineHeader
    {   


        /// <summary>
        /// function pointer of callback function 
        /// </summary>
        /// <param name="iFunc">function identification</param>
        /// <param name="iSubInfo">sub information of function </param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PFN_ON_CALLBACK(int iFunc, int iSubInfo);
        

        #region DLL IMPORT

                // ------------------------
                // API functions
                //------------------------
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_Initialize", CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_Initialize();

                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_Terminate", CallingConvention = CallingConvention.Cdecl)]
                public static extern void FUE_Terminate();

                /// <summary>
                /// The timeout is in milliseconds per the parameter comment and is set separately
                /// for each target type.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_SetTimeout", CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_SetTimeout(
                    int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                    ulong ulTimeout);			// (in)  Network timeout wait period (ms).

                /// <summary>
                /// CharSet does not affect byte[] arguments; the array's bytes are passed as-is.
                /// Callers must encode each string themselves and append the terminating null, or
                /// native code reads past the end of the array.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_UnlockStart", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_UnlockStart(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        byte[] szPassword);			// (in)  Input password(null character end).

                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_UnlockEnd", CallingConvention=CallingConvention.Cdecl)]
                public static extern int FUE_UnlockEnd();

                /// <summary>
                /// lBufferSize must not exceed szTargetVersion's length. The returned length
                /// excludes the null, so a 10-character version needs a buffer of at least 11
                /// bytes.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_CompareTargetVersion", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_CompareTargetVersion(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        byte[] szRcxHeaderPath,		// (in)  Header structure DLL path（null character end）.
                        ref FUECmp_Type peCmpResult,	// (out) Version comparison result .
                        byte[] szTargetVersion,		// (out) Printer version character strings(null character end).
                        int lBufferSize,			// (in)  Maximum size of printer version character strings.
                        ref int plTargetVersionLength);// (out) Length of printer version character strings(not contain null).

                /// <summary>
                /// The flag comes back as a byte rather than a bool, so callers must decide how to
                /// read the raw value.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_CheckPassword", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_CheckPassword(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        ref byte pbSetPassword);		// (out) Whether password was configured.

                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_ComparePassword", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_ComparePassword(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        byte[] szPassword,			// (in)  Input password(null character end).
                        ref byte pbCmpResult);		// (out) comparing result(1byte:Not coincidence/0byte:coincidence)

                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_GetModelName", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_GetModelName(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        string szModelName,			// (out) Printer model name(null character end).
                        long lBufferSize,			// (in)  Maximum size of printer model name(int→long 64ビットへの対応).
                        long[] plModelNameLength    // (out) Length of printer model name(not contain null).
                        );			

                /// <summary>
                /// Takes no target or address, so it only compares the supplied version string
                /// against the header DLL without contacting a printer.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_CompareTargetVersionOffline", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_CompareTargetVersionOffline(
                        byte[] szTargetVersion,		// (in)  Printer version character strings(null character end).
                        byte[] szRcxHeaderPath,		// (in)  Header structure DLL path（null character end）.
                        ref FUECmp_Type peCmpResult	// (out) Version comparison result .
                        );			

                /// <summary>
                /// Same buffer rule as FUE_CompareTargetVersion: a 5-character port string needs at
                /// least 6 bytes in szTargetPort, and lBufferSize must not be larger than that
                /// array.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_GetPort", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_GetPort(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        byte[] szRcxHeaderPath,		// (in)  Header structure DLL path（null character end）.
                        byte[] szTargetPort,		// (out) Printer port character strings(null character end).
                        int lBufferSize,			// (in)  Maximum size of printer port character strings.
                        ref int plPortLength		// (out) Length of printer port character strings(not contain null).
                        );			

                /// <summary>
                /// The pfnCallback delegate is marshalled as a raw function pointer. The caller
                /// must keep the delegate referenced for as long as native code may call it, or the
                /// garbage collector can free it and the call lands on freed memory. It must match
                /// PFN_ON_CALLBACK's Cdecl convention.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_FirmwareUpdate", CharSet = CharSet.Unicode , CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_FirmwareUpdate(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        byte[] szRcxPath,			// (in)  Header structure DLL path（null character end）.
                        [MarshalAs(UnmanagedType.FunctionPtr)] 
                        FwUpdateEngineHeader.PFN_ON_CALLBACK pfnCallback,			// (in)  Callback function
                        int lUpdateOption);			// (in)  [Update whether or not to validate password  ] +
                                                    //       [Update whether or not a sub-target is] +
                                                    //       [Update whether or not to validate model name]


                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_SetOption", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_SetOption(
                        ulong ulOption 	    // (in)  Error Response Setting
                        );			

                /// <summary>
                /// Same byte-flag output as FUE_CheckPassword; the variable passed by ref is
                /// overwritten by native code.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_CheckCertification", CharSet=CharSet.Unicode,CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_CheckCertification(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        ref byte pbCert				// (out) Whether physic ID present.
                        );

                /// <summary>
                /// Unlike FUE_FirmwareUpdate, this variant also takes the password, as a
                /// null-terminated byte array encoded by the caller.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_FirmwareUpdateHttps", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_FirmwareUpdateHttps(
                        int lTargetType,			// (in)  Select target type (USB_TYPE/NW_TYPE).
                        byte[] szTarget,			// (in)  Identification a printer(null character end).
                        byte[] szNetworkAddress,	// (in)  Network address of printer(null character end).
                        byte[] szRcxPath,			// (in)  Header structure DLL path（null character end）.
                        [MarshalAs(UnmanagedType.FunctionPtr)]
                        FwUpdateEngineHeader.PFN_ON_CALLBACK pfnCallback,			// (in)  Callback function
                         int lUpdateOption,			// (in)  [Update whether or not to validate password  ] +
                                                    //       [Update whether or not a sub-target is] +
                                                    //       [Update whether or not to validate model name]
                        byte[] szPassword			// (in)  Input password(null character end).
                        );		

                /// <summary>
                /// Takes no target or address, so these SNMPv3 settings cannot be tied to one
                /// printer. All the strings are caller-encoded, null-terminated byte arrays.
                /// </summary>
                [DllImportAttribute("E_FUEWJ01.dll", EntryPoint = "FUE_SetSNMPv3Params", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
                public static extern int FUE_SetSNMPv3Params(
                        byte[] szUserName,			// (in)  Username parameters(null character end).

                        int lAuthParam,				// (in)  Authentication Parameter
                        int lPrivacyParam,			// (in)  Encryption Parameter
                        byte[] szAuthParamPW,		// (in)  Authenticated passwords(null character end). 
                        byte[] szPrivacyParamPW,	// (in)  	Encrypted passwords(null character end).
                        byte[] szContextName		// (in)  Context name parameters(null character end).
                        );
        #endregion

    }

}
