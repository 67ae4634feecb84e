/*
 * Reflection and time helpers for device data. One checks whether any public property tagged with
 * a consumables or page-count info type holds a value. The others test whether two timestamps lie
 * within a number of seconds of each other, applied to a device's acquisition and consumables
 * dates with a fixed 600-second window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// 情報取得情報種別による機器情報ユーティリティクラス
    /// </summary>
    public class DeviceDataUtility
    {
        #region "local variable"

        /// <summary>
        /// Info type codes are matched against InfoTypeAttribute.Property; ConsumablesCheckTimeout
        /// is in seconds.
        /// </summary>
        private const int InfoType_InnerControl = 0;
        private const int InfoType_Basic = 1;
        private const int InfoType_Consumables = 2;
        private const int InfoType_PageCount = 3;
        private const int ConsumablesCheckTimeout = 600;

        #endregion

        #region "Private method"

        /// <summary>
        /// True when any InfoTypeAttribute on the property has a Property value contained in
        /// targetList.
        /// </summary>
        static private bool checkInfoType(PropertyInfo info, List<int> targetList)
        {

            var customAttrs = info.GetCustomAttributes(false);
            foreach (Attribute item in customAttrs)
            {
                if (item is InfoTypeAttribute)
                {
                    var infoTypeAttr = item as InfoTypeAttribute;
                    if (targetList.Contains(infoTypeAttr.Property))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region "Public staic method"
        /// <summary>
        /// 消耗品情報取得用メソッド
        /// </summary>
        /// <param name="dataClass">機能データクラス</param>
        /// <returns></returns>
        static public bool IsGettableConsumablesInfo(object dataClass)
        {
            if (dataClass == null)
            {
                return false;
            }

            var dataType = dataClass.GetType();
            var infoList = dataType.GetProperties();

            var targetInfoTypeList = new List<int>() { InfoType_Consumables, InfoType_PageCount };

            // The filter is lazy, so properties are checked one by one and the loop stops at the
            // first tagged property whose value is not null.
            var targetList = infoList.Where(p => checkInfoType(p, targetInfoTypeList));

            foreach (var item in targetList)
            {
                if (item.GetValue(dataClass) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 比較対象時刻差分取得
        /// </summary>
        /// <param name="dtBase">比較基準</param>
        /// <param name="dtTarget">比較対象</param>
        /// <param name="span">差分時間秒</param>
        /// <returns>true:比較対象が差分未満、false:差分以上</returns>
        static public bool CheckDateTimeSpan(DateTime dtBase, DateTime dtTarget, int span)
        {
            // The absolute difference makes argument order irrelevant, and the bound is inclusive:
            // with span 600, a 600-second gap returns true and a 601-second gap returns false.
            var diff = dtBase - dtTarget;
            if (span < Math.Abs(diff.TotalSeconds))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 消耗品情報の取得時間差分チェック
        /// </summary>
        /// <param name="dataClass">機能データクラス</param>
        /// <returns></returns>
        static public bool CheckConsumablesDateTimeSpan(DataGridDevice dataClass)
        {
            if (dataClass == null)
            {
                return false;
            }
            // A missing date on either side reports false, the same as a gap that is too large.
            if (dataClass.AcquiredDate == null || dataClass.ConsumablesDate == null)
            {
                return false;
            }

            return CheckDateTimeSpan(dataClass.AcquiredDate.Value, dataClass.ConsumablesDate.Value, ConsumablesCheckTimeout);
        }

        #endregion

    }
}
