/*
 * Shows a firmware-update caution page whose text block is filled, right after the XAML components
 * are built, with a string taken from the application resources.
 */
#region

using ElnoVan.Properties;
using System.Windows.Controls;

#endregion

namespace ElnoVan.View
{
    /// <summary>
    ///     FWUpdateCautions.xaml の相互作用ロジック
    /// </summary>
    public partial class FWUpdateCautions : Page
    {
        private readonly string m_cautionText = Properties.Resources.Index2152;

        /// <summary>
        ///     コンストラクター
        /// </summary>
        public FWUpdateCautions()
        {
            InitializeComponent();
            CautionText.Text = m_cautionText;
        }
    }
}
