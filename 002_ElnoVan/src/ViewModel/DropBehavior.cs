/*
 * Makes the element it is attached to a drop target by handling the tunnelling preview drag events
 * and forwarding each one to the bound DragDropActionController. With no controller bound, each
 * handler sets Effects to None, so the cursor shows that nothing can be dropped here. Every
 * handler marks the event handled whatever the outcome. Handlers further along the route that
 * don't ask for handled events are then not called, including those for the bubbling DragOver,
 * DragEnter, DragLeave and Drop.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace ElnoVan.ViewModel
{
    public class DropBehavior : Behavior<FrameworkElement>
    {
        public DragDropActionController ActionController
        {
            get { return
                    (DragDropActionController)GetValue(ActionControllerProperty);
            }
            set { SetValue(ActionControllerProperty, value); }
        }
        public static readonly DependencyProperty ActionControllerProperty =
            DependencyProperty.Register("ActionController", typeof(DragDropActionController), typeof(DropBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Preview events tunnel from the root, so this element sees each drag event before any of
        /// its children on the route do.
        /// </summary>
        protected override void OnAttached()
        {
            AssociatedObject.PreviewDragOver += AssociatedObject_PreviewDragOver;
            AssociatedObject.PreviewDragEnter += AssociatedObject_PreviewDragEnter;
            AssociatedObject.PreviewDragLeave += AssociatedObject_PreviewDragLeave;
            AssociatedObject.PreviewDrop += AssociatedObject_PreviewDrop;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewDragOver -= AssociatedObject_PreviewDragOver;
            AssociatedObject.PreviewDragEnter -= AssociatedObject_PreviewDragEnter;
            AssociatedObject.PreviewDragLeave -= AssociatedObject_PreviewDragLeave;
            AssociatedObject.PreviewDrop -= AssociatedObject_PreviewDrop;

            base.OnDetaching();
        }

        private void AssociatedObject_PreviewDragOver(object sender, DragEventArgs e)
        {
            // With a controller bound, Effects is left as the event arrived unless a DragOverEvent
            // subscriber changes it.
            if (ActionController == null)
                e.Effects = DragDropEffects.None;
            else
                ActionController.OnDragOver(e);

            e.Handled = true;
        }

        private void AssociatedObject_PreviewDragEnter(object sender, DragEventArgs e)
        {
            if (ActionController == null)
                e.Effects = DragDropEffects.None;
            else
                ActionController.OnDragEnter(sender, e);
            e.Handled = true;
        }

        private void AssociatedObject_PreviewDragLeave(object sender, DragEventArgs e)
        {
            if (ActionController == null)
                e.Effects = DragDropEffects.None;
            else
                ActionController.OnDragLeave(sender, e);
            e.Handled = true;
        }

        private void AssociatedObject_PreviewDrop(object sender, DragEventArgs e)
        {
            // DropEvent subscribers read the payload from e.Data, where DragBehavior placed a
            // DragDropData.
            if (ActionController == null)
                e.Effects = DragDropEffects.None;
            else
                ActionController.OnDrop(e);
            e.Handled = true;
        }
    }
}
