/*
 * Dialog for managing presets through an EditPresetWindowViewModel, which does the actual moving,
 * renaming, deleting and default setting. Each action works on the single preset selected in the
 * list and then recomputes which buttons are enabled. Edits are written out only when OK calls the
 * view model's commit. The presets with ID BasicView or LFPView cannot be renamed or deleted.
 */
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// EditPresetWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditPresetWindow : Window
    {
        /// <summary>
        /// Null until the constructor assigns DataContext.
        /// </summary>
        private ElnoVan.ViewModel.EditPresetWindowViewModel ViewModel { get { return this.DataContext as ElnoVan.ViewModel.EditPresetWindowViewModel; } }

        #region Constructor

        public EditPresetWindow()
        {
            InitializeComponent();

            this.DataContext = new ElnoVan.ViewModel.EditPresetWindowViewModel();
        }

        #endregion

        #region Event Hander

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Gives the view model a reference back to this window whenever DataContext changes,
            // including the assignment made in the constructor.
            this.ViewModel.View = this;
        }

        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            ElnoVan.ViewModel.PresetViewData item = listBoxPreset.SelectedItem as ElnoVan.ViewModel.PresetViewData;
            if (item != null)
            {
                this.ViewModel.Up(item.Name);
                listBoxPreset.BringItemIntoView(item);
                UpdateButtonState();
            }
        }

        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            ElnoVan.ViewModel.PresetViewData item = listBoxPreset.SelectedItem as ElnoVan.ViewModel.PresetViewData;
            if (item != null)
            {
                this.ViewModel.Down(item.Name);
                listBoxPreset.BringItemIntoView(item);
                UpdateButtonState();
            }
        }

        private void buttonRename_Click(object sender, RoutedEventArgs e)
        {
            ElnoVan.ViewModel.PresetViewData item = listBoxPreset.SelectedItem as ElnoVan.ViewModel.PresetViewData;
            if (item != null)
            {
                // The old name is captured first because item is passed by ref to the rename
                // dialog, which may change item.Name.
                string oldName = item.Name;
                AddPresetWindow addPresetWindow = new AddPresetWindow(ref item, AddPresetWindowMode.Rename);
                addPresetWindow.Owner = this;
                // A null result, such as closing the dialog without confirming, counts as cancel,
                // so nothing is renamed.
                if (addPresetWindow.ShowDialog().GetValueOrDefault())
                {
                    // The view model gets both the new and the old name so it can find the preset
                    // and apply the change.
                    this.ViewModel.Rename(item.Name, oldName);
                }
            }
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            ElnoVan.ViewModel.PresetViewData item = listBoxPreset.SelectedItem as ElnoVan.ViewModel.PresetViewData;
            if(item != null)
            {
                if(MessageBoxResult.OK==MessageBox.Show(this, Properties.Resources.Index240, ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question))
                {
                    // Clamps the selection after deletion. For example, deleting row 3 of 4 leaves
                    // 3 rows, so 3 > 2 selects row 2, while deleting row 1 keeps index 1, which is
                    // the next preset. If the list becomes empty, the result is -1.
                    int index = listBoxPreset.SelectedIndex;
                    this.ViewModel.DeleteByID(item.ID);
                    listBoxPreset.SelectedIndex = index > (listBoxPreset.Items.Count - 1) ? listBoxPreset.Items.Count - 1 : index;
                    UpdateButtonState();
                }
            }
        }

        private void buttonSetAsDefault_Click(object sender, RoutedEventArgs e)
        {
            ElnoVan.ViewModel.PresetViewData item = listBoxPreset.SelectedItem as ElnoVan.ViewModel.PresetViewData;
            if (item != null)
            {
                this.ViewModel.SetAsDefault(item.ID);
            }
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Edits made in this dialog are committed only here. Closing any other way skips this
            // call.
            this.ViewModel.Commmit();
            DialogResult = true;
        }

        private void UpdateButtonState()
        {
            ElnoVan.ViewModel.PresetViewData item = listBoxPreset.SelectedItem as ElnoVan.ViewModel.PresetViewData;
            // Up needs exactly one selection that is not the first row, and Down needs one that is
            // not the last.
            buttonUp.IsEnabled = listBoxPreset.SelectedItems.Count == 1 && listBoxPreset.SelectedIndex > 0;
            buttonDown.IsEnabled = listBoxPreset.SelectedItems.Count == 1 && listBoxPreset.SelectedIndex < listBoxPreset.Items.Count - 1;
            // The two built-in presets are protected by ID, not by name, so renaming another
            // preset cannot unlock them.
            buttonRename.IsEnabled = listBoxPreset.SelectedItems.Count == 1 && item != null && item.ID != "BasicView" && item.ID != "LFPView";
            buttonDelete.IsEnabled = listBoxPreset.SelectedItems.Count == 1 && item != null && item.ID != "BasicView" && item.ID != "LFPView";
            // Any single preset, built-in ones included, can be made the default.
            buttonSetAsDefault.IsEnabled = (listBoxPreset.SelectedItems.Count == 1);
        }

        private void listBoxPreset_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            UpdateButtonState();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 以下の1行がないと
            // Assertが表示されて、実行されなくなる
            // Removeを実行した時に、以下のコードが実行
            //   DataGridRow.PreviewMouseLeftButtonDown
            // アイテム削除の時に、検索するところがListにはないから、falseを返してしまう
            listBoxPreset.SelectedItem = null;
            UpdateButtonState();
        }

        #endregion
    }
}
