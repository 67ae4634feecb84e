/*
 * Parses a JSON update-check response and keeps the names of the changed sections.
 */
using System;
using System.Collections.Generic;
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class CheckForUpdateOutputData
    {
        public IEnumerable<string> changed_section { get; set; }

        public void SetChangedSection(string jsonResponse)
        {
            try
            {
                dynamic jsonResponseObject = DynamicJson.Parse(jsonResponse);
                var sections = new List<string>();
                // A response without changed_section gives an empty list rather than null;
                // {"changed_section":["a","b"]} gives ["a","b"].
                if (jsonResponseObject.IsDefined("changed_section"))
                {
                    foreach (dynamic item in jsonResponseObject.changed_section)
                    {
                        sections.Add(item);
                    }
                }
                changed_section = sections;
            }
            catch(Exception)
            {
                // Invalid JSON or a non-string array item ends up here. The property is assigned
                // last, so changed_section keeps its previous value.
                throw new MivolixHelloSectionParsingException();
            }
        }
    }
}
