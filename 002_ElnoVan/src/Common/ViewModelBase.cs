using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace ElnoVan.Common
{
    /// <summary>
    /// Base of the client's view models: property-change notice and the dispatcher helpers they call.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public enum CalledStopFlag
        {
            NotCalledStop,
            CalledStop
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the change of another object's property (e.g. an item the view model edits) to this view model's listeners.
        /// </summary>
        protected void RaisePropertyChanged(object sender, string propertyName)
        {
            PropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Lets the dispatcher process the work queued so far, then returns.
        /// </summary>
        public void DoEvents()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Queues the action on the UI dispatcher at background priority.
        /// </summary>
        public void BackgroundBeginInvoke(Action action)
        {
            Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(action, DispatcherPriority.Background);
        }

        /// <summary>
        /// Keeps the dispatcher running until the task ends, then rethrows its fault.
        /// </summary>
        public static void WaitWithPumping(Task task)
        {
            if (task == null) throw new ArgumentNullException("task");
            var nestedFrame = new DispatcherFrame();
            task.ContinueWith(_ => nestedFrame.Continue = false);
            Dispatcher.PushFrame(nestedFrame);
            task.Wait();
        }
    }
}
