/*
 * Maps alert data between the DTOs and the stored entities in both directions. On the DTO side ids
 * are text and the mail fields sit in a nested Mail object. On the entity side ids are longs and
 * the mail fields are flat columns. The From methods parse ids with a fallback to 0 and the To
 * methods write them back as decimal text. Timestamps pass through DTOConverter's compact UTC
 * layout yyyyMMddTHHmmss, which lets an alert log read back in the same form it was written. There
 * is no shared state, so the methods can be called in any order.
 */
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// アラートサービス用のコンバータクラスです。
    /// </summary>
    static class AlertServiceDTOConverter
    {
        /// <summary>
        /// AlertDataのDTOをアラートテンプレートのエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">AlertDataのDTO</param>
        /// <returns>AlertData</returns>
        public static AlertTemplate FromAlertData(AlertData inDTO)
        {
            // TryParse leaves alertId at 0 when AlertId is null, empty or not a whole number, so
            // "42" becomes 42 and "abc" becomes 0 without throwing.
            long alertId = 0;
            long.TryParse(inDTO.AlertId, out alertId);

            // AlertType is an int on the DTO and is stored as its decimal text, which ToAlertData
            // turns back with int.Parse. Mail is dereferenced three times, so the DTO must carry a
            // non-null Mail.
            AlertTemplate converted = new AlertTemplate()
            {
                Id = alertId,
                TemplateName = inDTO.AlertName,
                AlertType = inDTO.AlertType.ToString(),
                MailAddress = inDTO.Mail.Address,
                MailSubject = inDTO.Mail.Subject,
                MailBody = inDTO.Mail.Body,
                SendSameAlertAgainInterval = inDTO.SendSameAlertAgainInterval
            };

            return converted;
        }

        /// <summary>
        /// AlertSubscriptionGroupのDTOをアラートグループのエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">AlertSubscriptionGroupのDTO</param>
        /// <returns>AlertSubscriptionGroup</returns>
        public static AlertGroup FromAlertSubscriptionGroup(AlertSubscriptionGroup inDTO)
        {
            // AlertId falls back to 0 on bad text. GroupId below uses long.Parse, which throws on
            // null or non-numeric input, so a group id is required while the alert id is not.
            long alertId = 0;
            long.TryParse(inDTO.AlertId, out alertId);
            
            AlertGroup converted = new AlertGroup()
            {
                AlertTemplateId = alertId,
                GroupId = long.Parse(inDTO.GroupId)
            };

            return converted;
        }

        /// <summary>
        /// AlertLogIdPartsをそのまま返却します。
        /// </summary>
        /// <param name="inDTO">AlertLogIdPartsのDTO</param>
        /// <returns>アラートログID</returns>
        public static AlertLogIdParts FromAlertLogIdParts(AlertLogIdParts inDTO)
        {
            // A new instance is built with only AlertLogId copied from the input, so the result
            // and the input are separate objects.
            AlertLogIdParts converted = new AlertLogIdParts()
            {
                AlertLogId = inDTO.AlertLogId
            };

            return converted;

        }

        /// <summary>
        /// AlertLogのDTOをアラートログのエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">AlertLogのDTO</param>
        /// <returns>アラートログのエンティティ</returns>
        public static Entity.AlertLog FromAlertLog(DTO.AlertLog inDTO)
        {
            // The log id gets the same 0 fallback as the other From methods.
            long alertLogId = 0;
            long.TryParse(inDTO.AlertLogId, out alertLogId);

            // CreateDate must be blank, which gives a null CreatedDatetime, or in the compact
            // yyyyMMddTHHmmss layout read as UTC; any other layout makes the parse throw. Mail
            // must be non-null.
            Entity.AlertLog converted = new Entity.AlertLog()
            {
                Id = alertLogId,
                AlertTemplateName = inDTO.AlertTemplateName,
                CreatedDatetime = DTOConverter.ToUtcNullable(inDTO.CreateDate),
                MailAddress = inDTO.Mail.Address,
                MailSubject = inDTO.Mail.Subject,
                MailBody = inDTO.Mail.Body,
                Modelname = inDTO.ModelName,
                Ip = inDTO.Ip,
                Mac = inDTO.Mac,
                Sn = inDTO.SN
            };

            return converted;
        }

        /// <summary>
        /// AlertDataを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">アラートテンプレートのグループコンテナ</param>
        /// <returns>AlertData</returns>
        public static AlertData ToAlertData(AlertTemplateGroupContainer inDBAccess)
        {
            // This is the reverse of FromAlertData, plus SubscriberCount taken from the
            // container's AlertGroupCount. AlertType must hold integer text or int.Parse throws.
            // An id that fell back to 0 comes out as "0", not as the text it was parsed from.
            var converted = new AlertData()
            {
                AlertId = inDBAccess.AlertTemplate.Id.ToString(),
                AlertName = inDBAccess.AlertTemplate.TemplateName,
                AlertType = int.Parse(inDBAccess.AlertTemplate.AlertType),
                SubscriberCount = inDBAccess.AlertGroupCount,
                Mail = new MailInformation()
                {
                    Address = inDBAccess.AlertTemplate.MailAddress,
                    Subject = inDBAccess.AlertTemplate.MailSubject,
                    Body = inDBAccess.AlertTemplate.MailBody
                },
                SendSameAlertAgainInterval = inDBAccess.AlertTemplate.SendSameAlertAgainInterval
            };
            return converted;
        }

        /// <summary>
        /// AlertDataを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">アラートテンプレート</param>
        /// <returns>AlertData</returns>
        public static AlertData ToAlertData(AlertTemplate inDBAccess)
        {
            // The mapping is the same as in the container overload, except that SubscriberCount is
            // not set and keeps its default.
            var converted = new AlertData()
            {
                AlertId = inDBAccess.Id.ToString(),
                AlertName = inDBAccess.TemplateName,
                AlertType = int.Parse(inDBAccess.AlertType),
                Mail = new MailInformation()
                {
                    Address = inDBAccess.MailAddress,
                    Subject = inDBAccess.MailSubject,
                    Body = inDBAccess.MailBody
                },
                SendSameAlertAgainInterval = inDBAccess.SendSameAlertAgainInterval
            };
            return converted;
        }

        /// <summary>
        /// AlertSubscriptionGroupを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">アラートとグループのコンテナ</param>
        /// <returns>AlertSubscriptionGroup</returns>
        public static AlertSubscriptionGroup ToAlertSubscriptionGroup(AlertGroupDeviceContainer inDBAccess)
        {
            // Both numeric ids are turned into decimal strings, and DeviceCount is copied from the
            // container.
            var converted = new AlertSubscriptionGroup()
            {
                AlertId = inDBAccess.AlertGroup.AlertTemplateId.ToString(),
                GroupId = inDBAccess.AlertGroup.GroupId.ToString(),
                DeviceCount = inDBAccess.DeviceCount
            };
            return converted;
        }

        /// <summary>
        /// アラートログのエンティティから抽出に必要な情報を作成します。
        /// </summary>
        /// <param name="inDBAccess">アラートログのエンティティ</param>
        /// <returns>アラートログID</returns>
        public static AlertLogIdParts ToAlertLogIdParts(Entity.AlertLog inDBAccess)
        {
            // Only the id is carried, as text.
            var converted = new AlertLogIdParts()
            {
                AlertLogId = inDBAccess.Id.ToString(),
            };
            return converted;
        }

        /// <summary>
        /// アラートログ変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">アラートログのエンティティ</param>
        /// <returns>変換後のアラートログ</returns>
        public static DTO.AlertLog ToAlertLog(Entity.AlertLog inDBAccess)
        {
            // A null CreatedDatetime gives a null CreateDate. Any other value is moved to UTC and
            // written as yyyyMMddTHHmmss, so it parses back through FromAlertLog. The flat mail
            // columns are regrouped into a new MailInformation.
            var converted = new DTO.AlertLog()
            {
                AlertLogId = inDBAccess.Id.ToString(),
                AlertTemplateName = inDBAccess.AlertTemplateName,
                CreateDate = DTOConverter.FromDateTimeNullable(inDBAccess.CreatedDatetime),
                Mail = new MailInformation()
                {
                    Address = inDBAccess.MailAddress,
                    Subject = inDBAccess.MailSubject,
                    Body = inDBAccess.MailBody
                },
                ModelName = inDBAccess.Modelname,
                Ip = inDBAccess.Ip,
                Mac = inDBAccess.Mac,
                SN = inDBAccess.Sn
            };
            return converted;
        }

    }
}
