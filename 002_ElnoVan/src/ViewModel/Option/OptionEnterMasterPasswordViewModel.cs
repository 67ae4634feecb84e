/*
 * Backs a modal dialog that asks for the master password and checks it against the password given
 * to the constructor. The view is bound to this object, and the dialog opens through the
 * ShowDialogBox delegate and closes through CloseDialogBox. Both delegates must be set before
 * ShowDialog or the commands run, because they are invoked without a null check. OK closes the
 * dialog with true only on an exact match. A mismatch shows a warning and leaves the dialog open,
 * and Cancel closes it with false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ElnoVan.View.Option;
using ElnoVan.Common;

namespace ElnoVan.ViewModel.Option
{
	class OptionEnterMasterPasswordViewModel : OptionViewModelBase
	{
		public string MasterPasswordWindowTitle { get; set; }
		public string OkButtonMsg { get; set; }

		// window event
		public Action<Boolean> CloseDialogBox { get; set; }
		public Func<Boolean> ShowDialogBox { get; set; }

		public bool ShowDialog()
		{
			OptionEnterMasterPasswordView view = new OptionEnterMasterPasswordView();
			view.DataContext = this;
			view.Owner = MainViewModel.View;
			return ShowDialogBox();
		}

		public bool ShowDialog(Window dummy)
		{
			OptionEnterMasterPasswordView view = new OptionEnterMasterPasswordView();
			view.DataContext = this;
			view.Owner = dummy;
			// This overload brings the window to the front and gives it keyboard focus once it has
			// loaded.
			view.Loaded += (object sender, RoutedEventArgs e) => {
				view.Activate();
				view.Focus();
			};
			return ShowDialogBox();
		}

		private String _InputPassword;
		public String InputPassword
		{
			get { return _InputPassword; }
			set
			{
				if (_InputPassword == value)
				{
					return;
				}
				_InputPassword = value;
				RaisePropertyChanged("InputPassword");
			}
		}

		private string CurrentMasterPassword = "";

		public OptionEnterMasterPasswordViewModel(MasterPasswordEnterMode mode, String currPassword)
		{
			CurrentMasterPassword = currPassword;
			// INIT mode uses one pair of title and button texts, and every other mode uses the
			// other pair.
			if (mode == MasterPasswordEnterMode.INIT)
			{
				MasterPasswordWindowTitle = Properties.Resources.Index1908;
				OkButtonMsg = Properties.Resources.Index2048;
			} else
			{
				MasterPasswordWindowTitle = Properties.Resources.Index1309;
				OkButtonMsg = Properties.Resources.Index138;
			}
		}

		#region Command
		private ICommand _OkCommand;
		public ICommand OkCommand
		{
			get
			{
				if (_OkCommand == null)
				{
					_OkCommand = new RelayCommand(
						parameter => this.ExecuteOkCommand());
				}
				return _OkCommand;
			}
		}

		private void ExecuteOkCommand()
		{
			// Case-sensitive comparison; a null input differs even from an empty current password,
			// so the user must type at least something.
			if (String.Compare(this.InputPassword, this.CurrentMasterPassword) != 0)
			{
				MessageBox.Show(Properties.Resources.Index614,
					BindDataManager.Instance.ApplicationTitle,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				// Asks the view to focus the password box again so the user can retype; the setter
				// raises a change only when the value actually changes.
				IsMasterPasswordFocused = true;
				return;
			}
			CloseDialogBox(true);
		}

		private bool _IsMasterPasswordFocused;
		public bool IsMasterPasswordFocused
		{
			get { return _IsMasterPasswordFocused; }
			set
			{
				if (_IsMasterPasswordFocused == value)
				{
					return;
				}
				_IsMasterPasswordFocused = value;
				RaisePropertyChanged("IsMasterPasswordFocused");
			}
		}
		#endregion Command

		#region Command
		private ICommand _CancelCommand;
		public ICommand CancelCommand
		{
			get
			{
				if (_CancelCommand == null)
				{
					_CancelCommand = new RelayCommand(
						parameter => this.ExecuteCancelCommand());
				}
				return _CancelCommand;
			}
		}

		/// <summary>
		/// キャンセル実行メソッド
		/// </summary>
		private void ExecuteCancelCommand()
		{
			CloseDialogBox(false);
		}
		#endregion
	}
}
