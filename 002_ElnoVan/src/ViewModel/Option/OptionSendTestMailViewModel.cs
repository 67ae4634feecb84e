using System;
using System.Windows;
using System.Windows.Input;
using ElnoVan.View;
using ElnoVan.Common;

namespace ElnoVan.ViewModel.Option
{
	/// <summary>
	/// Send Test Mail
	/// </summary>
	internal class OptionSendTestMailViewModel : OptionViewModelBase
	{
		#region Field
		private bool IsSuccess;
		private SMTPServerSetting _ServerSetting;		
		const string BODY_TESTMAIL = "Success. Email settings are correctly configured.";//add for white-box-testing ⑱.29/03/27.
		const int TIMEOUT_SMTP = 10000;//MilliSec connection waiting time
		const ushort POP3_PORT = 110; //POP3 Port number
		const ushort POP3S_PORT = 995; //POP3over SSL Port number
		const ushort SMTP_PORT = 25; //SMTP Port number
		const ushort SMTPS_PORT = 465; //SMTPover SSL Port number
		#endregion

		#region Event
		/// <summary>
		/// Event of closing dialog
		/// </summary>
		public Action<bool> CloseDialogBox
		{
			get;
			set;
		}

		/// <summary>
		/// Event of displaying dialog
		/// </summary>
		public Func<bool> ShowDialogBox
		{
			get;
			set;
		}
		#endregion

		#region Function
		/// <summary>
		/// Display dialog
		/// </summary>
		/// <returns></returns>
		public bool ShowDialog(SMTPServerSetting setting)
		{
			// The settings must be stored before ShowDialogBox, because the send command reads
			// them while the dialog is open.
			OptionSendTestMailView view = new OptionSendTestMailView();
			view.DataContext = this;
			view.Owner = MainViewModel.View;
			_ServerSetting = setting;

			// 2019/11/26 ADD-S ⑩.19/09/10.
			// 宛先アドレスの設定ボタンを非表示
			IsEnableSendTestMailButton = 0;
			// 2019/11/26 ADD-E

			IsSuccess = ShowDialogBox();
			return IsSuccess;
		}
		#endregion

		#region "Send Text Mail Button" property
		private int _IsEnableSendTestMailButton;
		public int IsEnableSendTestMailButton
		{
			get { return _IsEnableSendTestMailButton; }
			set
			{
				if (_IsEnableSendTestMailButton == value)
				{
					return;
				}
				_IsEnableSendTestMailButton = value;
				RaisePropertyChanged("IsEnableSendTestMailButton");
			}
		}
		#endregion

		#region "Destination Email Addredss" property
		private bool _IsDstMailAddrFocused;
		public bool IsDstMailAddrFocused
		{
			get { return _IsDstMailAddrFocused; }
			set
			{
				if (_IsDstMailAddrFocused == value)
				{
					return;
				}
				_IsDstMailAddrFocused = value;
				RaisePropertyChanged("IsDstMailAddrFocused");
			}
		}
		#endregion

		#region Command
		private ICommand _SendCommand;

		/// <summary>
		/// Execute SendCommand
		/// </summary>
		/// <returns></returns>
		public ICommand SendCommand
		{
			get
			{
				if (_SendCommand == null)
				{
					_SendCommand = new RelayCommand(
						parameter => this.ExecuteSendCommand());
				}
				return _SendCommand;
			}
		}

