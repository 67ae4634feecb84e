/*
 * Reports whether two objects differ in any public property that the second object actually sets,
 * using reflection to pair properties by name. A property that is null on compareInfo is skipped.
 * A null on baseInfo against a non-null value counts as a difference. Values of different runtime
 * types are treated as equal.
 */
using System;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    static class ComparisonUtility
    {
        #region Public
        /// <summary>
        /// <para>比較対象クラスのプロパティと比較元クラスのプロパティを比較する。</para>
        /// <para>比較元クラスのプロパティがnull値の場合は処理しない。</para>
        /// <para>比較対象クラスのプロパティがnull値は「等しくない」と判定。</para>
        /// <para>比較対象クラスと比較対象クラスと比較対象クラスは同一クラスとして扱う。</para>
        /// </summary>
        /// <typeparam name="T">比較対象クラス</typeparam>
        /// <param name="baseInfo">比較対象クラスのインスタンス</param>
        /// <param name="compareInfo">比較元クラスのインスタンス</param>
        /// <returns>true：「等しくない」項目が存在する、false：「等しくない」項目が存在しない</returns>
        public static bool IsDifferentPropertyValue<T>(T baseInfo, T compareInfo)
        {
            // If either argument is null, the method returns false, meaning no difference is
            // reported.
            if ((baseInfo == null) || (compareInfo == null))
            {
                return false;
            }

            bool result = false;
            PropertyInfo[] baseInfoPropertyList = baseInfo.GetType().GetProperties();
            PropertyInfo[] compareInfoPropertyList = compareInfo.GetType().GetProperties();

            foreach (PropertyInfo baseInfoProperty in baseInfoPropertyList)
            {
                // Properties are matched by name across each object's runtime type, so a property
                // that exists on baseInfo but not on compareInfo is never compared.
                foreach (PropertyInfo compareInfoProperty in compareInfoPropertyList)
                {
                    object baseFarmInfoPropertyValue = baseInfoProperty.GetValue(baseInfo, null);
                    object compareInfoPropertyValue = compareInfoProperty.GetValue(compareInfo, null);

                    // A same-named property whose source value is null is not processed.
                    if (baseInfoProperty.Name.Equals(compareInfoProperty.Name) && (compareInfoPropertyValue == null))
                    {
                        break;
                    }

                    if (!baseInfoProperty.Name.Equals(compareInfoProperty.Name))
                    {
                        continue;
                    }

                    // Only baseFarmInfoPropertyValue can be null here, because a null compare
                    // value has already broken out of the loop above.
                    if ((baseFarmInfoPropertyValue == null) || (compareInfoPropertyValue == null))
                    {
                        result = true;
                        break;
                    }

                    // Values whose runtime types differ, such as an int and a long, are not
                    // reported as different.
                    if (baseFarmInfoPropertyValue.GetType() != compareInfoPropertyValue.GetType())
                    {
                        break;
                    }
                    if (baseFarmInfoPropertyValue.Equals(compareInfoPropertyValue))
                    {
                        break;
                    }

                    result = true;
                    break;
                }

                // The scan stops at the first difference found.
                if (result)
                {
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
