/*
 * Drives a paged wizard in which the user picks job-history entries that hold user IDs, mail
 * addresses, FAX numbers or folder paths, and then confirms them. The Next and Prev handlers save
 * the grid's user settings into the view model and move its page index. They then call
 * JobHistoryInformationFilter, which regroups, retitles and refreshes the collection view and
 * restores those settings. prevJobTypeFilter uses the same page index to decide which entries are
 * shown. The isClose flag separates closes started by the code, which skip the confirmation
 * prompt, from closes started by the user.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using ElnoVan.Model;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.Option;
using ElnoVan.Properties;
using System.Windows.Threading;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Settings;

namespace ElnoVan.View.Option
{
	public partial class DeletePersonalInformationWindow : Window
	{
		/// <summary>
		/// Set whenever the data context changes. The handlers use it without a null check, so a
		/// DeletePersonalInformationViewModel must be the data context before they run.
		/// </summary>
		private DeletePersonalInformationViewModel m_vm;
		/// <summary>
		/// Blocks re-entry into the Next handler while job history is being fetched.
		/// </summary>
		private volatile bool isAquireJobLogProcessing = false;
        /// <summary>
        /// True when the code itself closes the window, so Window_Closing skips the Yes/No prompt.
        /// </summary>
        private bool isClose = false;

        public DeletePersonalInformationWindow()
		{
			InitializeComponent();

			this.DataContextChanged += (s, e) =>
			{
				this.m_vm = this.DataContext as DeletePersonalInformationViewModel;
			};
        }

		private void ButtonPrev_Click(object sender, RoutedEventArgs e)
		{
			//表示設定を退避
			SettingsRepository temp = new SettingsRepository();
			// Settings are captured before the page index changes so that
			// JobHistoryInformationFilter can reapply them on the new page.
			this.pInfoList.SaveUserSettings(temp, UserSettings.All);
			this.m_vm.CarrentDataGridUserSettings = temp;

			this.m_vm.BackPageIndex();
			JobHistoryInformationFilter(this.m_vm.PageIndex);
		}

		private void ButtonNext_Click(object sender, RoutedEventArgs e)
		{
			 if (isAquireJobLogProcessing) 
			 {
			 	return;
			 }
			 
			// Job history is fetched only from the first page, and only if it has not been
			// acquired yet.
			if (this.m_vm.IsJobHistoryAquired == false && this.m_vm.PageIndex == 0)
			{
				 this.Cursor = Cursors.Wait;
				 isAquireJobLogProcessing = true;
				 
				// The flag is cleared at ApplicationIdle priority, so it stays set until the
				// synchronous GetJobHistory call returns and higher-priority pending work is
				// handled. Clicks queued in the meantime return early.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					isAquireJobLogProcessing = false;
				}), DispatcherPriority.ApplicationIdle);
                
			    this.m_vm.GetJobHistory();
				this.Cursor = null;
				
				// With none of the four kinds of data present there is nothing to delete, so the
				// window closes with a false result. isClose is set first so the prompt is
				// skipped.
				if(m_vm.HasUserID == false && m_vm.HasMailAddress == false && m_vm.HasFAXNumber == false && m_vm.HasFolderPath == false)
				{
					MessageBox.Show(this,
						ElnoVan.Properties.Resources.Index2391,
						BindDataManager.Instance.ApplicationTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Information);
                    this.isClose = true;
					this.DialogResult = false;
					return;
				}
			}

			//表示設定を退避
			SettingsRepository temp = new SettingsRepository();
			this.pInfoList.SaveUserSettings(temp, UserSettings.All);
			this.m_vm.CarrentDataGridUserSettings = temp;

			// Kept so the page move can be undone if the confirmation page would be empty.
			int current = this.m_vm.PageIndex;
			this.m_vm.NextPageIndex();

			if(this.m_vm.PageIndex == (int)DeletePersonalInformationViewModel.ProcessMode.Comfirmation)
			{
				// Entering the confirmation page requires at least one checked entry. Otherwise
				// the warning is shown and PageIndex is restored, leaving the grid unchanged on
				// the current page.
				JobHistoryInformation info = this.m_vm.JobHistoryInformations.FirstOrDefault(x => x.IsChecked);
				if(info == null)
				{
					MessageBox.Show(this,
						ElnoVan.Properties.Resources.Index2391,
						BindDataManager.Instance.ApplicationTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Warning);

					this.m_vm.PageIndex = current;

					return;
				}
			}
			JobHistoryInformationFilter(this.m_vm.PageIndex);
		}

		private void JobHistoryInformationFilter(int mode)
		{
			CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(pInfoList.ItemsSource);

			if (view == null)
			{
				return;
			}

			view.GroupDescriptions.Clear();

			// On confirmation the list is read-only: grouped by kind, with no check boxes, no
			// sorting and no current or selected row.
			if (mode == (int)DeletePersonalInformationViewModel.ProcessMode.Comfirmation)
			{
				DataGridGroupDescription groupDescription = new DataGridGroupDescription("TypeName");
				groupDescription.GroupConfiguration = new GroupConfiguration();
				groupDescription.GroupConfiguration.UseDefaultHeadersFooters = true;
				groupDescription.GroupConfiguration.InitiallyExpanded = true;
				view.GroupDescriptions.Add(groupDescription);

				this.pInfoList.Columns["IsChecked"].Visible = false;
				this.pInfoList.Columns["Info"].Title = "";
				this.pInfoList.Columns["Info"].AllowSort = false;

				this.pInfoList.CurrentItem = null;
				this.pInfoList.SelectedItem = null;
			}
			else
			{
				this.pInfoList.Columns["IsChecked"].Visible = true;

				// A page index matching none of these branches keeps the previous column title.
				if (mode == (int)DeletePersonalInformationViewModel.ProcessMode.SelectUserID){
					this.pInfoList.Columns["Info"].Title = ElnoVan.Properties.Resources.r_UserID;
				}
				else if (mode == (int)DeletePersonalInformationViewModel.ProcessMode.SelectMailAddress)
				{
					this.pInfoList.Columns["Info"].Title = ElnoVan.Properties.Resources.LA_USER_MAILADDRESS;
				}
				else if (mode == (int)DeletePersonalInformationViewModel.ProcessMode.SelectFAXNumber)
				{
					this.pInfoList.Columns["Info"].Title = ElnoVan.Properties.Resources.FAX_RECV_BLOCKNUM;
				}
				else if (mode == (int)DeletePersonalInformationViewModel.ProcessMode.SelectFolderPath)
				{
					this.pInfoList.Columns["Info"].Title = ElnoVan.Properties.Resources.COMMON_CONTACT_FOLDERPATH;
				}
 
				this.pInfoList.Columns["Info"].AllowSort = true;
			}

			//ソート解除
			view.SortDescriptions.Clear();
			view.Refresh();

			//表示設定を反映
			if(this.m_vm.CarrentDataGridUserSettings != null)
			{
				// Reapplies the settings saved by the Next or Prev handler, so the user's grid
				// settings carry across pages.
				this.pInfoList.LoadUserSettings(this.m_vm.CarrentDataGridUserSettings, UserSettings.All);
			}
			
			//垂直バーを先頭にスクロール
			ScrollViewer scrollview = (ScrollViewer)this.pInfoList.Template.FindName("PART_ScrollViewer", pInfoList);
			if(scrollview != null)
			{
				scrollview.ScrollToTop();
			}	
		}

		private void ButtonFinish_Click(object sender, RoutedEventArgs e)
		{
            this.isClose = true;
			// Setting DialogResult closes the window. isClose is set first so Window_Closing does
			// not ask for confirmation.
			this.DialogResult = true;
		}

		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
		}

		private void CheckBox_Click(object sender, RoutedEventArgs e)
		{
			// An indeterminate (null) state is ignored. Otherwise the state is copied to the
			// grid's selected item, not to an item looked up from the clicked row.
			bool? isChecked = (e.Source as CheckBox).IsChecked;

			if (isChecked == null)
			{
				return;
			}

			//選択中の項目のチェック状態をCheckBoxの状態に合わせる
			JobHistoryInformation info = this.pInfoList.SelectedItem as JobHistoryInformation;

			if (info != null)
			{
				info.IsChecked = (bool)isChecked;
			}
		}

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closes not started by the code ask for confirmation, and answering No cancels the
            // close.
            if (isClose == false)
            {
                if (MessageBox.Show(this,
                    ElnoVan.Properties.Resources.Index2387,
                    BindDataManager.Instance.ApplicationTitle,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    this.isClose = false;
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Accepts an entry only if it belongs to the current page. On a selection page its Type
        /// must equal that page's single value, and on the confirmation page it must be checked.
        /// All other items are rejected.
        /// </summary>
        private void prevJobTypeFilter(object sender, System.Windows.Data.FilterEventArgs e)
        {
            JobHistoryInformation info = e.Item as JobHistoryInformation;

            if (info != null)
            {
                if (this.m_vm.PageIndex == (int)DeletePersonalInformationViewModel.ProcessMode.SelectUserID)
                {
                    // ユーザーID
                    if (info.Type == 1)
                    {
                        e.Accepted = true;
                        return;
                    }
                }
                else if (this.m_vm.PageIndex == (int)DeletePersonalInformationViewModel.ProcessMode.SelectMailAddress)
                {
                    // メールアドレス
                    if (info.Type == 2)
                    {
                        e.Accepted = true;
                        return;
                    }
                }
                else if (this.m_vm.PageIndex == (int)DeletePersonalInformationViewModel.ProcessMode.SelectFAXNumber)
                {
                    // FAX番号
                    if (info.Type == 4)
                    {
                        e.Accepted = true;
                        return;
                    }
                }
                else if (this.m_vm.PageIndex == (int)DeletePersonalInformationViewModel.ProcessMode.SelectFolderPath)
                {
                    // フォルダーパス
                    if (info.Type == 8)
                    {
                        e.Accepted = true;
                        return;
                    }
                }
                else if (this.m_vm.PageIndex == (int)DeletePersonalInformationViewModel.ProcessMode.Comfirmation)
                {
                    if (info.IsChecked)
                    {
                        e.Accepted = true;
                        return;
                    }
                }
            }

            e.Accepted = false;
        }

        /// <summary>
        /// Scrolls to the top whenever a column's sort direction is about to change, matching the
        /// reset done on page changes.
        /// </summary>
        private void pInfoList_SortDirectionChanging(object sender, ColumnSortDirectionChangingEventArgs e)
        {
            //垂直バーを先頭にスクロール
            ScrollViewer scrollview = (ScrollViewer)this.pInfoList.Template.FindName("PART_ScrollViewer", pInfoList);
            if (scrollview != null)
            {
                scrollview.ScrollToTop();
            }
        }
    }
}