		/// <summary>
		/// development of sending test mail
		/// </summary>
		private void ExecuteSendCommand()
		{
			//dstAddr(Car(';') and '' cut)
			var toList = MailAddressUtility.RemoveDisplayName(MailAddressUtility.Split(this.DstMailAddr));
			//mail add check
			for (var i = 0; i < toList.Count; i++)
			{
				// Invalid addresses are dropped and the index is stepped back, so the item that
				// shifts into this slot is checked too.
				if (!this.isValidMailAddr(toList[i]))
				{
					toList.Remove(toList[i]); //decrease toList count
					i--;
				}
			}
			if (toList.Count <= 0)
			{//0 destination address
				MessageBox.Show(Properties.Resources.Index540,
					BindDataManager.Instance.ApplicationTitle,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				IsDstMailAddrFocused = true;
				return;
			}

			// For service login, an expiry in the past or one that cannot be parsed stops the send
			// before any connection and closes the dialog with false. An empty expiry skips this
			// check.
			if (_ServerSetting.MailAccountSetting == 1
				&& !string.IsNullOrEmpty(_ServerSetting.SvcLogInExpiration))
			{
				try
				{
					var ExpirationUtc = Mivolix.EDAdmin.ComLib.Dto.Base.ServiceConvert.ConvertUtcStrToDateTime(_ServerSetting.SvcLogInExpiration).ToUniversalTime();
					var Now = DateTime.UtcNow;
					if (ExpirationUtc < Now)
					{
						MessageBox.Show(Properties.Resources.Index603,
						BindDataManager.Instance.ApplicationTitle,
						MessageBoxButton.OK, MessageBoxImage.Exclamation);
						CloseDialogBox(false);
						return;
					}
				}
				catch
				{
					MessageBox.Show(Properties.Resources.Index603,
						BindDataManager.Instance.ApplicationTitle,
						MessageBoxButton.OK, MessageBoxImage.Exclamation);
					CloseDialogBox(false);
					return;
				}
			}

			//POP3 authentication
			if (_ServerSetting.Authentification == 1 //Use server authentification
				&& _ServerSetting.MailAccountSetting == 0
				&& _ServerSetting.AuthMethod == 1)
			{
				OptionPop3Authentication optionPop3Authentication
					= new OptionPop3Authentication();
				string ret = "";
				if (_ServerSetting.SecureSMTP == 0)
				{
					ret = optionPop3Authentication.Pop3Auth(
						_ServerSetting.UseSMTPHost == 1 ? _ServerSetting.SMTPHostName : _ServerSetting.PopHostName,    //SMTP hostname yes:smtphostname ,no:pophostname
						_ServerSetting.SecureSMTP == 1 ? POP3S_PORT : POP3_PORT,   //port number for SMTP Secure yes:995, no:110
						_ServerSetting.LoginID,	//LogIn ID
						_ServerSetting.Password);	//Password
				}
				else
				{//
					ret = optionPop3Authentication.Pop3OverSslAuth(
						_ServerSetting.UseSMTPHost == 1 ? _ServerSetting.SMTPHostName : _ServerSetting.PopHostName,    //SMTP hostname yes:smtphostname ,no:pophostname
						_ServerSetting.SecureSMTP == 1 ? POP3S_PORT : POP3_PORT,   //port number for SMTP Secure yes:995, no:110
						_ServerSetting.LoginID,	//LogIn ID
						_ServerSetting.Password);	//Password
				}
				// Any non-empty result is a POP3 failure and ends the test before SMTP.
				if (!string.IsNullOrEmpty(ret))
				{//Authentification error
					MessageBox.Show(Properties.Resources.Index603,
						BindDataManager.Instance.ApplicationTitle,
						MessageBoxButton.OK, MessageBoxImage.Exclamation);
					CloseDialogBox(false);
					return;
				}
			}

			// Set to know whether Send Command result to mail success
			// -1: No value; 0: Success; 530: error
			int nIsRet = -1;

			//send test mail from SMTP
			OptionEmailCommunication optionEmailCommunication
				= new OptionEmailCommunication();
			// ②端末へのメール通知のテスト機能変更.19/11/05.修正start
			nIsRet = optionEmailCommunication.SendMailWithSmtp(
				_ServerSetting.MailAccountSetting == 0 ? _ServerSetting.SMTPHostName : _ServerSetting.SvcSMTPHostName,	//hostname
				_ServerSetting.MailAccountSetting == 0 ? _ServerSetting.SMTPPortNumber : _ServerSetting.SvcSMTPPortNumber,	//portnumber
				_ServerSetting.Authentification == 1 && _ServerSetting.AuthMethod == 0 ? _ServerSetting.LoginID : "", //ログインID
				_ServerSetting.Authentification == 1 && _ServerSetting.AuthMethod == 0 ? _ServerSetting.Password : "", //パスワード
				_ServerSetting.MailAccountSetting == 0 ? _ServerSetting.SourceMailAddress : _ServerSetting.SvcSrcMailAddr,			//source mail address
				toList,		//destination mail address
				BindDataManager.Instance.ApplicationTitle,		//test mail subject
				BODY_TESTMAIL,		//test mail body
				TIMEOUT_SMTP, //timeout msec
				_ServerSetting.SecureSMTP == 1 ? _ServerSetting.SecSMTPMethod : -1,
				_ServerSetting.MailAccountSetting == 1 ? _ServerSetting.Service : -1);
			// ②端末へのメール通知のテスト機能変更.19/11/05.修正end
			if (nIsRet != 0)
			{
				// Failed
				// Update continue treatment at the time of test mail failure
				String strRetMsg = "";

				// ②端末へのメール通知のテスト機能変更.19/11/05.修正start
				// 530 / 454 authentication error
				if (nIsRet == 530 || nIsRet == 454)
				{
					// 530 may come from the server or from SendMailWithSmtp when no OAuth2 token
					// was obtained. Both 530 and 454 get the authentication message; -1 and every
					// other code get the general failure message.
					strRetMsg = Properties.Resources.Index603;
				}
				else
				{
					strRetMsg = Properties.Resources.Index600;
				}
				// ②端末へのメール通知のテスト機能変更.19/11/05.修正end
				MessageBox.Show(strRetMsg,
					BindDataManager.Instance.ApplicationTitle,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);

				// Any failure closes the dialog with false instead of letting the user retry.
				CloseDialogBox(false);
				return;
			}

			//processing of NORMAL END
			MessageBox.Show(Properties.Resources.Index601,
				BindDataManager.Instance.ApplicationTitle,
				MessageBoxButton.OK, MessageBoxImage.Asterisk);
			// The dialog closes with true only after the mail was sent.
			CloseDialogBox(true);
		}

		/// <summary>
		/// Mail address check(format)
		/// </summary>
		/// <param name="mailAddr">Address string</param>
		/// <returns>If proper, return True / Not proper, return False</returns>
		private bool isValidMailAddr(string mailAddr)
		{
			return (MailAddressUtility.IsValidEmail(mailAddr));
		}
		#endregion
		#region "Destination Email Address" property

		private String _DstMailAddr;
		public String DstMailAddr
		{
			get { return _DstMailAddr; }
			set
			{
				if (_DstMailAddr == value)
				{
					return;
				}
				_DstMailAddr = value;
				RaisePropertyChanged("DstMailAddr");
			}
		}

		#endregion
		#region Command
		private ICommand _CancelCommand;

		/// <summary>
		/// CancelCommand実行メソッド
		/// </summary>
		/// <returns></returns>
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
