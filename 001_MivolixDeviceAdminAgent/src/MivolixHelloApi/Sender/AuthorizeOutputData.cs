/*
 * Authorize response model built from a JSON string. Parse reads the action through a
 * string-to-enum table. Only for login does it also copy the user ID, the SSO user ID and name,
 * and the listed functions; for logout those properties stay null.
 */
using System;
using System.Collections.Generic;

using log4net;

using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class AuthorizeOutputData
    {
        public AuthorizeOutputData()
        { }

        /// <summary>
        /// Any failure, including an unknown action string or malformed JSON, is rethrown as
        /// MivolixHelloSectionParsingException with the original as the inner exception.
        /// </summary>
        public static AuthorizeOutputData Parse(string json)
        {
            try
            {
                var output = new AuthorizeOutputData();

                dynamic jsonObject = DynamicJson.Parse(json);
                // An action string not in AuthorizationStateTypeMap throws KeyNotFoundException
                // here, which the catch below wraps.
                output.action = AuthorizationStateTypeMap[jsonObject.action];

                    if (output.action == AuthorizationStateType.Login)
                {
                    output.user_id = jsonObject.user_id;
                    var available_functions = new List<AvailableFunction>();
                    foreach (var func in jsonObject.available_functions)
                    {
                        // Unknown function strings are skipped rather than failing the parse, so
                        // copy and print yields just Copy; duplicates are kept.
                        if (!AvailableFunctionsMap.ContainsKey(func)) continue;
                        available_functions.Add(AvailableFunctionsMap[func]);
                    }
                    output.available_functions = available_functions;
                    output.sso_user_id = jsonObject.sso_user_id;
                    output.sso_user_name = jsonObject.sso_user_name;
                }

                return output;
            }
            catch (Exception ex)
            {
                throw new MivolixHelloSectionParsingException(ex.Message, ex);
            }
        }

        #region Deserialize

        /// <summary>
        /// Always set by Parse; the remaining properties are filled only for a login response.
        /// </summary>
        public AuthorizationStateType action { get; set; }
        public string user_id { get; set; }
        public IEnumerable<AvailableFunction> available_functions { get; set; }
        public string sso_user_id { get; set; }
        public string sso_user_name { get; set; }

        /// <summary>
        /// Inverse of the table AuthorizeData uses to send functions, so names round-trip between
        /// request and response.
        /// </summary>
        private static readonly Dictionary<string, AvailableFunction> AvailableFunctionsMap = new Dictionary<string, AvailableFunction> {
            {"all",         AvailableFunction.All},
            {"copy",        AvailableFunction.Copy},
            {"scan",        AvailableFunction.Scan},
            {"fax",         AvailableFunction.Fax},
            {"mem_print",   AvailableFunction.MemPrint},
            {"com_print",   AvailableFunction.ComPrint},
            {"color_print", AvailableFunction.ColorPrint}
            };

        /// <summary>
        /// Only login and logout are recognised; any other action makes Parse fail.
        /// </summary>
        private static readonly Dictionary<string, AuthorizationStateType> AuthorizationStateTypeMap = new Dictionary<string, AuthorizationStateType> {
            {"login",       AuthorizationStateType.Login},
            {"logout",      AuthorizationStateType.Logout}
        };

        #endregion
    }
}
