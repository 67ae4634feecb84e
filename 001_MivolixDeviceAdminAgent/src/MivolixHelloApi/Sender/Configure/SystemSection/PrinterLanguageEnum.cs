namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection
{
    /// <summary>
    /// Printer Language
    /// </summary>
    public enum PrinterLanguageEnum
    {
        /// <summary>
        /// Japanese
        /// </summary>
        Japanese = 0,

        /// <summary>
        /// English
        /// </summary>
        English = 1,

        /// <summary>
        /// American English
        /// </summary>
        AmericanEnglish = 2,

        /// <summary>
        /// French
        /// </summary>
        French = 3,

        /// <summary>
        /// CanadianFrench
        /// </summary>
        CanadianFrench = 4,

        /// <summary>
        /// Italian
        /// </summary>
        Italian = 5,

        /// <summary>
        /// German
        /// </summary>
        German = 6,

        /// <summary>
        /// Spanish
        /// </summary>
        Spanish = 7,

        /// <summary>
        /// Portuguese
        /// </summary>
        Portuguese = 8,

        /// <summary>
        /// Dutch
        /// </summary>
        Dutch = 9,

        /// <summary>
        /// Other language
        /// </summary>
        OtherLanguage = 10,
    }
}
