/*
 * Starts a WPF drag-and-drop from the element it is attached to once the mouse moves far enough
 * with the left button held. A press records the start point and arms two flags. Each later move
 * updates the current point and asks the bound DragDropActionController whether dragging may go
 * on. Past the system drag threshold, it wraps the bound payload and effects in a DragDropData and
 * hands them to DragDrop.DoDragDrop. Releasing the button disarms the behaviour and calls the
 * controller's after-drop hook, so ActionController must be bound before the move or release
 * handlers reach it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace ElnoVan.ViewModel
{
    public class DragBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// True between a press and either a release or a started drag; while false, the move
        /// handler returns at once.
        /// </summary>
        private bool isButtonDown;
        /// <summary>
        /// Holds the last OnBeforeDrag result and is reset to true on each press; once the
        /// controller returns false, no later move in that press reaches the controller or starts a
        /// drag.
        /// </summary>
        private bool canDrag;
        /// <summary>
        /// Replaced on each press so Start belongs to the current gesture; it is null until the
        /// first press here, and the release handler passes it to the controller as it is.
        /// </summary>
        private DragPointInfo Points;

        public DragDropActionController ActionController
        {
            get { return (DragDropActionController)GetValue(ActionControllerProperty); }
            set { SetValue(ActionControllerProperty, value); }
        }
        public static readonly DependencyProperty ActionControllerProperty =
            DependencyProperty.Register("ActionController", typeof(DragDropActionController), typeof(DragBehavior), new PropertyMetadata(null));

        public DragDropEffects DraggingEffects
        {
            get { return (DragDropEffects)GetValue(DraggingEffectsProperty); }
            set { SetValue(DraggingEffectsProperty, value); }
        }
        public static readonly DependencyProperty DraggingEffectsProperty =
            DependencyProperty.Register("DraggingEffects", typeof(DragDropEffects), typeof(DragBehavior), new PropertyMetadata(DragDropEffects.Move));

        public object DragDropObject
        {
            get { return GetValue(DragDropProperty); }
            set { SetValue(DragDropProperty, value); }
        }
        public static readonly DependencyProperty DragDropProperty =
            DependencyProperty.Register("DragDropObject", typeof(object), typeof(DragBehavior), new PropertyMetadata(null));

        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseDown += AssociatedObject_PreviewMouseLeftButtonDown;
            AssociatedObject.PreviewMouseMove += AssociatedObject_PreviewMouseMove;
            AssociatedObject.PreviewMouseUp += AssociatedObject_PreviewMouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= AssociatedObject_PreviewMouseLeftButtonDown;
            AssociatedObject.PreviewMouseMove -= AssociatedObject_PreviewMouseMove;
            AssociatedObject.PreviewMouseUp -= AssociatedObject_PreviewMouseLeftButtonUp;
        }

        /// <summary>
        /// Subscribed to PreviewMouseDown, so a press of any mouse button arms the flags; only the
        /// LeftButton check in the move handler limits dragging to the left button.
        /// </summary>
        private void AssociatedObject_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Points = new DragPointInfo();
            Points.Start = e.GetPosition(AssociatedObject);
            isButtonDown = true;
            canDrag = true;
        }

        private void AssociatedObject_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed ||  // 按住滑鼠左鍵
                !isButtonDown                                // 是否沒有進行其他拖物件
                || !canDrag                                  // 判段是否可以拖拉
                )
                return;

            Points.Current = e.GetPosition(AssociatedObject);

            canDrag = ActionController.OnBeforeDrag(e, Points);

            // Suppose both system minimums are 4: a start of (10,10) and a current point of
            // (15,11) give an X change of 5, which is more than 4, so a drag starts even though Y
            // moved by only 1.
            if (checkMoveDistance(Points.Current, Points.Start) && canDrag)
            {
                try
                {
                    DragDropData ddd = new DragDropData(AssociatedObject.GetType(), DragDropObject, DraggingEffects);
                    // DoDragDrop returns only after the drop finishes or is cancelled; clearing
                    // isButtonDown afterwards stops later moves in the same press from starting a
                    // second drag.
                    DragDrop.DoDragDrop(AssociatedObject, ddd, DraggingEffects);
                    isButtonDown = false;
                    e.Handled = true;
                }
                catch
                {
                    // If starting the drag throws, the press stays armed so the next move can try
                    // again, and the controller is told the gesture ended.
                    isButtonDown = true;
                    e.Handled = false;
                    ActionController.OnAfterDragDrop(e, Points);
                }
            }
        }

        private void AssociatedObject_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            isButtonDown = false;
            ActionController.OnAfterDragDrop(e, Points);
        }

        /// <summary>
        /// Checks each axis against its own system minimum; one axis over its minimum is enough,
        /// and a distance exactly equal to the minimum doesn't count.
        /// </summary>
        private bool checkMoveDistance(Point current, Point start)
        {
            if (Math.Abs(current.X - start.X) > SystemParameters.MinimumHorizontalDragDistance)
                return true;
            if (Math.Abs(current.Y - start.Y) > SystemParameters.MinimumVerticalDragDistance)
                return true;
            return false;
        }
    }
}
