/*
 * Adapts the Xceed TimeSpanUpDown to edit a time of day as hh:mm text. Typed text is parsed
 * leniently: missing or unparsable parts become zero, hours are capped at 23 and minutes at 59,
 * and seconds are dropped. The spinners act on hours when the caret is at index 0 or 1 and on
 * minutes otherwise, then put the caret back at the start of that field. IME input is turned off
 * for the type, and right-button-up events are swallowed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace ElnoVan.Common
{
    /// <summary>
    /// TimeSpanをテキスト表示させるUpDownコントロール
    /// </summary>
    public class TimeSpanUpDown : Xceed.Wpf.Toolkit.TimeSpanUpDown
    {
        static TimeSpanUpDown()
        {
            // Overriding the default metadata to false turns input-method entry off for every
            // instance of this type unless set otherwise.
            System.Windows.Input.InputMethod.IsInputMethodEnabledProperty.OverrideMetadata(typeof(TimeSpanUpDown), new FrameworkPropertyMetadata(false));
        }

        public TimeSpanUpDown()
            : base()
        {
        }

        /// <summary>
        /// Converts the specified text to the appropriate value type.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The converted value.</returns>
        protected override TimeSpan? ConvertTextToValue(string text)
        {
            // A null Value is shown by ConvertValueToText as an empty string.
            if (string.IsNullOrEmpty(text))
                return null;

            int commaPos = text.IndexOf(":");
            // With no colon, commaPos is -1, so this search starts at index 0 and also returns -1.
            int secondCommaPos = text.IndexOf(":", commaPos + 1);

            int h, m;

            // ':'を含まない場合は 0時0分とする
            if (commaPos < 0)
            {
                return new TimeSpan(0, 0, 0, 0);
            }

            // ':'を先頭に換えて分のみの場合
            if (commaPos == 0)
            {
                // For example ":75" parses as 75, is capped to 59 and gives 00:59; ":x" gives
                // 00:00.
                if (!int.TryParse(text.Substring(commaPos + 1, text.Length - (commaPos + 1)), out m))
                {
                    m = 0;
                };
                if (m > 59) m = 59;
                return new TimeSpan(0, 0, m, 0);
            }

            // 2つめの':'を含まない場合は時分の計算
            if (secondCommaPos < 0)
            {
                // For example "25:07" gives h 25 capped to 23 and m 7, so 23:07.
                if (!int.TryParse(text.Substring(0, commaPos), out h))
                {
                    h = 0;
                };
                if (!int.TryParse(text.Substring(commaPos + 1, text.Length - (commaPos + 1)), out m))
                {
                    m = 0;
                };
                if (h > 23) h = 23;
                if (m > 59) m = 59;
                return new TimeSpan(0, h, m, 0);
            }

            // 2つめの':'が1つめの直後にある場合は 0時0分
            if (secondCommaPos == commaPos + 1)
            {
                // For example "12::30" yields 00:00 rather than keeping the hour.
                return new TimeSpan(0, 0, 0, 0);
            }

            // 2つめの':'を含む場合は始めの: の前を時間、2つの: の間を分として扱う
            if (!int.TryParse(text.Substring(0, commaPos), out h))
            {
                h = 0;
            };
            if (!int.TryParse(text.Substring(commaPos + 1, secondCommaPos - (commaPos + 1)), out m))
            {
                m = 0;
            };
            if (h > 23) h = 23;
            if (m > 59) m = 59;

            return new TimeSpan(0, h, m, 0);
        }

        /// <summary>
        /// Converts the current Value to its string representation.
        /// </summary>
        /// <returns>A string representation of the current Value.</returns>
        protected override string ConvertValueToText()
        {
            if (Value == null)
                return string.Empty;
            // The colon must be escaped in a custom TimeSpan format. Only two-digit hours and
            // minutes appear, so days and seconds in the value are not shown.
            return Value.Value.ToString(@"hh\:mm");
        }

        /// <summary>
        /// Handler for increment event when spinners are spun
        /// </summary>
        protected override void OnIncrement()
        {
            if (Value != null)
            {
                // Indexes 0 and 1 fall on the two hour digits of the hh:mm text; every other caret
                // position is treated as the minute part.
                if (TextBox.CaretIndex == 0 || TextBox.CaretIndex == 1)
                {
                    // The check reads the Hours component, so 23:10 stays unchanged instead of
                    // rolling into a day.
                    if (Value.Value.Hours < 23)
                    {
                        Value = Value.Value.Add(TimeSpan.FromHours(1));
                    }

                    TextBox.CaretIndex = 0;
                }
                else
                {
                    // Minutes carry into hours through TimeSpan addition, so 09:59 becomes 10:00.
                    Value = Value.Value.Add(TimeSpan.FromMinutes(1));
                    // Index 3 is the first minute digit, after the two hour digits and the colon.
                    TextBox.CaretIndex = 3;
                }
            }
        }

        /// <summary>
        /// Handler for decrement event when spinners are spun
        /// </summary>
        protected override void OnDecrement()
        {
            if (Value != null)
            {
                if (TextBox.CaretIndex == 0 || TextBox.CaretIndex == 1)
                {
                    if (Value.Value.Hours > 0)
                    {
                        Value = Value.Value.Add(TimeSpan.FromHours(-1));
                    }

                    TextBox.CaretIndex = 0;
                }
                else
                {
                    // The whole value, not the minute component, is compared, so 10:00 becomes
                    // 09:59 while 00:00 stays.
                    if (Value.Value >= TimeSpan.FromMinutes(1))
                    {
                        Value = Value.Value.Add(TimeSpan.FromMinutes(-1));
                    }
                    TextBox.CaretIndex = 3;
                }
            }
        }

        /// <summary>
        /// (Right Button はなぜか”新規追加”のダブルクリックで効いていしまうので、抑止しする)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 1桁目を選択状態にする
        /// </summary>
        public void SetHoursCursor()
        {
            TextBox.CaretIndex = 0;
        }

        /// <summary>
        /// 2桁目を選択状態にする
        /// </summary>
        public void SetMinutesCursor()
        {
            // Index 3 matches the caret position the spinners use for minute steps.
            TextBox.CaretIndex = 3;
        }
    }
}
