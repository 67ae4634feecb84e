/*
 * Relays drag-and-drop steps from DragBehavior and DropBehavior to handlers that other code
 * attaches to its events. When one instance is bound to both a drag source and a drop target,
 * handlers for both sides live on it. Each On method raises its event only if it has a subscriber.
 * With no subscriber, the two bool-returning methods return true, so the source may drag freely.
 * DragDropData is the payload the source passes to DoDragDrop, and DragPointInfo carries the press
 * position and the current position.
 */
using System;
using System.Windows.Input;
using System.Windows;

namespace ElnoVan.ViewModel
{
    public class DragDropActionController
    {
        /// <summary>
        /// With several subscribers, a Func event returns only the last handler's result; a false
        /// from BeforeDragEvent stops dragging for the rest of that press.
        /// </summary>
        public event Func<MouseEventArgs, DragPointInfo, bool> BeforeDragEvent;
        public event Action<DragEventArgs> DragOverEvent;
        public event Action<object, DragEventArgs> DragEnterEvent;
        public event Action<object, DragEventArgs> DragLeaveEvent;
        public event Action<DragEventArgs> DropEvent;
        public event Func<MouseEventArgs, DragPointInfo, bool> AfterDragDropEvent;

        public bool OnBeforeDrag(MouseEventArgs e, DragPointInfo Points)
        {
            if (BeforeDragEvent != null)
                return BeforeDragEvent(e, Points);
            else
                return true;
        }

        public void OnDragOver(DragEventArgs e)
        {
            if (DragOverEvent != null)
                DragOverEvent(e);
        }

        public void OnDrop(DragEventArgs e)
        {
            if (DropEvent != null)
                DropEvent(e);
        }

        public bool OnAfterDragDrop(MouseEventArgs e, DragPointInfo Points)
        {
            if (AfterDragDropEvent != null)
                return AfterDragDropEvent(e, Points);
            else
                return true;
        }

        public void OnDragEnter(object sender, DragEventArgs e)
        {
            if (DragEnterEvent != null)
                DragEnterEvent(sender, e);
        }

        public void OnDragLeave(object sender, DragEventArgs e)
        {
            if (DragLeaveEvent != null)
                DragLeaveEvent(sender, e);
        }

    }

    public class DragDropData
    {
        public Type ControlType { get; private set; }
        public Object DataObject;
        public DragDropEffects AllowEffect;

        public DragDropData(Type _ControlType, Object _DataObject, DragDropEffects _AllowEffect)
        {
            ControlType = _ControlType;
            DataObject = _DataObject;
            AllowEffect = _AllowEffect;
        }
    }

    public class DragPointInfo
    {
        public Point Start { get; set; }
        public Point Current { get; set; }
    }
}
