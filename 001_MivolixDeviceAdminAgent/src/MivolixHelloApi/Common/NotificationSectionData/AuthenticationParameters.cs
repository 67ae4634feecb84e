/*
 * Builds an AuthenticationParameters from a dynamic JSON object: a required "state" string is
 * mapped to a NativeAuthenticateStateType through StateMap, and the credential fields (user ID,
 * password, domain, ID number, PIN, card ID) are copied only when their keys are present. Absent
 * keys leave those properties null. A null argument raises MivolixHelloApiArgumentException, and
 * any failure while reading the object is rethrown as MivolixHelloSectionParsingException.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    /// <summary>
    /// Authentication parameter
    /// </summary>
    public class AuthenticationParameters
    {
        /// <summary>
        /// State
        /// </summary>
        public NativeAuthenticateStateType State { get; set; }

        /// <summary>
        /// User ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Domain
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Personal Identification Number
        /// </summary>
        public string IdNumber { get; set; }

        /// <summary>
        /// PIN code
        /// </summary>
        public string Pin { get; set; }

        /// <summary>
        /// Card ID
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// State mapping table
        /// </summary>
        private static readonly Dictionary<string, NativeAuthenticateStateType> StateMap = new Dictionary<string, NativeAuthenticateStateType>
        {
            {"idle",                    NativeAuthenticateStateType.Idle},
            {"card_auth",               NativeAuthenticateStateType.CardAuth},
            {"input_auth",              NativeAuthenticateStateType.InputAuth},
            {"wait_auth",               NativeAuthenticateStateType.WaitAuth},
            {"input_registration",      NativeAuthenticateStateType.InputRegistration},
            {"wait_registration",       NativeAuthenticateStateType.WaitRegistration},
            {"input_pin_auth",          NativeAuthenticateStateType.InputPinAuth},
            {"wait_pin_auth",           NativeAuthenticateStateType.WaitPinAuth},
            {"input_pin_registration",  NativeAuthenticateStateType.InputPinRegistration},
            {"wait_pin_registration",   NativeAuthenticateStateType.WaitPinRegistration},
        };

        /// <summary>
        /// Parse from JSON
        /// </summary>
        /// <param name="json">JSON object</param>
        /// <returns>Authentication parameter</returns>
        /// <exception cref="MivolixHelloSectionParsingException">When the JSON is illegal</exception>
        public static AuthenticationParameters Parse(dynamic json)
        {
            // The null check sits outside the try block, so a null argument surfaces as an
            // argument exception rather than being wrapped as a parsing exception.
            if (json == null)
                throw new MivolixHelloApiArgumentException();

            try
            {
                var result = new AuthenticationParameters();
                // The lookup uses the dictionary's default case-sensitive string comparison, so
                // "card_auth" maps to CardAuth while "Card_Auth" or any unlisted value throws and
                // ends up in the catch below.
                result.State = AuthenticationParameters.StateMap[json.state];

                // Each optional key is read only after IsDefined confirms it exists. This way a
                // missing key cannot fail the parse, and its property keeps the default null.
                if (json.IsDefined("user_id"))
                    result.UserId = json.user_id;

                if (json.IsDefined("password"))
                    result.Password = json.password;

                if (json.IsDefined("domain"))
                    result.Domain = json.domain;

                if (json.IsDefined("id_number"))
                    result.IdNumber = json.id_number;

                if (json.IsDefined("pin"))
                    result.Pin = json.pin;

                if (json.IsDefined("card_id"))
                    result.CardId = json.card_id;

                // The object is returned only after every step succeeds; a failure part-way
                // discards it instead of returning a partly filled result.
                return result;
            }
            catch (System.Exception e)
            {
                // The original message is carried over and the caught exception is kept as the
                // inner exception, so callers handle a single exception type and can still see the
                // underlying cause.
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }
    }
}
