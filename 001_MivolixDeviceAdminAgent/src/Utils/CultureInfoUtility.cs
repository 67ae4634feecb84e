/*
 * Applies the agent's language and date display settings to the current thread. SetCurrentCulture
 * first resolves a UI culture name from the configured language. It then builds a separate
 * formatting culture whose calendar, short patterns, date separator and AM/PM designators come
 * from the form settings read through AppSettingAccessor. CurrentUICulture and CurrentCulture are
 * set from different sources, so they can end up as different cultures.
 */
using System.Threading;
using System.Globalization;

using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    class CultureInfoUtility
    {

        public void SetCurrentCulture()
        {
            // The name is resolved before CurrentUICulture is replaced, so "auto" picks up the UI
            // culture the thread had when this method was entered.
            string cultureName = GetCultureNameSetting();

            var ci = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = ci;
            Thread.CurrentThread.CurrentCulture = GetCultureForDateTime();
        }

        /// <summary>
        /// XMLから、表示言語のCultureInfo名を取得する
        /// </summary>
        /// <returns>CultureInfo名</returns>
        string GetCultureNameSetting()
        {
            string xmlCultureName = AppSettingAccessor.GetInstance().OptionSettings.Forms.Language;
            string cultureName = string.Empty;
            // Only the listed names are used as given; "auto" and any other value fall back to the
            // thread's current UI culture name.
            switch (xmlCultureName)
            {
            case "auto":
                cultureName = CultureInfo.CurrentUICulture.Name;
                break;
            case "ja-JP":
            case "en-US":
            case "fr-FR":
            case "it-IT":
            case "de-DE":
            case "es-ES":
            case "ru-RU":
            case "pt-BR":
            case "pt-PT":
            case "pl-PL":
            case "nl-NL":
            case "ko-KR":
            case "zh-CHT":
            case "zh-CHS":
                cultureName = xmlCultureName;
                break;
            default:
                cultureName = CultureInfo.CurrentUICulture.Name;
                break;
            }

            return cultureName;
        }

        /// <summary>
        /// 日付情報用のCultureInfoを取得する。
        /// </summary>
        /// <returns>日付情報用のCultureInfo</returns>
        CultureInfo GetCultureForDateTime()
        {
            string dateTimeCultureName = AppSettingAccessor.GetInstance().OptionSettings.Forms.DateTimeCultureName;

            var calendarName = AppSettingAccessor.GetInstance().OptionSettings.Forms.CalendarName;
            var calendarType = AppSettingAccessor.GetInstance().OptionSettings.Forms.CalendarType;
            var shortDatePattern = AppSettingAccessor.GetInstance().OptionSettings.Forms.ShortDatePattern;
            var shortTimePattern = AppSettingAccessor.GetInstance().OptionSettings.Forms.ShortTimePattern;
            var dateSeparater = AppSettingAccessor.GetInstance().OptionSettings.Forms.DateSeparator;
            var amDesignator = AppSettingAccessor.GetInstance().OptionSettings.Forms.AMDesignator;
            var pmDesignator = AppSettingAccessor.GetInstance().OptionSettings.Forms.PMDesignator;

            // A newly constructed CultureInfo is writable, which allows its DateTimeFormat to be
            // changed below.
            var cultureInfo = new CultureInfo(dateTimeCultureName);

            // calendarName is compared with the full type name of a calendar class.
            if (calendarName == "System.Globalization.GregorianCalendar")
            {
                var setFlg = false;
                if (!string.IsNullOrEmpty(calendarType))
                {
                    //OptionalCalendars から設定されている序数を探して設定する。
                    foreach (var cc in cultureInfo.OptionalCalendars)
                    {
                        if (cc.GetType() == typeof(GregorianCalendar))
                        {
                            var gc = (GregorianCalendar)cc;
                            // calendarType is matched against the GregorianCalendarTypes name of
                            // each Gregorian calendar the culture offers, such as "Localized" or
                            // "USEnglish", and the first match is applied.
                            if (gc.CalendarType.ToString() == calendarType)
                            {
                                var oc = new GregorianCalendar(gc.CalendarType);
                                cultureInfo.DateTimeFormat.Calendar = oc;
                                setFlg = true;
                                break;
                            }
                        }
                    }
                }
                // calendarType が未定義(ngがくることはないはずですが...)
                if (!setFlg)
                {
                    // When calendarType is empty or matches none of the culture's Gregorian
                    // variants, a default GregorianCalendar is used.
                    cultureInfo.DateTimeFormat.Calendar = new GregorianCalendar();
                }
            }
            else if (calendarName != cultureInfo.DateTimeFormat.Calendar.ToString())
            {
                if (calendarName == "System.Globalization.GregorianCalendar")
                {
                    cultureInfo.DateTimeFormat.Calendar = new GregorianCalendar();
                }
                else if (calendarName == "System.Globalization.JapaneseCalendar")
                {
                    // Assigning a calendar that the culture does not list in OptionalCalendars
                    // throws ArgumentOutOfRangeException, so this depends on dateTimeCultureName
                    // supporting it; any name not handled here leaves the culture's calendar
                    // unchanged.
                    cultureInfo.DateTimeFormat.Calendar = new JapaneseCalendar();
                }
                else if (calendarName == "System.Globalization.KoreanCalendar")
                {
                    cultureInfo.DateTimeFormat.Calendar = new KoreanCalendar();
                }
                else if (calendarName == "System.Globalization.TaiwanCalendar")
                {
                    cultureInfo.DateTimeFormat.Calendar = new TaiwanCalendar();
                }
            }

            // The patterns, separator and designators are assigned after the calendar, so the
            // configured strings are the values left in effect.
            cultureInfo.DateTimeFormat.ShortDatePattern = shortDatePattern;
            cultureInfo.DateTimeFormat.ShortTimePattern = shortTimePattern;
            cultureInfo.DateTimeFormat.DateSeparator = dateSeparater;
            cultureInfo.DateTimeFormat.AMDesignator = amDesignator;
            cultureInfo.DateTimeFormat.PMDesignator = pmDesignator;

            return cultureInfo;
        }
    }
}
