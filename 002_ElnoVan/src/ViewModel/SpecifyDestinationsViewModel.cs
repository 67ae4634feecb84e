using ElnoVan.Common;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// レポート機能の「通知先指定」画面に対する処理を担当する上位論理クラスです。
    /// </summary>
    public class SpecifyDestinationsViewModel : ViewModelBase
    {
        private SpecifyDestinations View;
        private bool isNotifyByMail;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="view">
        /// 「通知先指定」画面（Viewのインスタンス）です。
        /// </param>
        public SpecifyDestinationsViewModel(SpecifyDestinations view)
        {
            View = view;
        }
        
        /// <summary>
        /// メール通知 通知先メールアドレスを取得/設定します。
        /// </summary>
        public string EmailSenderString
        {
            get 
            { 
                // The address text is not stored here; reading and writing go straight to the
                // shared schedule data, so another screen's change shows here on the next read.
                return GenerateReportViewModel.Data.Schedule.Email.GetSendersListString(); 
            }
            set 
            {
                GenerateReportViewModel.Data.Schedule.Email.SetSendersList(value);
                // SetSendersList keeps the text as typed (the list is read from it trimmed), so
                // the notice gives a bound reader the input unchanged.
                RaisePropertyChanged("EmailSenderString");
            }
        }

        /// <summary>
        /// メール通知 件名を取得/設定します。
        /// </summary>
        public string EmailSubject
        {
            get
            {
                return GenerateReportViewModel.Data.Schedule.Email.Subject;
            }
            set
            {
                // No change notice is raised, so a change made from code to the subject will not
                // refresh a bound field.
                GenerateReportViewModel.Data.Schedule.Email.Subject = value;
            }
        }

        /// <summary>
        /// メール通知フラグを取得/設定します。
        /// </summary>
        public bool IsNotifyByMail
        {
            get
            {
                // The flag lives only in this instance and is not written into the shared schedule
                // data.
                return this.isNotifyByMail;
            }
            set
            {
                this.isNotifyByMail = value;
                RaisePropertyChanged("IsNotifyByMail");
            }
        }

        /// <summary>
        /// 「通知先の指定」画面に対してメール通知 通知先メールアドレスの入力箇所にフォーカスするように依頼します。
        /// </summary>
        public void SetFocusTextBoxEmailAddress()
        {
            // View may be null, and then the focus request is silently dropped.
            if (View != null)
            {
                View.SetFocusTextBoxEmailAddress();
            }
        }
    }
}
