/*
 * Page with a spinner for the multicast TTL. Each spin steps the number in the spinner's text box
 * up to at most 15 or down to at least 1. When the result differs from the stored value, it is
 * written into the shared option settings and a change is signalled. The reset button only puts 1
 * into the text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.SubViewModel;
using ElnoVan.Data;
using Xceed.Wpf.Toolkit;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSearchConditionNwAddressPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSearchConditionNwAddressPage : Page
    {
        public OptionSearchConditionNwAddressPage()
        {
            this.InitializeComponent();
        }

        private void ButtonSpinner_Spin(object sender, SpinEventArgs e)
        {
            // TextBoxを取得
            TextBox btn1 = (TextBox)((ButtonSpinner)sender).Content;

            // An empty box counts as 0; then Increase gives 1, while Decrease leaves 0 because it
            // needs a value above 1, and that 0 goes on to the settings check.
            int val = string.IsNullOrEmpty(btn1.Text) ? 0 : Convert.ToInt32(btn1.Text);
            
            // Upをクリックした場合、＋１
            if (e.Direction == SpinDirection.Increase && val < 15)
            {
                val++;
            }
            // Downをクリックした場合、－１
            else if (e.Direction == SpinDirection.Decrease && val > 1)
            {
                val--;
            }

            // TextBoxに最終値を設定
            btn1.Text = val.ToString();
            // 「探索条件（マルチキャスト パケットのTTL）」を、Xmlに反映。
            if (OptionSettings.GetInstance().DiscoverSetting.MulticastTTL != val)
            {
                OptionSettings.GetInstance().DiscoverSetting.MulticastTTL = val;
                OptionSettings.GetInstance().NotifyChanged();
            }
        }

        private void FactoryReset_Click(object sender, RoutedEventArgs e)
        {
            // Only the text box changes here.
            MulticastTtl.Text = "1";

        }
    }
}
