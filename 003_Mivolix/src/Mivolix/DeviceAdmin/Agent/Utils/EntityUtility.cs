/*
 * Uses reflection to map between snake_case database names and PascalCase .NET names. It derives
 * table and column names from entity types, and it creates, copies and clears entities one public
 * property at a time. For example, GetTableName on an AppSetting instance yields "app_setting".
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    internal static class EntityUtility
    {
        public static string ColumnNameToPropertyName(string columnName)
        {
            if (String.IsNullOrEmpty(columnName))
            {
                return columnName;
            }

            // Lowercases the whole name first, then uppercases the first character and each
            // character after an underscore while dropping the underscore: "app_setting" gives
            // "AppSetting", and "USER_ID" gives "UserId".
            return Regex.Replace(columnName.ToLower(), @"(^|_)(.)", m => m.Groups[2].Value.ToUpper());
        }

        public static string PropertyNameToColumnName(string propertyName)
        {
            if (String.IsNullOrEmpty(propertyName))
            {
                return propertyName;
            }

            // Inserts an underscore before every capital except the first character, so each
            // capital in a run is split: "AppSetting" becomes "app_setting", but "UserID" becomes
            // "user_i_d".
            string columnName = Regex.Replace(propertyName, @"(?<=.)([A-Z])", "_$1");
            columnName = columnName.ToLower();

            return columnName;
        }

        public static string[] GetTableNames(params Type[] types)
        {
            var tableNames = new List<string>();

            foreach (var type in types)
            {
                // Types that do not implement IDatabaseEntity are skipped without notice, so the
                // result can be shorter than the input.
                if (type.GetInterfaces().Where(a => a == typeof(IDatabaseEntity)).Count() > 0)
                {
                    tableNames.Add(PropertyNameToColumnName(type.Name));
                }
            }

            return tableNames.ToArray();
        }

        public static string GetTableName<T>(T entity = default(T)) where T : IDatabaseEntity
        {
            // A given instance's runtime type wins over T, so a derived entity yields its own
            // table name.
            return PropertyNameToColumnName((entity == null) ? typeof(T).Name : entity.GetType().Name);
        }

        public static IEnumerable<String> GetColumnNames<T>(T entity = default(T)) where T : IDatabaseEntity
        {
            // Every public property is mapped, whether or not it is a column, and the sequence is
            // evaluated lazily.
            return ((entity == null) ? typeof(T) : entity.GetType()).GetProperties().Select(a => PropertyNameToColumnName(a.Name));
        }

        /// <summary>
        /// Builds a new instance of the runtime type through its parameterless constructor. When a
        /// default entity is given and isUseDefault is true, it copies every public property from
        /// that entity; with no default entity it returns an untouched new instance.
        /// </summary>
        public static T Create<T>(T defaultEntity = default(T), bool isUseDefault = true) where T : IDatabaseEntity
        {
            Type type = (defaultEntity == null) ? typeof(T) : defaultEntity.GetType();
            if (defaultEntity == null)
            {
                isUseDefault = false;
            }

            T entity = (T)Activator.CreateInstance(type);

            if (isUseDefault && defaultEntity != null)
            {
                foreach (var props in type.GetProperties())
                {
                    props.SetValue(entity, props.GetValue(defaultEntity, null), null);
                }
            }

            return entity;
        }

        public static void Copy<S, D>(S srcEntity, D dstEntity)
            where S : class
            where D : class
        {
            var srcProps = srcEntity.GetType().GetProperties();
            var dstProps = dstEntity.GetType().GetProperties();

            // Properties are paired by name alone, so same-named properties on the two types need
            // assignable value types.
            var propses = (from s in srcProps
                           join d in dstProps on s.Name equals d.Name
                           select new { src = s, dst = d });
            foreach (var props in propses)
            {
                props.dst.SetValue(dstEntity, props.src.GetValue(srcEntity, null), null);
            }
        }

        /// <summary>
        /// Resets each public property in place by its type: strings and other reference types
        /// become null, int and long become 0, and other structs get a newly created default. It
        /// returns the same instance.
        /// </summary>
        public static T Clear<T>(T entity) where T : IDatabaseEntity
        {
            foreach (var props in entity.GetType().GetProperties())
            {
                var type = props.PropertyType;

                if (type == typeof(string))
                {
                    props.SetValue(entity, null, null);
                }
                else if (type == typeof(int))
                {
                    props.SetValue(entity, 0, null);
                }
                else if (type == typeof(System.Int64))
                {
                    props.SetValue(entity, 0, null);
                }
                else if (type == typeof(Nullable<>))
                {
                    props.SetValue(entity, null, null);
                }
                else if (type.IsClass || type.IsInterface)
                {
                    props.SetValue(entity, null, null);
                }
                else
                {   // 構造体
                    props.SetValue(entity, Activator.CreateInstance(type), null);
                }
            }

            return entity;
        }
    }
}
