/*
 * Serves as the abstract base for request payloads that turn themselves into JSON and carry an
 * access token and a URL. ToJson serializes the object, parses the result back into a dynamic JSON
 * tree kept in JsonData, then deletes each property listed in OptionalParameters whose value is
 * null. Subclasses register those optional paths, so the trimming happens during serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public abstract class MivolixHelloApiData
    {
        private string accessToken;
        private string url;

        /// <summary>
        /// Overwritten on every ToJson call; TrimNullData edits this tree in place, so it must be
        /// set first.
        /// </summary>
        protected dynamic JsonData { get; set; }

        /// <summary>
        /// Holds dot-separated property paths. The set starts empty, so by default nothing is
        /// trimmed.
        /// </summary>
        protected HashSet<string> OptionalParameters { get; set; }

        public MivolixHelloApiData()
        {
            OptionalParameters = new HashSet<string>();
        }

        /// <summary>
        /// Serialize the data to json
        /// </summary>
        /// <returns>Json serialized string</returns>
        public string ToJson()
        {
            try
            {
                // Round-tripping through a string yields a mutable dynamic tree whose members can
                // be deleted.
                JsonData = Codeplex.Data.DynamicJson.Parse(Codeplex.Data.DynamicJson.Serialize(this));
                TrimNullData();

                return JsonData.ToString();
            }
            catch(Exception e)
            {
                // Any failure, including one raised while trimming, is rethrown with the original
                // as the inner exception.
                throw new MivolixHelloSectionParsingException(e.Message, e);
            }
        }

        /// <summary>
        /// Set access token
        /// </summary>
        public void SetAccessToken(string token)
        {
            accessToken = token;
        }

        /// <summary>
        /// Get access token
        /// </summary>
        public string GetAccessToken()
        {
            return accessToken;
        }

        /// <summary>
        /// Set url
        /// </summary>
        public void SetUrl(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// Get url
        /// </summary>
        public string GetUrl()
        {
            return url;
        }

        /// <summary>
        /// Remove null value data from JsonData.
        /// </summary>
        protected void TrimNullData()
        {
            TrimNullData(OptionalParameters);
        }

        /// <summary>
        /// Remove null value data from JsonData.
        /// </summary>
        protected void TrimNullData(IEnumerable<string> nullParamList)
        {
            foreach(string nullParam in nullParamList)
            {
                // 'address.address3' is for instance
                var hierarchyParam = nullParam.Split('.'); // ['address', 'address3']
                var temp = JsonData;
                // Every segment but the last descends one level. With 'address.address3', temp
                // becomes JsonData["address"], and then "address3" is deleted only if its value is
                // null.
                for(var i = 0; i < hierarchyParam.Length; i++)
                {
                    if(i != hierarchyParam.Length - 1)
                    {
                        temp = temp[hierarchyParam[i]];
                    }
                    else
                    {
                        if(temp[hierarchyParam[i]] == null)
                        {
                            temp.Delete(hierarchyParam[i]);
                        }
                    }
                }
            }
        }
    }
}
