/*
 * Holds device configuration in eight settings groups and converts it from and to JSON with
 * DynamicJson. Parse deserializes a string. ToJson serializes this object into the inherited
 * JsonData, walks the public properties by reflection to collect the dotted paths of null members,
 * and passes them to the inherited TrimNullData. Clone round-trips through ToJson and Parse.
 * Failures in either direction are rethrown as MivolixHelloSectionParsingException, keeping the
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class ConfigureData : MivolixHelloApiData
    {
        public AdminSettings AdminSettings { get; set; }
        public SystemSettings SystemSettings { get; set; }
        public NetworkSettings NetworkSettings { get; set; }
        public NetworkSecuritySettings NetworkSecuritySettings { get; set; }
        public AccessControlSettings AccessControlSettings { get; set; }
        public Configure.Services Services { get; set; }
        public OpenPlatformSettings OpenPlatformSettings { get; set; }
        public FaxSettings FaxSettings { get; set; }
        public ConfigureData()
        {
        }

        public static ConfigureData Parse(string json)
        {
            try
            {
                return DynamicJson.Parse(json).Deserialize<ConfigureData>();
            }
            catch (Exception e)
            {
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }

        public string ToJson()
        {
            try
            {
                // Serializing and then reparsing makes JsonData a parsed tree of the current
                // property values before trimming.
                JsonData = DynamicJson.Parse(DynamicJson.Serialize(this));
                TrimNullDataFromAllProperties();
                return JsonData.ToString();
            }
            catch (Exception e)
            {
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }

        private static bool IsNotJsonObject(Type returnType)
        {
            // Strings, ints, nullable ints and any List<T> count as leaves, and every other type
            // is walked into. A plain int is never null, so it is never reported.
            var returnTypes = new HashSet<Type> { typeof(string), typeof(int), typeof(int?) };
            if (returnType.IsGenericType &&
                returnType.GetGenericTypeDefinition() == typeof(List<>))
            {
                return true;
            }

            return returnTypes.Contains(returnType);
        }

        private void TrimNullDataFromAllProperties()
        {
            var memberList = new List<string>();
            foreach (var item in GetType().GetProperties())
            {
                memberList.AddRange(GetNullMembers(item.GetGetMethod().Invoke(this, null), item.Name));
            }
            TrimNullData(memberList);
        }

        private IEnumerable<string> GetNullMembers(object obj, string baseName)
        {
            var memberList = new List<string>();
            // A null object gives one path and its children are skipped; a null NetworkSettings
            // yields just "NetworkSettings".
            if (obj == null)
            {
                memberList.Add(baseName);
                return memberList;
            }

            foreach (var item in obj.GetType().GetProperties())
            {
                if (IsNotJsonObject(item.GetGetMethod().ReturnType))
                {
                    if (item.GetGetMethod().Invoke(obj, null) == null)
                    {
                        // A null leaf property P of AdminSettings adds "AdminSettings.P".
                        memberList.Add($"{baseName}.{item.Name}");
                    }
                    continue;
                }

                // Each call goes one level deeper and extends the dotted path.
                memberList.AddRange(GetNullMembers(item.GetGetMethod().Invoke(obj, null), $"{baseName}.{item.Name}"));
            }

            return memberList;
        }
        
        /// <summary>
        /// The value is kept in a private field with no property, so it is read and written only
        /// through these two methods.
        /// </summary>
        private string adminPassword;
        public string GetAdminPassword()
        {
            return adminPassword;
        }

        public void SetAdminPassword(string password)
        {
            adminPassword = password;
        }

        public ConfigureData Clone()
        {
            // Makes a deep copy through JSON, so it throws the same exception that ToJson or Parse
            // would.
            return ConfigureData.Parse(this.ToJson());
        }
    }
}
