/*
 * Builds a NativeScreenAuthSectionData from JSON object text. The domain_list array is copied into
 * DomainList, and the authentication member is handed to AuthenticationParameters.Parse. Null or
 * empty input raises MivolixHelloApiArgumentException, and any other failure is wrapped in
 * MivolixHelloSectionParsingException.
 */
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
  public class NativeScreenAuthSectionData
  {
    public IEnumerable<string> DomainList { get; set; }
    public AuthenticationParameters Authentication { get; set; }

    public static NativeScreenAuthSectionData Parse(string jsonData)
    {
      if (string.IsNullOrEmpty(jsonData))
        throw new MivolixHelloApiArgumentException();
      try
      {
        var result = new NativeScreenAuthSectionData();
        dynamic jJsonData = DynamicJson.Parse(jsonData);

        // domain_list 要素をパースして、パラメーターに設定する
        var domainList = new List<string>();
        // A missing or null domain_list is not an error. In that case DomainList becomes an empty
        // list rather than null, so callers can enumerate it without a null check.
        if (jJsonData.IsDefined("domain_list") && (jJsonData.domain_list != null))
        {
          foreach (var item in jJsonData.domain_list)
            domainList.Add(item);
        }
        result.DomainList = domainList;

        // authentication 要素をパースして、パラメーターに設定する
        result.Authentication = AuthenticationParameters.Parse(jJsonData.authentication);

        return result;
      }
      catch (System.Exception e)
      {
        throw new MivolixHelloSectionParsingException(e.Message, e);
      }
    }
  }
}
