/*
 * Copies document_name and document_username from an already parsed dynamic JSON item into a
 * PrintInfoData. A null item raises MivolixHelloApiArgumentException, and nothing here catches, so
 * other exceptions reach the caller unwrapped.
 */
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
  public class PrintInfoData
  {
    public string DocumentName { get; set; }

    public string DocumentUserName { get; set; }

    internal static PrintInfoData Parse(dynamic item)
    {
      if (item == null)
        throw new MivolixHelloApiArgumentException();
      var result = new PrintInfoData();
      result.DocumentName = item.document_name;
      result.DocumentUserName = item.document_username;
      return result;
    }
  }
}
