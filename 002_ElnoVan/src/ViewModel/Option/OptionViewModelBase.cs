namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// Base of the option pages and option dialogs. A page overrides CanTransit when its input must
    /// be checked before the option window leaves it.
    /// </summary>
    public class OptionViewModelBase : ElnoVan.Common.ViewModelBase
    {
        public virtual bool CanTransit()
        {
            return true;
        }
    }
}
