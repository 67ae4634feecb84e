/*
 * Holds one auto-sorting rule: a group id, an AND/OR link, a target item, a match mode and the
 * text to match. It derives from ViewModelBase so that four of its properties can announce changes
 * through RaisePropertyChanged. Each of those four stores its backing field first and then raises
 * the event under its own name, so a listener reading the property sees the new value.
 */
using ElnoVan.Common;

namespace ElnoVan
{
    /// <summary>
    /// 自動分類設定
    /// </summary>
    public class AutoSortingGroup : ViewModelBase
    {
        #region Public Constructors
        public AutoSortingGroup()
        {
            // GroupID is a plain auto-property, so setting it, here or later, raises no change
            // notification, unlike the four properties below.
            GroupID = "0";
            AndOr = (int)ONOFF.OFF;
            TargetItem = (int)ONOFF.OFF;
            Condition = (int)ONOFF.OFF;
            Value = "0";
        }
        #endregion

        #region Public Properties
        /// <summary>
        ///  グループの識別子
        /// </summary>
        public string GroupID { get; set; }

        private int andor;
        /// <summary>
        ///  <0> AND, <1> OR
        /// </summary>
        public int AndOr
        {
            get
            {
                return andor;
            }
            set
            {
                andor = value;
                // The string must match the property name exactly, or a listener keyed on "AndOr"
                // never sees the change.
                RaisePropertyChanged("AndOr");
            }
        }

        private int targetItem;
        /// <summary>
        ///  ターゲットアイテム
        /// </summary>
        public int TargetItem
        {
            get
            {
                return targetItem;
            }
            set
            {
                targetItem = value;
                RaisePropertyChanged("TargetItem");
            }
        }

        private int condition;
        /// <summary>
        ///  <0> 部分一致, <1> 完全一致
        /// </summary>
        public int Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
                RaisePropertyChanged("Condition");
            }
        }

        /// <summary>
        /// The backing field is named conditionValue, but the property and the event name are both
        /// "Value".
        /// </summary>
        private string conditionValue;
        /// <summary>
        /// 実際に検索する文字列
        /// </summary>
        public string Value
        {
            get
            {
                return conditionValue;
            }
            set
            {
                conditionValue = value;
                RaisePropertyChanged("Value");
            }
        }
        #endregion
    }
}
