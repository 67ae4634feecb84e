/*
 * Maps between database naming and C# naming by reflection over entity types.
 * ColumnNameToPropertyName and PropertyNameToColumnName convert between snake_case table or column
 * names and PascalCase class or property names. The table and column helpers apply that conversion
 * to a type's name and public properties. The remaining methods create, copy and reset entity
 * instances through reflection, working on each object's runtime type rather than only the
 * declared generic type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;

using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    static class EntityUtility
    {
        #region table/column property name change method
        /// <summary>
        /// テーブル名/カラム名からプロパティ名に変更する
        /// </summary>
        public static string ColumnNameToPropertyName(string columnName)
        {
            // The name is lowercased first; then the first character and each character after an
            // underscore are uppercased and the underscore is dropped, so "DEVICE_INFO" becomes
            // "DeviceInfo".
            return string.IsNullOrEmpty(columnName) ? columnName : Regex.Replace(
                columnName.ToLowerInvariant(),
                "(^|_)(.)",
                m => m.Groups[2].Value.ToUpperInvariant());
        }

        /// <summary>
        /// プロパティ名からテーブル名/カラム名に変更する
        /// </summary>
        public static string PropertyNameToColumnName(string propertyName)
        {
            // The lookbehind skips the first character, so "DeviceInfo" becomes "device_info";
            // consecutive capitals are split one at a time, so "IPAddress" becomes "i_p_address",
            // which does not convert back to the same name.
            return string.IsNullOrEmpty(propertyName) ? propertyName : Regex.Replace(
                propertyName,
                "(?<=.)([A-Z])",
                "_$1").ToLowerInvariant();
        }
        #endregion

        #region Get Table Name
        /// <summary>
        /// 引数にセットされているインスタンスのテーブル名を取得する
        /// </summary>
        public static string[] GetTableNames(params Type[] types)
        {
            var tableNames = new List<string>();

            foreach (var entity in types)
            {
                // Types that do not implement IDatabaseEntity are skipped without error, so the
                // result can be shorter than types.
                if (entity.GetInterfaces().Where(a => a == typeof(IDatabaseEntity)).Count() > 0)
                {
                    tableNames.Add(PropertyNameToColumnName(entity.Name));
                }
            }

            return tableNames.ToArray();
        }

        public static string GetTableName<T>(T entity = default) where T : IDatabaseEntity
        {
            // A supplied instance's runtime type takes precedence over T, so a derived entity
            // yields its own table name.
            var entityType = (entity == null) ? typeof(T) : entity.GetType();

            return PropertyNameToColumnName(entityType.Name);
        }
        #endregion

        #region Get Column Name
        /// <summary>
        /// テーブルのカラム名の取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity">カラム名を取得したいオブジェクト</param>
        public static IEnumerable<string> GetColumnNames<T>(T entity = default) where T : IDatabaseEntity
        {
            var entityType = (entity == null) ? typeof(T) : entity.GetType();

            // The Select is deferred, so the names are produced only when the sequence is
            // enumerated.
            return entityType.GetProperties().Select(a => PropertyNameToColumnName(a.Name));
        }
        #endregion

        #region Copy entity method
        /// <summary>
        /// Entityのインスタンスを作成する
        /// </summary>
        /// <typeparam name="T">Entityの型</typeparam>
        /// <param name="defaultEntity">defaultEntityに指定したEntityの値で初期化する。</param>
        /// <param name="isUseDefault">デフォルトEntityのパラメータを使うかどうか</param>
        /// <returns>Entityのインスタンス</returns>
        public static T Create<T>(T defaultEntity = default, bool isUseDefault = true) where T : IDatabaseEntity
        {
            var entityType = (defaultEntity == null) ? typeof(T) : defaultEntity.GetType();
            if (defaultEntity == null)
            {
                isUseDefault = false;
            }
            // Activator.CreateInstance needs a public parameterless constructor on the entity
            // type.
            var entity = (T)Activator.CreateInstance(entityType);

            if ((isUseDefault == true) && (defaultEntity != null))
            {
                // Values are assigned as read, so reference-type properties on the new entity
                // refer to the same objects as those on defaultEntity.
                foreach (var srcProperty in entityType.GetProperties())
                {
                    srcProperty.SetValue(
                        entity,
                        srcProperty.GetValue(defaultEntity, null),
                        null);
                }
            }

            return entity;
        }

        /// <summary>
        /// プロパティの値のコピー
        /// </summary>
        /// <typeparam name="S">source entity type</typeparam>
        /// <typeparam name="D">destination entity type</typeparam>
        /// <param name="srcEntity">source entity</param>
        /// <param name="dstEntity">destination entity</param>
        public static void Copy<S, D>(S srcEntity, D dstEntity) where S : class where D : class
        {
            PropertyInfo[] src = srcEntity.GetType().GetProperties();
            PropertyInfo[] dst = dstEntity.GetType().GetProperties();

            // Only properties with the same name on both runtime types are copied; all others on
            // the destination are left untouched.
            foreach (var propertySet in src.Join(dst, s => s.Name, d => d.Name, (s, d) => new { src = s, dst = d }))
            {
                propertySet.dst.SetValue(dstEntity, propertySet.src.GetValue(srcEntity, null), null);
            }
        }

        public static T Clear<T>(T entity) where T :IDatabaseEntity
        {
            foreach (var entityProperty in entity.GetType().GetProperties())
            {
                var Type = entityProperty.PropertyType;
                // Strings, classes and interfaces are set to null, int and long to zero, and other
                // value types to the instance from Activator.CreateInstance, such as false for
                // bool or DateTime.MinValue for DateTime.
                if (Type == typeof(string))
                {
                    entityProperty.SetValue(entity, null, null);
                }else if(Type == typeof(int))
                {
                    entityProperty.SetValue(entity,0,null);
                }else if(Type == typeof(long))
                {
                    entityProperty.SetValue(entity,0L,null);
                }else if(Type == typeof(Nullable<>))
                {
                    entityProperty.SetValue(entity,null,null);
                }else if(Type.IsClass || Type.IsInterface)
                {
                    entityProperty.SetValue(entity,null,null);
                }else
                {
                    entityProperty.SetValue(entity, Activator.CreateInstance(Type),null);
                }
            }
            // The same instance is reset in place and then returned.
            return entity;
        }

        #endregion
    }
}
