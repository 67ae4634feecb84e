using System;
using System.Text;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    /// <summary>
    /// This class is used to get Id Card State Event section data.
    /// </summary>
    public class IdCardStateSectionData
    {
        #region Public Property

        /// <summary>
        /// Id Card Touch count.
        /// </summary>
        public int TouchCount { get; set; }

        /// <summary>
        /// Card Value.
        /// </summary>
        public string CardValue { get; set; }

        #endregion Public Property

        #region header
        /// <summary>
        /// Parse Id Card State Event section data.
        /// </summary>
        /// <param name="jsonData">Id Card State Event section data</param>
        /// <returns>IdCardStateSectionData</returns>
        public static IdCardStateSectionData Parse(string jsonData)
        {
            // Null is rejected before parsing so callers get an argument exception, not a parsing
            // exception.
            if (null == jsonData)
            {
                throw new MivolixHelloApiArgumentException();
            }

            // Any failure, such as a missing field, a non-numeric touch_count or invalid Base64,
            // is rethrown as MivolixHelloSectionParsingException with the original kept as the
            // inner exception.
            try
            {
                IdCardStateSectionData idCardStateSectionData = new IdCardStateSectionData();
                dynamic api = DynamicJson.Parse(jsonData);
                idCardStateSectionData.TouchCount = (int)(api.touch_count);
                idCardStateSectionData.CardValue = DecodeCardValue((string)(api.card_value));
                return idCardStateSectionData;
            }
            catch (System.Exception e)
            {
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }

        /// <summary>
        /// Append padding and decode card value from Base64.
        /// </summary>
        /// <param name="cardValue">Card Value</param>
        /// <returns>decoded card value</returns>
        private static string DecodeCardValue(string cardValue)
        {
            // Bytes become two uppercase hex digits each with the separators removed, so "AQL/"
            // decodes to 01 02 FF and yields "0102FF".
            return BitConverter.ToString(Convert.FromBase64String(AppendBase64Padding(cardValue))).Replace("-", string.Empty);
        }

        /// <summary>
        /// Return string with padding character appended to it.
        /// </summary>
        /// <param name="originalValue">Original string</param>
        /// <returns>string with padding character</returns>
        private static string AppendBase64Padding(string originalValue)
        {
            // Length % 4 gives the padding needed: a 10-character value leaves 2, so two "=" are
            // added to reach 12. A remainder of 1 still gets three "=", and FromBase64String then
            // fails.
            var appendPaddingCharCount = originalValue.Length % 4;
            if (0 == appendPaddingCharCount)
            {
                return originalValue;
            }

            var stringBuilder = new StringBuilder(originalValue);
            for (var i = 0; i < (4 - appendPaddingCharCount); i++)
            {
                stringBuilder.Append("=");
            }

            return stringBuilder.ToString();
        }
        #endregion header
    }
}
