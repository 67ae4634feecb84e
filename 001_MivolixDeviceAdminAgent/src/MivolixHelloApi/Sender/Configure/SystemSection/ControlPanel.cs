/*
 * Holds control panel timeout settings and converts the Language string to and from
 * PrinterLanguageEnum through two static maps that must stay mirror images of each other.
 * SetLanguage writes a mapped tag or throws MivolixHelloApiArgumentException. GetLanguage throws
 * the same exception when Language is null and returns OtherLanguage for any tag not in the map.
 */
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection
{
    public class ControlPanel
    {
        /// <summary>
        /// Maps each enum value to its language tag for SetLanguage; adding a language needs an
        /// entry here and a matching one in the reverse map below.
        /// </summary>
        private static readonly Dictionary<PrinterLanguageEnum, string> PrinterLanguageMapFromEnum = new Dictionary<PrinterLanguageEnum, string>()
        {
            { PrinterLanguageEnum.Japanese, "ja" },
            { PrinterLanguageEnum.English, "en" },
            { PrinterLanguageEnum.AmericanEnglish, "en-US" },
            { PrinterLanguageEnum.French, "fr" },
            { PrinterLanguageEnum.CanadianFrench, "fr-CA" },
            { PrinterLanguageEnum.Italian, "it" },
            { PrinterLanguageEnum.German, "de" },
            { PrinterLanguageEnum.Spanish, "es" },
            { PrinterLanguageEnum.Portuguese, "pt" },
            { PrinterLanguageEnum.Dutch, "nl" },
        };
        /// <summary>
        /// Reverse of the map above, used by GetLanguage; the default string comparer is
        /// case-sensitive, so "EN" is not found and reads back as OtherLanguage.
        /// </summary>
        private static readonly Dictionary<string, PrinterLanguageEnum> PrinterLanguageMapToEnum = new Dictionary<string, PrinterLanguageEnum>()
        {
            { "ja", PrinterLanguageEnum.Japanese },
            { "en", PrinterLanguageEnum.English },
            { "en-US", PrinterLanguageEnum.AmericanEnglish },
            { "fr", PrinterLanguageEnum.French },
            { "fr-CA", PrinterLanguageEnum.CanadianFrench },
            { "it", PrinterLanguageEnum.Italian },
            { "de", PrinterLanguageEnum.German },
            { "es", PrinterLanguageEnum.Spanish },
            { "pt", PrinterLanguageEnum.Portuguese },
            { "nl", PrinterLanguageEnum.Dutch },
        };
        public int? OperationTimeoutSet { get; set; }
        public int? OperationTimeout { get; set; }
        public string Language { get; set; }

        public void SetLanguage(PrinterLanguageEnum lang)
        {
            // OtherLanguage has no tag, so it cannot be written; a value cast from an unlisted
            // number also fails the key check.
            if (lang == PrinterLanguageEnum.OtherLanguage || !PrinterLanguageMapFromEnum.ContainsKey(lang))
            {
                throw new MivolixHelloApiArgumentException();
            }
            Language = PrinterLanguageMapFromEnum[lang];
        }
        public PrinterLanguageEnum GetLanguage()
        {
            if (Language == null)
            {
                throw new MivolixHelloApiArgumentException();
            }
            // For example, Language "zh" is not a key, so the result is OtherLanguage instead of
            // an exception.
            if (!PrinterLanguageMapToEnum.ContainsKey(Language))
            {
                return PrinterLanguageEnum.OtherLanguage;
            }
            return PrinterLanguageMapToEnum[Language];
        }
    }
}
