/*
 * Holds one item-and-value pair and raises PropertyChanged whenever either property is set through
 * its setter.
 */
using System.ComponentModel;

namespace ElnoVan.ViewModel
{
    public class LogDetail : System.ComponentModel.INotifyPropertyChanged
    {
        private string _Item;
        /// <summary>
        /// Public field; writing it directly bypasses the Value setter, so no notification is
        /// raised.
        /// </summary>
        public string _Value;

        // コンストラクタ
        public LogDetail(string item, string value)
        {
            // Set through the properties, but no handler can be attached yet, so these raise
            // nothing.
            Item = item;
            Value = value;
        }

        /// <summary>項目名</summary>
        public string Item
        {
            get { return _Item; }
            set { _Item = value;
                OnPropertyChanged("Item"); }
        }

        /// <summary>値</summary>
        public string Value
        {
            get { return _Value; }
            set { _Value = value;
                OnPropertyChanged("Value"); }

        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Skips raising when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        protected void OnPropertyChanged(string name)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }
    }
}
