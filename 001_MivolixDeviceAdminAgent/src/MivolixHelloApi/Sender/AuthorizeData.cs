/*
 * Request payload for an authorize call. It turns login/logout states and available functions into
 * the lowercase strings the API expects, using two static lookup tables.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using log4net;

using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class AuthorizeData : MivolixHelloApiData
    {
        /// <summary>
        /// Starts with no functions and an empty SSO password, and names the fields that count as
        /// optional.
        /// </summary>
        public AuthorizeData()
        {
            available_functions = new List<string>();
            sso_password = string.Empty;

            // インスタンスの作成時に最小構成でオブジェクトを作成する場合、値の送信は行わない
            OptionalParameters = new HashSet<string> 
            {
                "user_id",
                "password",
                "sso_user_id",
                "sso_domain",
                "sso_user_name"
            };

        }

        public string action { get; set; }
        public string user_id { get; set; }
        public string password { get; set; }
        public IEnumerable<string> available_functions { get; set; }
        public string sso_user_id { get; set; }
        public string sso_domain { get; set; }
        public string sso_password { get; set; }
        public string sso_user_name { get; set; }

        /// <summary>
        /// Replaces available_functions with the mapped strings, dropping duplicates but keeping
        /// first-seen order, so Copy, Scan, Copy gives copy, scan; a value missing from
        /// FunctionsMap throws KeyNotFoundException.
        /// </summary>
        public void SetAvailableFunction(IEnumerable<AvailableFunction> functions)
        {
            var availableFunctions = new List<string>();
            foreach (var func in functions)  
            {
                var stringFunction = FunctionsMap[func]; 
                if (!availableFunctions.Contains(stringFunction))
                    availableFunctions.Add(stringFunction);
            }
            available_functions = availableFunctions;
        }

        /// <summary>
        /// Stores the wire string, so Login becomes login; any state not in AuthorizationStateMap
        /// throws KeyNotFoundException.
        /// </summary>
        public void SetAction(AuthorizationStateType action) 
        {
            this.action = AuthorizationStateMap[action];
        }

        /// <summary>
        /// These strings match the keys AuthorizeOutputData parses back into the same enum values.
        /// </summary>
        private static readonly Dictionary<AvailableFunction, string> FunctionsMap = new Dictionary<AvailableFunction, string>
        {
            {AvailableFunction.All, "all"},
            {AvailableFunction.Copy, "copy"},
            {AvailableFunction.Scan, "scan"},
            {AvailableFunction.Fax, "fax"},
            {AvailableFunction.MemPrint, "mem_print"},
            {AvailableFunction.ComPrint, "com_print"},
            {AvailableFunction.ColorPrint, "color_print"}
        };

        private static readonly Dictionary<AuthorizationStateType, string> AuthorizationStateMap = new Dictionary<AuthorizationStateType, string>
        {
            {AuthorizationStateType.Login, "login"},
            {AuthorizationStateType.Logout, "logout"}
        };
    }
}
