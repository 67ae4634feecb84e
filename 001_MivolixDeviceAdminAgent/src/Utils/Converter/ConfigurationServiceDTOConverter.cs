/*
 * Converts configuration templates, send logs and per-device send log details between DTOs and
 * entities. Ids go from text to long with a 0 fallback and back to text, and timestamps use
 * DTOConverter's compact UTC layout. The detail converters also reshape MAC addresses: entities
 * keep the colon-separated form and DTOs keep the bare 12-character form. An optional USB_MAC_
 * prefix is held outside the reshaping in both directions. The To methods take an xmlFlag that
 * decides whether the large XML fields and their format values are copied or left unset.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// ConfigurationService用のコンバータクラスです。
    /// </summary>
    static class ConfigurationServiceDTOConverter
    {
        /// <summary>USB時のMACプレフィックス</summary>
        private static readonly string USBPREFIX = "USB_";

        /// <summary>MACプレフィックス</summary>
        private static readonly string MACPREFIX = "MAC_";

        /// <summary>
        /// 設定テンプレートのDTOをエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">設定テンプレート</param>
        /// <returns>設定テンプレートのエンティティ</returns>
        public static Entity.ConfigTemplate FromConfigTemplate(DTO.ConfigTemplate inDTO)
        {
            // A null or non-numeric TemplateId becomes 0. Name, Xml, XmlSaveFormat and Uid are
            // copied as given.
            long templateId = 0;
            long.TryParse(inDTO.TemplateId, out templateId);

            Entity.ConfigTemplate converted = new Entity.ConfigTemplate()
            {
                Id = templateId,
                Name = inDTO.TemplateName,
                Xml = inDTO.TemplateXml,
                XmlSaveFormat = inDTO.XmlSaveFormat,
                Uid = inDTO.TemplateUid
            };

            return converted;
        }

        /// <summary>
        /// 設定適用ログのDTOをエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">設定適用ログのDTO</param>
        /// <returns>変換後の設定適用ログのエンティティ</returns>
        public static Entity.ConfigSendLog FromConfigApplyLog(DTO.ConfigApplyLog inDTO)
        {
            // LogDate must be blank, which gives a null SendDatetime, or in the yyyyMMddTHHmmss
            // UTC layout; anything else throws from the parse. The log id uses the usual 0
            // fallback.
            long logId = 0;
            long.TryParse(inDTO.LogId, out logId);

            var converted = new Entity.ConfigSendLog()
            {
                Id = logId,
                ConfigTmplateName = inDTO.LogName,
                SendDatetime = DTOConverter.ToUtcNullable(inDTO.LogDate),
                ConfigTmplateXml = inDTO.TemplateXml,
                ApplyDeviceInfoXml = inDTO.ApplyDeviceXml,
                XmlSaveFormatConfigTmplate = inDTO.XmlSaveFormatTemplate,
                XmlSaveFormatApplyDeviceInfo = inDTO.XmlSaveFormatApplyDevice
            };

            return converted;
        }

        /// <summary>
        /// 設定適用ログ詳細のDTOをエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">設定適用ログ詳細のDTO</param>
        /// <returns>変換後の設定適用ログ詳細のエンティティ</returns>
        public static Entity.ConfigSendLogDetail FromConfigApplyDetailLog(DTO.ConfigApplyDetailLog inDTO)
        {
            // The detail id falls back to 0. LogId, however, is read with long.Parse further down
            // and must be numeric.
            long detailLogId = 0;
            long.TryParse(inDTO.DetailLogId, out detailLogId);

            string mac = inDTO.Mac;
            bool isUsb = false;
            // The prefix is removed before separators are added, because AddSeparator accepts
            // exactly 12 characters and nothing else. Replace removes every occurrence of
            // USB_MAC_, not only the leading one.
            if (!string.IsNullOrWhiteSpace(mac) && mac.StartsWith(USBPREFIX + MACPREFIX))
            {
                isUsb = true;
                mac = mac.Replace(USBPREFIX + MACPREFIX, "");
            }

            // Worked cases: "001122334455" gives "00:11:22:33:44:55", and "USB_MAC_001122334455"
            // gives "USB_MAC_00:11:22:33:44:55". A MAC of any other length makes AddSeparator
            // return null. For a plain address that null becomes an empty string below. For a
            // prefixed one the result is just "USB_MAC_", because concatenating null adds nothing.
            var converted = new Entity.ConfigSendLogDetail()
            {
                Id = detailLogId,
                ConfigSendLogId = long.Parse(inDTO.LogId),
                Mac = isUsb ? USBPREFIX + MACPREFIX + DTOConverter.AddSeparator(mac) : DTOConverter.AddSeparator(mac),
                ConfigXml = inDTO.DetailLogXml,
                XmlSaveFormat = inDTO.XmlSaveFormat,
                Sn = inDTO.Sn
            };

            // nullだとDaoの処理が正常に行えず、検索がかからないので、nullの場合には空文字を設定する。
            if(converted.Mac == null)
            {
                converted.Mac = string.Empty;
            }

            if (converted.Sn == null)
            {
                converted.Sn = string.Empty;
            }

            return converted;
        }

        /// <summary>
        /// 設定テンプレートをエンティティからDTOに変換します。
        /// </summary>
        /// <param name="xmlFlag">xml取得フラグ</param>
        /// <param name="inDBAccess">設定テンプレートのエンティティ</param>
        /// <returns>変換後の設定テンプレート</returns>
        public static DTO.ConfigTemplate ToConfigTemplate(bool xmlFlag, Entity.ConfigTemplate inDBAccess)
        {
            DTO.ConfigTemplate converted;
            // When xmlFlag is false only the id and name are filled, so Xml, XmlSaveFormat, Uid
            // and ExternalDataPath keep their defaults. When it is true, ExternalDataPath is set
            // to an empty string.
            if (xmlFlag)
            {
                converted = new DTO.ConfigTemplate()
                {
                    TemplateId = inDBAccess.Id.ToString(),
                    TemplateName = inDBAccess.Name,
                    TemplateXml = inDBAccess.Xml,
                    XmlSaveFormat = inDBAccess.XmlSaveFormat,
                    TemplateUid = inDBAccess.Uid,
                    ExternalDataPath = string.Empty
                };
            }
            else
            {
                converted = new DTO.ConfigTemplate()
                {
                    TemplateId = inDBAccess.Id.ToString(),
                    TemplateName = inDBAccess.Name
                };
            }

            return converted;
        }

        /// <summary>
        /// 設定適用ログをエンティティからDTOに変換します。
        /// </summary>
        /// <param name="xmlFlag">xml取得フラグ</param>
        /// <param name="inDBAccess">設定適用ログのエンティティ</param>
        /// <returns>変換後の設定適用ログ</returns>
        public static DTO.ConfigApplyLog ToConfigApplyLog(bool xmlFlag, Entity.ConfigSendLog inDBAccess)
        {
            DTO.ConfigApplyLog converted;
            // With xmlFlag false the result is a light log holding only id, name and date. With
            // true it also carries both XML bodies and their save-format values. In both cases a
            // null SendDatetime gives a null LogDate.
            if (xmlFlag)
            {
                converted = new DTO.ConfigApplyLog()
                {
                    LogId = inDBAccess.Id.ToString(),
                    LogName = inDBAccess.ConfigTmplateName,
                    LogDate = DTOConverter.FromDateTimeNullable(inDBAccess.SendDatetime),
                    TemplateXml = inDBAccess.ConfigTmplateXml,
                    ApplyDeviceXml = inDBAccess.ApplyDeviceInfoXml,
                    XmlSaveFormatTemplate = inDBAccess.XmlSaveFormatConfigTmplate,
                    XmlSaveFormatApplyDevice = inDBAccess.XmlSaveFormatApplyDeviceInfo,
                };
            }
            else
            {
                converted = new DTO.ConfigApplyLog()
                {
                    LogId = inDBAccess.Id.ToString(),
                    LogName = inDBAccess.ConfigTmplateName,
                    LogDate = DTOConverter.FromDateTimeNullable(inDBAccess.SendDatetime)
                };
            }

            return converted;
        }

        /// <summary>
        /// 設定適用ログ詳細をエンティティからDTOに変換します。
        /// </summary>
        /// <param name="xmlFlag">xml取得フラグ</param>
        /// <param name="inDBAccess">設定適用ログ詳細のエンティティ</param>
        /// <returns>変換後の設定適用ログ詳細のDTO</returns>
        public static DTO.ConfigApplyDetailLog ToConfigApplyDetailLog(bool xmlFlag, Entity.ConfigSendLogDetail inDBAccess)
        {
            // This reverses the MAC handling in FromConfigApplyDetailLog: the prefix is stripped,
            // the colons are removed, then the prefix is restored. So "USB_MAC_00:11:22:33:44:55"
            // becomes "USB_MAC_001122334455".
            string mac = inDBAccess.Mac;
            bool isUsb = false;
            if (!string.IsNullOrWhiteSpace(mac) && mac.StartsWith(USBPREFIX + MACPREFIX))
            {
                isUsb = true;
                mac = mac.Replace(USBPREFIX + MACPREFIX, "");
            }

            // DeleteSeparator needs a non-null MAC. An empty stored MAC, as written by
            // FromConfigApplyDetailLog, comes back as null, and a stored "USB_MAC_" comes back as
            // "USB_MAC_".
            DTO.ConfigApplyDetailLog converted;
            // The two branches differ only in DetailLogXml and XmlSaveFormat, which are copied
            // only when xmlFlag is true.
            if (xmlFlag)
            {
                converted = new DTO.ConfigApplyDetailLog()
                {
                    DetailLogId = inDBAccess.Id.ToString(),
                    LogId = inDBAccess.ConfigSendLogId.ToString(),
                    Mac = isUsb ? USBPREFIX + MACPREFIX + DTOConverter.DeleteSeparator(mac) : DTOConverter.DeleteSeparator(mac),
                    DetailLogXml = inDBAccess.ConfigXml,
                    XmlSaveFormat = inDBAccess.XmlSaveFormat,
                    Sn = inDBAccess.Sn
                };
            }
            else
            {
                converted = new DTO.ConfigApplyDetailLog()
                {
                    DetailLogId = inDBAccess.Id.ToString(),
                    LogId = inDBAccess.ConfigSendLogId.ToString(),
                    Mac = isUsb ? USBPREFIX + MACPREFIX + DTOConverter.DeleteSeparator(mac) : DTOConverter.DeleteSeparator(mac),
                    Sn = inDBAccess.Sn
                };
            }

            return converted;
        }
    }
}
