/*
 * Supplies the Xceed PropertyGrid plumbing for showing device data: extra grid properties on the
 * partial PropertyGridDevice class, tagging attributes, a wrapping property descriptor, a
 * read-only text editor and one-way value converters. ExtendTypeConverter.GetProperties wraps each
 * descriptor of an instance in ExtendPropertyDescriptor. When the grid asks that wrapper for a
 * category, display name, description or visibility, it looks the stored key up in Resources,
 * falling back to the key itself where coded. For a category, the result then goes through a
 * paper-size rename driven by the current OptionSettings value. The converters turn numeric codes
 * into resource text, and their ConvertBack never writes back to the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Globalization;

using ElnoVan.Properties;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using ElnoVan.View;
using Microsoft.Win32;

using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

using log4net;
using System.Reflection;

namespace ElnoVan.ViewModel
{
    public partial class PropertyGridDevice
    {
        /// <summary>
        /// Category and DisplayName hold resource keys rather than visible text, and PropertyOrder
        /// sets the position among the properties of that category. ExtendPropertyDescriptor
        /// resolves these keys and shows the key itself when no resource string exists.
        /// ReadOnlyTextEditor shows the value as a plain TextBlock. InfoType tags the property with
        /// the JobData kind.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2654")]
        [PropertyOrder(7)]
        [InfoType((int)DataInfoAttribute.DataInfoType.JobData)]
        public int? ResettableTotalPrintedLengthByinch1 { get; set; }

        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2656")]
        [PropertyOrder(8)]
        [InfoType((int)DataInfoAttribute.DataInfoType.JobData)]
        public int? ResettableTotalPrintedLengthByinch2 { get; set; }

        /// <summary>
        /// Same pattern as the two counters above, in the same category at order 9, tagged as
        /// JobData.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2660")]
        [PropertyOrder(9)]
        [InfoType((int)DataInfoAttribute.DataInfoType.JobData)]
        public int? TotalCR { get; set; }

        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2661")]
        [PropertyOrder(10)]
        [InfoType((int)DataInfoAttribute.DataInfoType.JobData)]
        public int? TotalAutoCut { get; set; }

        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("Index2662")]
        [PropertyOrder(11)]
        [InfoType((int)DataInfoAttribute.DataInfoType.JobData)]
        public int? InkPathValve { get; set; }

        /// <summary>
        /// Unlike its neighbours, this display-name key is written in capitals. It is still only a
        /// key: if Resources has no entry for it, the grid shows FLOWPATHCOUNTVALUE literally.
        /// </summary>
        [Editor(typeof(ReadOnlyTextEditor), typeof(ReadOnlyTextEditor))]
        [Category("Index2650")]
        [DisplayName("FLOWPATHCOUNTVALUE")]
        [PropertyOrder(12)]
        [InfoType((int)DataInfoAttribute.DataInfoType.JobData)]
        public int? FlowPathCountValue { get; set; }

        /// <summary>
        /// No Editor attribute is set, so the grid picks its default editor for int? instead of the
        /// read-only TextBlock used above. This property is tagged MfpData instead of JobData.
        /// </summary>
        [Category("Index2650")]
        [DisplayName("Index2663")]
        [PropertyOrder(13)]
        [InfoType((int)DataInfoAttribute.DataInfoType.MfpData)]
        public int? PaperRemainingLevel { get; set; }

        /// <summary>
        /// Index993 どのユーザーグループに属しているか
        /// </summary>
        [Category("Index7")]
        [DisplayName("GENERAL_SPACE")]
        [PropertyOrder(990)]
        [InfoType((int)DataInfoAttribute.DataInfoType.Extend)]
        public bool? IsBelongingUserGroup { get; set; }

        /// <summary>
        /// Shares the GENERAL_SPACE display-name key with IsBelongingUserGroup but sits in a
        /// different category, Index272. Order 1000 is the highest order declared in this file.
        /// </summary>
        [Category("Index272")]
        [DisplayName("GENERAL_SPACE")] // 空
        [PropertyOrder(1000)]
        [InfoType((int)DataInfoAttribute.DataInfoType.Extend)]
        public string RegisteredAlert { get; set; }
    }

    /// <summary>
    /// strLangCode is a public mutable static field, so any code can read or overwrite it, and no
    /// synchronization guards it.
    /// </summary>
    public static class CommonResources
    {
        public static string strLangCode = "";
    }

    /// <summary>
    /// Plain data holder that pairs an image with a tag string, with no logic of its own.
    /// </summary>
    public class PanelButton
    {
        public BitmapImage img { get; set; }
        public string tags { get; set; }
    }
    /*-------------------------------------
     * カテゴリーの表記言語をresourceによって
     * よみかえて順序をかえる
     *-------------------------------------*/
    public class ExtendCategoryOrderAttribute : CategoryOrderAttribute
    {
        /// <summary>
        /// Leaves the category name and order at whatever the base default constructor gives.
        /// </summary>
        public ExtendCategoryOrderAttribute()
            : base()
        {
        }

        /// <summary>
        /// The category name is resolved through getCustomString before the base sees it. The order
        /// therefore binds to the localized category text the grid displays, not to the raw
        /// resource key.
        /// </summary>
        public ExtendCategoryOrderAttribute(string categoryName, int order)
            : base(getCustomString(categoryName), order)
        {
        }

        private static string getCustomString(string categoryName)
        {
            // ResourceManager.GetString returns null for an unknown key. The check below treats
            // null and empty alike and keeps the key, so "Index2650" with no entry stays
            // "Index2650".
            string customString = Resources.ResourceManager.GetString(categoryName);

            if (string.IsNullOrEmpty(customString))
            {
                customString = categoryName;
            }

            return customString;
        }
    }

    /// <summary>
    /// Holds one int tag per property. The constructor argument is exposed through the getter named
    /// Property. The properties above pass DataInfoAttribute.DataInfoType values cast to int, not
    /// the InformationType constants.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InfoTypeAttribute : Attribute
    {
        private readonly int _value;
        public InfoTypeAttribute(int Value)
        {
            _value = Value;
        }
        public int Property
        {
            get { return _value; }
        }
        /// <summary>
        /// Two int constants (General = 1, Toner = 2) nested in the attribute. Nothing shown here
        /// passes them.
        /// </summary>
        public static class InformationType
        {
            public const int General = 1;
            public const int Toner = 2;
        }
    }

    /// <summary>
    /// Same shape as InfoTypeAttribute but carries a string, again exposed through a getter named
    /// Property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExtendAttribute : Attribute
    {
        private readonly string _value;
        public ExtendAttribute(string Value)
        {
            _value = Value;
        }
        public string Property
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Replaces each property descriptor of an object with an ExtendPropertyDescriptor, so that any
    /// caller of GetProperties sees localized names and the browsable-property filtering.
    /// </summary>
    public class ExtendTypeConverter : TypeConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters)
        {
            // Passing null creates an empty collection that Add can grow.
            PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection(null);

            // The true argument makes TypeDescriptor ignore any custom type description on the
            // instance. The descriptors therefore come from the declared properties, narrowed by
            // filters.
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(instance, filters, true))
            {
                descriptors.Add(new ExtendPropertyDescriptor(descriptor));
            }

            return descriptors;
        }

        /// <summary>
        /// Returning true tells callers that GetProperties above is available for this converter.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// Decorator around one existing PropertyDescriptor. Value access, reset, serialization, type
    /// and read-only state forward unchanged to the wrapped descriptor. Only Category, DisplayName,
    /// Description and IsBrowsable are computed here.
    /// </summary>
    public class ExtendPropertyDescriptor : PropertyDescriptor
    {

        private readonly PropertyDescriptor _property;
        /// <summary>
        /// Captures the shared BrowsablePropertyManager instance once per descriptor, at
        /// construction.
        /// </summary>
        private BrowsablePropertyManager m_BrowsableManeger = BrowsablePropertyManager.Instance;


        /// <summary>
        /// The MemberDescriptor base constructor copies the name and attributes of desc. The
        /// wrapped descriptor is also kept so every override can delegate to it.
        /// </summary>
        public ExtendPropertyDescriptor(PropertyDescriptor desc)
            : base((MemberDescriptor)desc)
        {
            _property = desc;
        }

        public override AttributeCollection Attributes
        {
            get { return _property.Attributes; }
        }

        public override TypeConverter Converter
        {
            get { return _property.Converter; }
        }

        public override bool CanResetValue(object component)
        {
            return _property.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return _property.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return _property.GetValue(component);
        }

        public override string Category
        {
            get
            {
                string customString = Resources.ResourceManager.GetString(_property.Category);
                // The resource lookup has to come first. ReplacePaperSizeCategoryName compares
                // against the localized Resources strings, so a raw key would never match.
                if (string.IsNullOrEmpty(customString))
                {
                    customString = _property.Category;
                }

                // 用紙情報の表記置き換えを行う
                return ReplacePaperSizeCategoryName(customString);
            }
        }

        public override bool IsReadOnly
        {
            get { return _property.IsReadOnly; }
        }

        /*-------------------------------------
         * ユーザーのプロパティ設定を見て表示/非表示を
         * 判定する
         *-------------------------------------*/
        public override bool IsBrowsable
        {
            get
            {
                // Visibility depends only on the manager's answer for the property name. The
                // wrapped descriptor's own IsBrowsable is not consulted.
                if (m_BrowsableManeger.IsBrowsableProperty(_property.Name) == true)
                {
                    return true;
                }

                return false;
            }
        }

        public override void ResetValue(object component)
        {
            _property.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return _property.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            _property.SetValue(component, value);
        }
        public override Type PropertyType
        {
            get { return _property.PropertyType; }
        }

        /// <summary>
        /// 表示名
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // リソースから表示名を取得
                string customString = Resources.ResourceManager.GetString(_property.DisplayName);

                // Falls back to the wrapped descriptor's display name, usually the DisplayName key
                // itself, when no resource string exists.
                if (string.IsNullOrEmpty(customString))
                {
                    return _property.DisplayName;
                }

                return customString;
            }
        }

        public override string Description
        {
            get
            {
                // Unlike Category and DisplayName, there is no fallback here. The result is
                // whatever GetString returns, which is null for an unknown key.
                return Resources.ResourceManager.GetString(_property.Description);
            }
        }

        /*-------------------------------------
         * 機器のヘッダーのプロパティグリッド用置き換え
         *-------------------------------------*/
        private static string ReplacePaperSizeCategoryName(string category)
        {
            // Checks the already localized category against seven resource strings. A match goes
            // to a helper that picks text from the configured paper size; any other category comes
            // back unchanged.
            if (category == Resources.Index1170)
            {
                return ReplacePaperSizeCategory1Name(category);
            }
            else if (category == Resources.Index1225)
            {
                return ReplacePaperSizeCategory2Name(category);
            }
            else if (category == Resources.Index1174)
            {
                return ReplacePaperSizeCategory3Name(category);
            }
            else if (category == Resources.Index1175)
            {
                return ReplacePaperSizeCategory4Name(category);
            }
            else if (category == Resources.Index1177)
            {
                return ReplacePaperSizeCategory5Name(category);
            }
            else if (category == Resources.Index1181)
            {
                return ReplacePaperSizeCategory6Name(category);
            }
            else if (category == Resources.Index1182)
            {
                return ReplacePaperSizeCategory7Name(category);
            }
            return category;
        }

        private static string ReplacePaperSizeCategory1Name(string category)
        {
            // The setting is read at each call, so a change takes effect the next time the grid
            // asks for the category. A4, A4_LETTER, LETTER and LETTER_A4 map to Index1170 through
            // Index1173 in that order. For example, LETTER gives Index1172, and any other value
            // returns the input.
            OptionSettings op = OptionSettings.GetInstance();

            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1170;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1171;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1172;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1173;
            }
            return category;
        }

        private static string ReplacePaperSizeCategory2Name(string category)
        {
            // Same mapping shape as the first helper, using Index1225 through Index1228 for the
            // four paper sizes.
            OptionSettings op = OptionSettings.GetInstance();

            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1225;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1226;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1227;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1228;
            }
            return category;
        }

        private static string ReplacePaperSizeCategory3Name(string category)
        {
            OptionSettings op = OptionSettings.GetInstance();

            // Each of the four paper sizes returns Index1174, the same text that selected this
            // helper. Other values return the input, which is also Index1174.
            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1174;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1174;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1174;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1174;
            }
            return category;
        }

        private static string ReplacePaperSizeCategory4Name(string category)
        {
            OptionSettings op = OptionSettings.GetInstance();

            // Each of the four paper sizes turns the Index1175 category into Index1176. Any other
            // paper size value leaves Index1175 in place.
            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1176;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1176;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1176;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1176;
            }
            return category;
        }

        private static string ReplacePaperSizeCategory5Name(string category)
        {
            OptionSettings op = OptionSettings.GetInstance();

            // Maps A4, A4_LETTER, LETTER and LETTER_A4 to Index1177, Index1178, Index1179 and
            // Index1180.
            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1177;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1178;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1179;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1180;
            }
            return category;
        }

        private static string ReplacePaperSizeCategory6Name(string category)
        {
            OptionSettings op = OptionSettings.GetInstance();

            // Each branch, and the fallback, yields Index1181.
            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1181;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1181;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1181;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1181;
            }
            return category;
        }

        private static string ReplacePaperSizeCategory7Name(string category)
        {
            OptionSettings op = OptionSettings.GetInstance();

            // Each branch, and the fallback, yields Index1182.
            if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
            {
                return Resources.Index1182;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
            {
                return Resources.Index1182;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
            {
                return Resources.Index1182;
            }
            else if (op.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER_A4))
            {
                return Resources.Index1182;
            }
            return category;
        }
    }

    /// <summary>
    /// The TextBlock itself serves as the editor control. ResolveEditor sets it up for the given
    /// property item and returns the same instance.
    /// </summary>
    public class ReadOnlyTextEditor : TextBlock, ITypeEditor
    {
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            //Set the Margin to 5 on the left side only for aesthetics.
            Margin = new Thickness(5, 0, 0, 0);

            // Binds Text to the PropertyItem's Value. The mode is OneWay for read-only items and
            // TwoWay otherwise.
            Binding binding = new Binding("Value");
            binding.Source = propertyItem;
            binding.Mode = propertyItem.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
            BindingOperations.SetBinding(this, TextBlock.TextProperty, binding);
            return this;
        }
    }

    public class AutoSortingDeviceInfoValueConverter : IValueConverter
    {
        /// <summary>
        /// Keys are strings, so the incoming value is matched through its ToString text. For
        /// example, an int 3 and a string "3" both hit the same entry.
        /// </summary>
        private static Dictionary<string, string> m_DeviceInfoCategoryDict =
            new Dictionary<string, string>()
        {
            { "0", Resources.Index743 },  // 工業用
            { "1", Resources.Index753 },  // 医療用
            { "2", Resources.Index754 },  // 色再現
            { "3", Resources.Index755 },  // キャリブレーション用
            { "4", Resources.Index746 },  // プロジェクター
            { "5", Resources.Index45 },   // ビジネス
            { "6", Resources.Index1961 }, // プロジェクター Aisus
            { "7", Resources.Index1921 }, // モデル Aisus
            { "8", Resources.Index745 },  // その他印刷機
        };

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Scans every key and swaps in the resource text on an exact ordinal match. For
            // example, 4 becomes "4" and then Resources.Index746. A code with no entry, such as
            // 12, is returned as the text "12" rather than null.
            string convertedInfoCategory = value.ToString();

            foreach (var categoryKey in m_DeviceInfoCategoryDict.Keys)
            {
                if (convertedInfoCategory.Equals(categoryKey))
                {
                    convertedInfoCategory = m_DeviceInfoCategoryDict[categoryKey];
                }
            }

            return convertedInfoCategory;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched, so this converter works one way only.
            return Binding.DoNothing;
        }
    }

    public class AutoSortingConditionValueConverter : IValueConverter
    {
        private static Dictionary<string, string> m_AutoSortingConditionCategoryDict =
            new Dictionary<string, string>()
        {
            { "0",  Resources.Index638 },   // 動作不能
            { "1",  Resources.Index639 },   // 接続中
            { "2",  Resources.Index640 },   // 待機中
            { "3",  Resources.Index641 },   // 処理中
            { "4",  Resources.Index642 },   // クリーニング中
            { "5",  Resources.Index643 },   // 電源OFF中
            { "6",  Resources.Index644 },   // 再起動中
            { "7",  Resources.Index645 },   // メンテナンス中
            { "8",  Resources.Index646 },   // 警告発生中
            { "9",  Resources.Index647 },   // 緊急停止中
            { "10", Resources.Index1590 },  // 本体メンテナンス中
            { "11", Resources.Index1591 },  // 本体エラー発生中
        };

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Same lookup as the device-info converter. For example, 10 becomes
            // Resources.Index1590, while an unmapped code such as 15 comes back as the text "15".
            string convertedInfoCategory = value.ToString();

            foreach (var categoryKey in m_AutoSortingConditionCategoryDict.Keys)
            {
                if (convertedInfoCategory.Equals(categoryKey))
                {
                    convertedInfoCategory = m_AutoSortingConditionCategoryDict[categoryKey];
                }
            }

            return convertedInfoCategory;
        }

        /// <summary>
        /// One-way only: the target value is never pushed back to the source.
        /// </summary>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class AlertMailIntervalValueConverter : IValueConverter
    {
        /// <summary>
        /// Keys are milliseconds. For example, 3600000 / 60000 = 60 minutes, the 1 hour entry. The
        /// value -2 marks the entry whose comment reads 通知しない.
        /// </summary>
        private static Dictionary<int, string> m_AlertMailIntervalDict =
            new Dictionary<int, string>()
        {
            { 300000,     Resources.Index1786 },              // Index1786 : 5 min
            { 600000,     Resources.Index1787 },              // Index1787 : 10 min
            { 1800000,    Resources.Index1788 },              // Index1788 : 30 min
            { 3600000,    Resources.Index1789 },              // Index1789 : 1 hour
            { 10800000,   Resources.Index1790 },              // Index1790 : 3 hours
            { 21600000,   Resources.Index1791 },              // Index1791 : 6 hours
            { 43200000,   Resources.Index1792 },              // Index1792 : 12 hours
            { 86400000,   Resources.Index1793 },              // Index1793 : 1 day
            { 172800000,  Resources.Index1794 },              // Index1794 : 2 days
            { 259200000,  Resources.Index1795 },              // Index1795 : 3 days
            { 345600000,  Resources.Index1796 },              // Index1796 : 4 days
            { 432000000,  Resources.Index1797 },              // Index1797 : 5 days
            { 604800000,  Resources.Index1798 },              // Index1798 : 7 days
            { -2,         Resources.Index2228 },              // Index2228 : 通知しない
        };

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            try
            {
                // A value whose text is not an integer makes int.Parse throw. The empty catch
                // swallows that and the method returns null.
                int retValue = int.Parse(value.ToString());

                // && binds tighter than ||, so this reads as (inside 300000 to 604800000) or equal
                // to -2. A value inside the range that is not a key, such as 400000, throws
                // KeyNotFoundException in the lookup, which the catch turns into null.
                if ((retValue >= 300000) &&
                    (retValue <= 604800000) ||
                    (retValue == -2))
                {
                    return m_AlertMailIntervalDict[retValue];
                }
            }
            catch
            {
            }
            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // One-way only, like the other converters.
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Integer codes for how a device is connected. UNKNOWN (-1) has no entry in the lookup table,
    /// so callers that index m_dict with it get no text.
    /// </summary>
    public class DeviceConnectionMethod
    {
        public const int UNKNOWN = -1;
        public const int NETWORK = 0;
        public const int USB = 1;

        /// <summary>
        /// Static, so every instance and subclass shares this one table.
        /// </summary>
        protected static Dictionary<int, string> m_dict = new Dictionary<int, string>()
        {
            { NETWORK, Resources.Index2061 },
            { USB, Resources.Index1922 }
        };

        /// <summary>
        /// Returns the shared static dictionary itself. Changes a caller makes through it are seen
        /// by all users.
        /// </summary>
        public Dictionary<int, string> GetDict
        {
            get { return m_dict; }
        }
    }
}
