using System;
using System.Collections.Generic;
using System.Reflection;
using Codeplex.Data;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
  /**
 * Data Class of Printing information section
 */
  public class PrintingInformationSectionData
  {
    /**
   * Parse the json data
   *
   * @param [in] jsonData Json format data
   * @return parsed PrintingInformationSectionData class object.
   * @exception MivolixHelloSectionParsingException when jsonData conversion failed.
   */
    public static PrintingInformationSectionData Parse(string jsonData)
    {
      if (jsonData == null)
      {
        // A null argument is reported as an argument error, not as a parsing error, because this
        // check sits outside the try.
        throw new MivolixHelloApiArgumentException();
      }

      try
      {
        var result = new PrintingInformationSectionData();
        dynamic json = DynamicJson.Parse(jsonData);

        var surfaces = new List<SurfaceData>();
        // A missing "surfaces" member or a failing item raises an exception that is rethrown below
        // as a parsing error, so no partly filled result is ever returned.
        foreach (dynamic item in json.surfaces)
        {
          surfaces.Add(SurfaceData.Parse(item));
        }

        result.Surfaces = surfaces;
        return result;
      }
      catch (System.Exception e)
      {
        // Every failure inside the try, including a missing key or a failed cast, surfaces as
        // MivolixHelloSectionParsingException with the original kept as inner exception.
        throw new MivolixHelloSectionParsingException(e.Message, e);
      }
    }

    private IEnumerable<SurfaceData> mySurfaces;

    /**
   * Array of SurfaceData class object.
   */
    public IEnumerable<SurfaceData> Surfaces
    {
      get { return mySurfaces; }
      set { mySurfaces = value; }
    }
  }

  /**
 * Data Class of "Query" operation section
 */
  public class QueryOperationSectionData
  {
    /**
   * Scan query type.
   */
    public ScanQueryType ScanQuery { get; set; }

    /**
   * Parse the json data
   *
   * @param [in] jsonData Json format data
   * @return parsed QueryOperationSectionData class object.
   * @exception MivolixHelloSectionParsingException when jsonData conversion failed.
   */
    public static QueryOperationSectionData Parse(string jsonData)
    {
      if (jsonData == null)
      {
        throw new MivolixHelloApiArgumentException();
      }

      try
      {
        var result = new QueryOperationSectionData();
        dynamic json = DynamicJson.Parse(jsonData);
        // An empty scan_query maps to None; any other unlisted value throws KeyNotFoundException,
        // which becomes a parsing error.
        result.ScanQuery = ScanQueryTypeMap[(string)json.scan_query];
        return result;
      }
      catch (System.Exception e)
      {
        throw new MivolixHelloSectionParsingException(e.Message, e);
      }
    }

    private static readonly Dictionary<string, ScanQueryType> ScanQueryTypeMap = new Dictionary<string, ScanQueryType>
    {
      {string.Empty, ScanQueryType.None},
      {"continuation", ScanQueryType.Continuation},
      {"pagelimit", ScanQueryType.Pagelimit},
    };
  }

  /**
   * Data Class of "scan_info" section
   */
  public class ScanInfoData
  {
    private string faxTo;
    private string emailTo;
    private string folderTo;

    /**
     * Destination type.
     */
    public ScanToDestinationType DestinationType { get; set; }

    /**
     * Destinations
     */
    public string Destinations
    {
      get
      {
        // The value lives in a separate field per destination type, so DestinationType must be set
        // before Destinations is read or written.
        switch (DestinationType)
        {
          case ScanToDestinationType.Email:
            return emailTo;
          case ScanToDestinationType.Folder:
            return folderTo;
          case ScanToDestinationType.Fax:
            return faxTo;
        }

        // Memory, Others and Unknown have no destination string, so reading gives null and writing
        // is ignored.
        return null;
      }
      set
      {
        switch (DestinationType)
        {
          case ScanToDestinationType.Email:
            emailTo = value;
            break;
          case ScanToDestinationType.Folder:
            folderTo = value;
            break;
          case ScanToDestinationType.Fax:
            faxTo = value;
            break;
        }
      }
    }

    internal static ScanInfoData Parse(dynamic item)
    {
      if (item == null)
      {
        throw new MivolixHelloApiArgumentException();
      }

      var result = new ScanInfoData();

      // An absent destination is not an error; the result carries Unknown and no destination
      // string.
      if (!item.IsDefined("destination"))
      {
        result.DestinationType = ScanToDestinationType.Unknown;
        return result;
      }

      // An unlisted destination value throws KeyNotFoundException to the caller, since this method
      // has no catch of its own.
      result.DestinationType = DestinationTypeMap[item.destination];
      // Only the address field matching the type is read; the other *_to fields in the item are
      // ignored.
      switch (result.DestinationType)
      {
        case ScanToDestinationType.Email:
          result.Destinations = item.email_to;
          break;
        case ScanToDestinationType.Folder:
          result.Destinations = item.folder_to;
          break;
        case ScanToDestinationType.Fax:
          result.Destinations = item.fax_to;
          break;
      }

      return result;
    }

    private static readonly Dictionary<string, ScanToDestinationType> DestinationTypeMap =
      new Dictionary<string, ScanToDestinationType>
      {
        {"email", ScanToDestinationType.Email},
        {"folder", ScanToDestinationType.Folder},
        {"fax", ScanToDestinationType.Fax},
        {"memory", ScanToDestinationType.Memory},
        {"others", ScanToDestinationType.Others},
      };
  }
}
