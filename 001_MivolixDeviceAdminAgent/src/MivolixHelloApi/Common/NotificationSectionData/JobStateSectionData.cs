/*
 * Turns JSON array text into a JobStateSectionData whose StateData holds one JobState per array
 * element, in array order. Null input raises MivolixHelloApiArgumentException, and any failure
 * while parsing is rethrown as MivolixHelloSectionParsingException with the original message and
 * inner exception.
 */
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
  public class JobStateSectionData
  {
    public IEnumerable<JobState> StateData { get; set; }

    public static JobStateSectionData Parse(string jsonData)
    {
      if (jsonData == null)
        throw new MivolixHelloApiArgumentException();
      try
      {
        var result = new JobStateSectionData();
        dynamic jJsonData = DynamicJson.Parse(jsonData);

        var stateData = new List<JobState>();
        // Each element goes to JobState.Parse as a dynamic value. If any element fails, the whole
        // list is discarded and no partial result is returned.
        foreach (var item in jJsonData)
          stateData.Add(JobState.Parse(item));
        result.StateData = stateData;
        return result;
      }
      catch (System.Exception e)
      {
        throw new MivolixHelloSectionParsingException(e.Message, e);
      }
    }
  }
}
