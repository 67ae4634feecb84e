namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common
{
    /// <summary>
    /// Button type
    /// </summary>
    public enum AvailableFunction
    {
        /// <summary>
        /// All is zero, so a default-initialized field means All rather than no function.
        /// </summary>
        All = 0,
        Copy,
        Scan,
        Fax,
        MemPrint,
        ComPrint,
        ColorPrint,
    }

    /// <summary>
    /// API Type
    /// </summary>
    public enum ApiType
    {
        /// <summary>
        /// None is zero, so an unset API type reads as None; the remaining values are implicit, so
        /// new types should be appended at the end.
        /// </summary>
        None = 0,
        Authorize,
        ChangeScreen,
        StartJob,
        Configure,
        ScanToEmail,
        ScanToFolder,
        ScanNextAction,
        GetDeviceCapabilities,
        GetScanToFolderCapabilities,
        GetScanToEmailCapabilities,
        CancelJob,
        GetConfig,
        Showmessage,
        CheckForUpdate,
        GetDeviceData,
        AuthResult,
    }

    /// <summary>
    /// Section name
    /// </summary>
    public enum SectionName
    {
        /// <summary>
        /// Serial number of job state notification
        /// </summary>
        JobState = 0,

        /// <summary>
        /// Serial number of job log notification
        /// </summary>
        JobLog,

        /// <summary>
        /// Serial number of authorization state notification
        /// </summary>
        Authorization,

        /// <summary>
        /// Serial number of device capabilities notification
        /// </summary>
        DeviceCapabilities,

        /// <summary>
        /// Serial number of device state notification
        /// </summary>
        DeviceState,

        /// <summary>
        /// Serial number of printing information notification
        /// </summary>
        PrintingInformation,

        /// <summary>
        /// Serial number of ID card state notification
        /// </summary>
        IdCardState,

        /// <summary>
        /// Serial number of operation log notification
        /// </summary>
        QueryOperation,

        /// <summary>
        /// Authentication screen operation log notification
        /// </summary>
        NativeScreenAuth,
    }

    /// <summary>
    /// Screen state
    /// </summary>
    public enum ScreenStateType
    {
        /// <summary>
        /// Native mode
        /// </summary>
        Native = 0,

        /// <summary>
        /// Browse mode
        /// </summary>
        Browse,
    }

    /// <summary>
    /// Start job action
    /// </summary>
    public enum StartJobAction
    {
        /// <summary>
        /// Approve
        /// </summary>
        Approve = 0,

        /// <summary>
        /// Deny
        /// </summary>
        Deny,
    }

    /// <summary>
    /// Supported Native Screen
    /// </summary>
    public enum SupportedNativeScreenType
    {
        /// <summary>
        /// Home
        /// </summary>
        Home = 0,

        /// <summary>
        /// MemPrint
        /// </summary>
        MemPrint,

        /// <summary>
        /// Fax
        /// </summary>
        Fax,

        /// <summary>
        /// Copy
        /// </summary>
        Copy,

        /// <summary>
        /// Scan
        /// </summary>
        Scan,

        /// <summary>
        /// ScanToMemory
        /// </summary>
        ScanToMemory,

        /// <summary>
        /// ScanToEmail
        /// </summary>
        ScanToEmail,

        /// <summary>
        /// ScanToFolder
        /// </summary>
        ScanToFolder,

        /// <summary>
        /// ScanToCloud
        /// </summary>
        ScanToCloud,

        /// <summary>
        /// ScanToDcp
        /// </summary>
        ScanToDcp,

        /// <summary>
        /// Presets
        /// </summary>
        Presets,
    }

    // 認証状態
    public enum AuthorizationStateType
    {
        // Login
        Login = 0,
        // Logout
        Logout = 1,
    }

    /// <summary>
    /// Values are explicit and each input state is followed by its waiting state (2 to 3, 4 to 5, 6
    /// to 7, 8 to 9).
    /// </summary>
    public enum NativeAuthenticateStateType
    {
        /// <summary>
        /// ホーム
        /// </summary>
        Idle = 0,

        /// <summary>
        /// カード認証
        /// (未定義)
        /// </summary>
        CardAuth = 1,

        /// <summary>
        /// ユーザ名入力
        /// </summary>
        InputAuth = 2,

        /// <summary>
        /// 認証処理中
        /// </summary>
        WaitAuth = 3,

        /// <summary>
        /// ユーザ名入力(新規登録)
        /// </summary>
        InputRegistration = 4,

        /// <summary>
        /// カード情報登録中
        /// </summary>
        WaitRegistration = 5,

        /// <summary>
        /// PIN入力
        /// </summary>
        InputPinAuth = 6,

        /// <summary>
        /// PIN情報認証中
        /// </summary>
        WaitPinAuth = 7,

        /// <summary>
        /// PIN情報登録
        /// </summary>
        InputPinRegistration = 8,

        /// <summary>
        /// PIN情報登録中
        /// </summary>
        WaitPinRegistration = 9,
    }

    /// <summary>
    /// For temporarily use V6.4.18.
    /// </summary>
    public enum ScanPdfUserAccessPermissionsType
    {
        /// <summary>
        /// Print and Modify are single bits, and PrintAndModify equals their OR: 1 | 2 = 3.
        /// </summary>
        None = 0,
        Print = 1,
        Modify = 2,
        PrintAndModify = 3,
    }

    /// <summary>
    /// 設定取得
    /// </summary>
    public enum ScanCapabilityType
    {
        /// <summary>
        /// ScanToEmail set up acquisition
        /// </summary>
        ScanToEmailCapabilities = 0,

        /// <summary>
        /// ScanToFolder set up acquisition
        /// </summary>
        ScanToFolderCapabilities,
    }

    /// <summary>
    /// Device category type
    /// </summary>
    public enum DeviceCategoryType
    {
        /// <summary>
        /// sfp
        /// </summary>
        Sfp = 0,

        /// <summary>
        /// mfp
        /// </summary>
        Mfp,

        /// <summary>
        /// scanner
        /// </summary>
        Scanner,
    }

    /// <summary>
    /// Protocol type
    /// </summary>
    public enum ScanProtocolType
    {
        /// <summary>
        /// CIFS
        /// </summary>
        Cifs = 0,

        /// <summary>
        /// FTP
        /// </summary>
        Ftp,
    }

    /// <summary>
    /// FTP transfer mode
    /// </summary>
    public enum ScanFtpTransferModeType
    {
        /// <summary>
        /// ACTIVE
        /// </summary>
        Active = 0,

        /// <summary>
        /// PASSIVE
        /// </summary>
        Passive,
    }

    /// <summary>
    /// Document type
    /// </summary>
    public enum ScanDocumentType
    {
        /// <summary>
        /// Text
        /// </summary>
        Text = 1 << 0,

        /// <summary>
        /// Photo
        /// </summary>
        Photo = 1 << 1,

        /// <summary>
        /// Text and image
        /// </summary>
        TextAndImage = 1 << 2,
    }

    /// <summary>
    /// image format type
    /// </summary>
    public enum ScanFormatType
    {
        /// <summary>
        /// PDF
        /// </summary>
        Pdf = 1 << 0,

        /// <summary>
        /// JPEG
        /// </summary>
        Jpeg = 1 << 1,

        /// <summary>
        /// TIFF
        /// </summary>
        Tiff = 1 << 2,

        /// <summary>
        /// Multi TIFF
        /// </summary>
        MultiTiff = 1 << 3,
    }

    /// <summary>
    /// color mode
    /// </summary>
    public enum ScanColorMode
    {
        /// <summary>
        /// Color
        /// </summary>
        Color = 1 << 0,

        /// <summary>
        /// Black and white
        /// </summary>
        Monochrome = 1 << 1,
    }

    /// <summary>
    /// Compression ratio
    /// </summary>
    public enum ScanCompressionRatioType
    {
        /// <summary>
        /// Middle
        /// </summary>
        Middle = 1 << 0,

        /// <summary>
        /// Low
        /// </summary>
        Low = 1 << 1,

        /// <summary>
        /// High
        /// </summary>
        High = 1 << 2,
    }

    /// <summary>
    /// document size
    /// </summary>
    public enum ScanDocumentSize
    {
        /// <summary>
        /// Auto size detection
        /// </summary>
        AutoSizeDetection = 1 << 0,

        /// <summary>
        /// AutoCropping
        /// </summary>
        AutoCropping = 1 << 1,

        /// <summary>
        /// MaxArea
        /// </summary>
        MaxArea = 1 << 2,

        /// <summary>
        /// A3
        /// </summary>
        A3 = 1 << 3,

        /// <summary>
        /// A4
        /// </summary>
        A4 = 1 << 4,

        /// <summary>
        /// A5
        /// </summary>
        A5 = 1 << 5,

        /// <summary>
        /// B5
        /// </summary>
        B5 = 1 << 6,

        /// <summary>
        /// B4
        /// </summary>
        B4 = 1 << 7,

        /// <summary>
        /// Hagaki
        /// </summary>
        Hagaki = 1 << 8,

        /// <summary>
        /// Invoice
        /// </summary>
        Invoice = 1 << 9,

        /// <summary>
        /// Excutive
        /// </summary>
        Excutive = 1 << 10,

        /// <summary>
        /// Letter
        /// </summary>
        Letter = 1 << 11,

        /// <summary>
        /// Legal
        /// </summary>
        Legal = 1 << 12,

        /// <summary>
        /// Ledger
        /// </summary>
        Ledger = 1 << 13,

        /// <summary>
        /// Rotated A4
        /// </summary>
        RotatedA4 = 1 << 14,

        /// <summary>
        /// Rotated A5
        /// </summary>
        RotatedA5 = 1 << 16,

        /// <summary>
        /// Rotated B5
        /// </summary>
        RotatedB5 = 1 << 17,

        /// <summary>
        /// Rotated Hagaki
        /// </summary>
        RotatedHagaki = 1 << 18,

        /// <summary>
        /// Rotated Invoice
        /// </summary>
        RotatedInvoice = 1 << 20,

        /// <summary>
        /// Rotated Executive
        /// </summary>
        RotatedExecutive = 1 << 21,

        /// <summary>
        /// Rotated Letter
        /// </summary>
        RotatedLetter = 1 << 22,
    }

    /// <summary>
    /// direction of paper scanned binding
    /// </summary>
    public enum ScanBindingDirection
    {
        /// <summary>
        /// Left
        /// </summary>
        Left = 1,

        /// <summary>
        /// Top
        /// </summary>
        Top = 2,
    }

    /// <summary>
    /// document original orientation
    /// </summary>
    public enum ScanOrientation
    {
        /// <summary>
        /// Portrait
        /// </summary>
        Portrait = 1,

        /// <summary>
        /// Landscape
        /// </summary>
        Landscape = 2,
    }

    /// <summary>
    /// error type
    /// </summary>
    public enum MivolixHelloApiErrorType
    {
        /// <summary>
        /// Implicit values from zero; order defines the wire value of each error type.
        /// </summary>
        InvalidParams = 0,
        InvalidAccessToken,
        InvalidSettings,
        InvalidAccount,
        InvalidJob,
        InvalidTicket,
        DeviceBusy,
        DeviceError,
        OperationNotSupported,
        OperationNotPermitted,
        UnknownError,
        NotInScanSession,
    }

    /// <summary>
    /// error reason
    /// </summary>
    public enum MivolixHelloApiErrorReason
    {
        /// <summary>
        /// None is zero, so an error without a reason reads as None.
        /// </summary>
        None = 0,
        ReaderDisconnected,
        CardNotExist,
        CardAccessError,
        InvalidEmailParameters,
        InvalidFileParameters,
        InvalidFolderParameters,
        InvalidScanParameters,
        PaperJamAdf,
        PaperOutAdf,
        RemovePaperFromAdf,
        OutOfMemory,
        UnknownReason,
    }

    /// <summary>
    /// follow flag
    /// </summary>
    public enum ScanQueryType
    {
        /// <summary>
        /// no data item exists.
        /// </summary>
        None = 0,

        /// <summary>
        /// data for the second and subsequent transfer of data acquired from the device exist.
        /// & Continuation item exists.
        /// </summary>
        Continuation = 1,

        /// <summary>
        /// The number of scan limit exceeding.
        /// For example, Setting is 120, The number of scan is 150 pages.
        /// </summary>
        Pagelimit = 2,
    }

    /// <summary>
    /// Query type
    /// </summary>
    public enum ScanTwoSidedType
    {
        /// <summary>
        /// Perform two-sided scan
        /// </summary>
        On = 1,

        /// <summary>
        /// Do not perform two-sided scan
        /// </summary>
        Off = 2,
    }
}
