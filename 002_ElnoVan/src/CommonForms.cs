/*
 * Holds shared output and display settings: the CSV separator, the paper-size naming, the unit
 * system, the UI language and the date-time format overrides. The constructor seeds only some of
 * them, and the rest keep the CLR defaults. The enums give the int values that the int properties
 * store, and XmlSerializer writes those ints as numbers.
 */
using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// Settingsを保持するクラスの基底クラス
    /// </summary>
    public class CommonForms
    {
        #region Constants
        /// <summary>
        /// "auto" is not a culture name like the others, so it has to be handled before any value
        /// is passed on as a culture.
        /// </summary>
        public const string LANGUAGE_AUTO = "auto";
        public const string LANGUAGE_JAPANESE = "ja-JP";
        public const string LANGUAGE_ENGLISH = "en-US";
        public const string LANGUAGE_FRENCH = "fr-FR";
        public const string LANGUAGE_ITALIAN = "it-IT";
        public const string LANGUAGE_GERMAN = "de-DE";
        public const string LANGUAGE_SPANISH = "es-ES";
        /// <summary>
        /// zh-CHT and zh-CHS are the older .NET neutral culture names for Traditional and
        /// Simplified Chinese, not the zh-Hant and zh-Hans forms.
        /// </summary>
        public const string LANGUAGE_TRADITIONAL_CHINESE = "zh-CHT";
        public const string LANGUAGE_RUSSIAN = "ru-RU";
        public const string LANGUAGE_PORTUGUESE_BRAZIL = "pt-BR";
        public const string LANGUAGE_SIMPLIFIED_CHINESE = "zh-CHS";
        public const string LANGUAGE_PORTUGUESE_PORTUGAL = "pt-PT";
        public const string LANGUAGE_DUTCH = "nl-NL";
        public const string LANGUAGE_KOREAN = "ko-KR";
        public const string LANGUAGE_POLISH = "pl-PL";
        #endregion

        #region Public Constructers
        /// <summary>
        /// InitialDataSeparator, InitialPaperSizeDescription, InitialUnit and Language are not set
        /// here. They stay 0, 0, false and null, and for the two ints 0 is COMMA and A4.
        /// </summary>
        public CommonForms()
        {
            // The enum is cast to int because the property stores a plain number. COMMA is the
            // first member, so this stores 0.
            DefaultDataSeparator = (int)csvSeparatorType.COMMA;
            // A4 is the first paperSize member, so the stored value is 0.
            PaperSizeDescription = (int)paperSize.A4;
            // The unit flag is a bool, while the MetricFeet enum below numbers METRIC as 0 and
            // FEET as 1.
            IsMetric = true;
            // Empty strings, unlike null, are written by XmlSerializer as empty elements, so each
            // format element appears in the saved file.
            DateTimeCultureName = string.Empty;
            CalendarName = string.Empty;
            CalendarType = string.Empty;
            ShortDatePattern = string.Empty;
            ShortTimePattern = string.Empty;
            DateSeparator = string.Empty;
            AMDesignator = string.Empty;
            PMDesignator = string.Empty;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// DefaultDataSeparator
        /// </summary>
        [XmlElement("defaultDataSeparator")]
        public int DefaultDataSeparator { get; set; }

        [XmlElement("paperSizeDescription")]
        public int PaperSizeDescription { get; set; }

        [XmlElement("isMetric")]
        public bool IsMetric { get; set; }

        /// <summary>
        /// InitialDataSeparator
        /// </summary>
        [XmlElement("initialDataSeparator")]
        public int InitialDataSeparator { get; set; }

        /// <summary>
        /// InitialPaperSizeDescription
        /// </summary>
        [XmlElement("initialPaperSizeDescription")]
        public int InitialPaperSizeDescription { get; set; }

        /// <summary>
        /// InitialUnit
        /// </summary>
        [XmlElement("initialUnit")]
        public bool InitialUnit { get; set; }

        /// <summary>
        /// Language
        /// </summary>
        [XmlElement("language")]
        public string Language { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのCultureName
        /// </summary>
        /// <example>ja-JP,en-US,ar-EG,zh-CN等</example>
        [XmlElement("dateTimeCultureName")]
        public string DateTimeCultureName { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのCalendarName
        /// </summary>
        [XmlElement("calendarName")]
        public string CalendarName { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのCalendarType
        /// </summary>
        [XmlElement("calendarType")]
        public string CalendarType { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのShrotDateFormat
        /// </summary>
        [XmlElement("shortDatePattern")]
        public string ShortDatePattern { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのShrotTimeFormat
        /// </summary>
        [XmlElement("shortTimePattern")]
        public string ShortTimePattern { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのDateSeparator
        /// </summary>
        [XmlElement("dateSeparator")]
        public string DateSeparator { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのAMDesignator
        /// </summary>
        [XmlElement("amDesignator")]
        public string AMDesignator { get; set; }

        /// <summary>
        /// DateTimeFormatServiceのPMDesignator
        /// </summary>
        [XmlElement("pmDesignator")]
        public string PMDesignator { get; set; }
        #endregion

        #region enum
        /// <summary>
        /// None of these enums set explicit values, so members number 0, 1, 2… in the order
        /// declared. Reordering them would change what already-saved ints mean.
        /// </summary>
        public enum MetricFeet
        {
            METRIC,           // メートル法
            FEET              // フィート・ポンド法
        }

        // CSVの出力時の区切り文字
        public enum csvSeparatorType
        {
            COMMA,            // コンマ
            SEMICOLON         // セミコロン
        }

        // 出力時の用紙サイズの説明部分
        public enum paperSize
        {
            /// <summary>
            /// The {0} in these comments marks where the size name goes. A4 = 0, LETTER = 1,
            /// A4_LETTER = 2 and LETTER_A4 = 3.
            /// </summary>
            A4,                 // A4を使用する({0})
            LETTER,             // Letterを使用する({0))
            A4_LETTER,          // A4尺のみLetterを使用する(A4_{0})
            LETTER_A4,          // Letter尺のみA4を使用する(Letter_{0})
        }
        #endregion
    }
}
