/*
 * Plain record of one alert log entry with mail fields and model, IP, MAC and serial values; it
 * raises no change notifications.
 */
using System;

namespace ElnoVan.Data
{
  // アラート履歴データ
  public class AlertLogData
  {
    public string AlertTitle { get; set; }
    public DateTime Date { get; set; }
    public  string MailTo { get; set; }
    public string Subject { get; set; }
    public string MailBody { get; set; }
    public string AlertModel { get; set; }
    public string AlertIp { get; set; }
    public string AlertMac { get; set; }
    public string AlertSerial { get; set; }
    public string LastColumn
    {
      get { return String.Empty; } // 全選択チェック用
    }
    public ulong Id { get; set; }
    public string IdString
    {
      get { return Id.ToString(); }
      set
      {
        ulong val;
        // An unparsable string leaves Id unchanged.
        if (ulong.TryParse(value, out val))
        {
          Id = val;
        }
      }
    }
  }
}
