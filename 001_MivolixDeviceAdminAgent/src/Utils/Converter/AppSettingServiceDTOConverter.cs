/*
 * Maps application settings and view settings between their DTO form, which carries the id as
 * text, and their entity form, which carries it as a long. Options, Name and Xml are copied
 * unchanged in both directions, and no state is kept between calls.
 */
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// AppSettingサービス用のコンバータクラスです。
    /// </summary>
    static class AppSettingServiceDTOConverter
    {

        /// <summary>
        /// AppSettingのDTOをエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">AppSettingのDTO</param>
        /// <returns>AppSetting</returns>
        public static Entity.AppSetting FromAppSetting(DTO.AppSetting inDTO)
        {
            // TryParse leaves appSettingId at 0 when Id is null, empty or not a whole number, so
            // "7" maps to 7 and "abc" maps to 0 instead of throwing.
            long appSettingId = 0;
            long.TryParse(inDTO.Id, out appSettingId);

            var converted = new Entity.AppSetting()
            {
                Id = appSettingId,
                Options = inDTO.Options
            };

            return converted;
        }

        /// <summary>
        /// ViewSettingのDTOをエンティティに変換します。
        /// </summary>
        /// <param name="inDTO">ViewSettingのDTO</param>
        /// <returns>ViewSetting</returns>
        public static ViewSetting FromViewSettingData(ViewSettingData inDTO)
        {
            // The view setting id gets the same 0 fallback, and Name and Xml are copied without
            // being checked.
            long viewSettingId = 0;
            long.TryParse(inDTO.Id, out viewSettingId);

            var converted = new ViewSetting()
            {
                Id = viewSettingId,
                Name = inDTO.Name,
                Xml = inDTO.Xml
            };

            return converted;
        }

        /// <summary>
        /// AppSettingのエンティティをDTOに変換します。
        /// </summary>
        /// <param name="inDBAccess">AppSettingのエンティティ</param>
        /// <returns>変換後のAppSetting</returns>
        public static DTO.AppSetting ToAppSetting(Entity.AppSetting inDBAccess)
        {
            // The long id is written back as decimal text, so an entity built from an Id of "abc"
            // comes back with Id "0".
            var converted = new DTO.AppSetting()
            {
                Id = inDBAccess.Id.ToString(),
                Options = inDBAccess.Options
            };

            return converted;
        }

        /// <summary>
        /// ViewSettingのエンティティをDTOに変換します。
        /// </summary>
        /// <param name="inDBAccess">ViewSettingのエンティティ</param>
        /// <returns>変換後のViewSetting</returns>
        public static ViewSettingData ToViewSettingData(ViewSetting inDBAccess)
        {
            // This mirrors FromViewSettingData. The XML string passes through as a plain string
            // and is never parsed.
            var converted = new ViewSettingData()
            {
                Id = inDBAccess.Id.ToString(),
                Name = inDBAccess.Name,
                Xml = inDBAccess.Xml
            };

            return converted;
        }
    }
}
