/*
 * Text box that accepts only digit keys plus Backspace, Delete and Tab. The input method is off by
 * default for this type, and the keyboard and right-click paste routes are closed.
 */
using System.Windows.Input;

namespace ElnoVan.Common
{
	public class NumericTextBox : System.Windows.Controls.TextBox
	{
		static NumericTextBox()
		{
			System.Windows.Input.InputMethod.IsInputMethodEnabledProperty.OverrideMetadata(typeof(NumericTextBox),
				new System.Windows.FrameworkPropertyMetadata(false)
			);
		}

		public NumericTextBox()
			: base()
		{
			// Disable Pasting Via Keyboard Shortcuts
			this.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.V, ModifierKeys.Control));
			this.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.Insert, ModifierKeys.Shift));
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			// Since && binds tighter than ||, the Shift test stands on its own: while Shift is
			// held every key is blocked, digits included, so Shift+digit symbols cannot get in.
			if (
			         // Check Numeric Press
			         (((Key.D0 <= e.Key) && (e.Key <= Key.D9)) == false) &&
			         (((Key.NumPad0 <= e.Key) && (e.Key <= Key.NumPad9)) == false) &&
			         (Key.Back != e.Key) &&
			         (Key.Delete != e.Key) &&
			         (Key.Tab != e.Key) ||
			         ((Keyboard.Modifiers & ModifierKeys.Shift) > 0) // Check Shifted Keys
			   )
			{
				// Prevent
				e.Handled = true;
			}

			base.OnKeyDown(e);
		}

		protected override void OnPreviewMouseRightButtonUp(System.Windows.Input.MouseButtonEventArgs e)
		{
			// Disable Copy/Pasting Via Menu
			e.Handled = true;
		}
	}
}
