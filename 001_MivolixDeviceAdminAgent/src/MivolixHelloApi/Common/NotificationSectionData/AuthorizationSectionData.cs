/*
 * Turns a JSON authorization section into an AuthorizationSectionData. The two static tables map
 * the JSON's state and function strings to enum values, and Parse fills the properties from a
 * DynamicJson object. Any failure inside parsing, including an unrecognized string, is rethrown as
 * a section-parsing exception.
 */
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    public class AuthorizationSectionData
    {
        /// <summary>
        /// Only these two strings are accepted; any other state value makes the indexer in Parse
        /// throw, which ends up wrapped as a parsing exception.
        /// </summary>
        static readonly Dictionary<string, AuthorizationStateType> AuthorizationStateTypeMap =
            new Dictionary<string, AuthorizationStateType>
        {
            {"logged_in",           AuthorizationStateType.Login},
            {"logged_out",          AuthorizationStateType.Logout},
        };

        static readonly Dictionary<string, AvailableFunction> AvailableFunctionsMap =
            new Dictionary<string, AvailableFunction>
        {
            {"copy",            AvailableFunction.Copy},
            {"scan",            AvailableFunction.Scan},
            {"fax",             AvailableFunction.Fax},
            {"mem_print",       AvailableFunction.MemPrint},
            {"com_print",       AvailableFunction.ComPrint},
            {"color_print",     AvailableFunction.ColorPrint},
        };

        public AuthorizationStateType State { get; set; }
        public string UserId { get; set; }

        public string SsoUserId { get; set; }

        /// <summary>
        /// Optional
        /// </summary>
        public string LoggedInServer { get; set; }
        public IEnumerable<AvailableFunction> AvailableFunctions { get; set; }

        public static AuthorizationSectionData Parse (string jsonData)
        {
            // This check sits outside the try block, so a null input raises the argument exception
            // itself rather than a parsing exception.
            if (jsonData == null) {
                throw new MivolixHelloApiArgumentException ();
            }
            try
            {
                var i = new AuthorizationSectionData();
                dynamic obj = DynamicJson.Parse(jsonData);
                i.State = AuthorizationStateTypeMap[obj.state];
                // The user ids are read only on login; after a logout they stay null.
                if (i.State == AuthorizationStateType.Login)
                {
                    i.UserId = obj.user_id;
                    i.SsoUserId = obj.sso_user_id;
                }
                // The server is optional, so it is read only when present and otherwise left null.
                if (obj.IsDefined("logged_in_server"))
                {
                    i.LoggedInServer = obj.logged_in_server;
                }
                var afList = new List<AvailableFunction>();
                // Each entry is looked up in order and duplicates are kept, so
                // ["copy","fax","copy"] yields Copy, Fax, Copy; an unknown name throws.
                foreach (var af in obj.available_functions)
                    afList.Add(AvailableFunctionsMap[af]);
                i.AvailableFunctions = afList;
                return i;
            }
            catch (System.Exception e)
            {
                // The original exception is kept as the inner exception.
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }
    }
}
