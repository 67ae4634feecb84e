using System.Windows;
using System.Windows.Controls;
using System.Reflection;

using ElnoVan.Common;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Splash screen ViewModel
    /// </summary>
    class SplashScreenViewModel : ViewModelBase
    {
        /// <summary>
        /// VersionNumber starts as an empty string, while AssemblyCopyright starts null until it is
        /// assigned.
        /// </summary>
        private string _VersionNumber = string.Empty;
        public string VersionNumber
        {
            get { return _VersionNumber; }
            set
            {
                _VersionNumber = value;
                RaisePropertyChanged("VersionNumber");
            }
        }

        private string _AssemblyCopyright;
        public string AssemblyCopyright
        {
            get { return _AssemblyCopyright; }
            set
            {
                _AssemblyCopyright = value;
                RaisePropertyChanged("AssemblyCopyright");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SplashScreenViewModel()
        {
        }
	}
}
