/*
 * A dialog that collects semicolon-separated email addresses and one output format for an archived
 * report. The format bit mask enables only the allowed radio buttons and checks the first allowed
 * one in the order PDF, CSV, HTML. OK stays disabled until the address box has text and a format
 * is checked. On OK every non-empty address must pass MailAddressUtility.IsValidEmail; only then
 * is the list added to mail history and DialogResult set to true. Escape and Cancel close the
 * window without a result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ElnoVan.Common;

namespace ElnoVan.View
{
	public partial class SendArchivedReport : Window
	{
		public SendArchivedReport(int format)
		{
			InitializeComponent();
			// Set once a button is checked, so later formats are enabled but left unchecked.
			// Example: format 6 enables PDF (checked) and CSV, and leaves HTML disabled.
			bool vFlag = false;

			radioButtonPdf.IsEnabled = false;
			radioButtonCsv.IsEnabled = false;
			radioButtonHtml.IsEnabled = false;

			if((format & 4) != 0)// PDF
			{
				radioButtonPdf.IsEnabled = true;
				radioButtonPdf.IsChecked = true;
				vFlag = true;
			}
			if((format & 2) != 0)// CSV
			{
				radioButtonCsv.IsEnabled = true;
				if(!vFlag)
				{
					radioButtonCsv.IsChecked = true;
					vFlag = true;
				}
			}
			if((format & 1) != 0)// HTML
			{
				radioButtonHtml.IsEnabled = true;
				if(!vFlag)
				{
					radioButtonHtml.IsChecked = true;
				}
			}

			buttonOK.IsEnabled = false;
			this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);// Escで閉じる
		}

		private void textBoxEmailAddress_TextChanged(object sender, TextChangedEventArgs e)
		{
			// With format 0 no button is enabled or checked, so OK never becomes enabled.
			if(textBoxEmailAddress.Text.Length > 0 && IsFormatValid() == true)
			{
				buttonOK.IsEnabled = true;
			}
			else
			{
				buttonOK.IsEnabled = false;
			}
		}
		private void buttonEmailAddressHistory_Click(object sender, RoutedEventArgs e)
		{
			MailHistoryWindow subWin = new MailHistoryWindow();
			subWin.Owner = this;
			subWin.ShowDialog();

			if(subWin.DialogResult == true)
			{
				// The history window receives the current text and returns the combined string
				// that replaces it.
				textBoxEmailAddress.Text = subWin.AddSelectedAddressToString(textBoxEmailAddress.Text);
			}
		}

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			if(IsEmailAddressValid() == false)
			{
				MessageBox.Show(Properties.Resources.Index707, ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
				textBoxEmailAddress.Focus();
				textBoxEmailAddress.Select(textBoxEmailAddress.Text.Length , 0);
				return;
			}
			else
			{
				// addresslist is parsed again from the text box on every access.
				ElnoVan.ViewModel.BindDataManager.Instance.MailHistory.AddNewAddress(addresslist, true);
			}
			DialogResult = true;
		}
		//
		// メールアドレスの形式チェック
		// 
		private bool IsEmailAddressValid()
		{
			foreach(string mailadd in addresslist)
			{
				// Empty entries, such as the one after a trailing ';', are skipped rather than
				// rejected.
				if(mailadd != "")
				{
					if(MailAddressUtility.IsValidEmail(mailadd) == false)
					{
						return false;
					}
				}

			}
			return true;
		}

		private bool IsFormatValid()
		{
			if(radioButtonPdf.IsChecked == true || radioButtonCsv.IsChecked == true || radioButtonHtml.IsChecked == true)
			{
				return true;
			}

			return false;
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void HandleEsc(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.Escape)
			{
				Close();
			}
		}

		private string[] addresslist
		{
			get
			{
				// Splits on ';' and trims each piece before passing it to RemoveDisplayName.
				// Example: "a@x; b@y;" gives "a@x", "b@y" and an empty last entry.
				string[] str = textBoxEmailAddress.Text.Split(';');
				for(int i = 0 ; i < str.Length ; i++)
				{
					str[i] = str[i].Trim();
					str[i] = MailAddressUtility.RemoveDisplayName(str[i]);
				}

				return str;
			}
		}
	}
}
