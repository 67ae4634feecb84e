// Stand-in for Xceed.Wpf.Toolkit (the control vendor's extended WPF toolkit): compile-only, the members 002 uses.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
	public enum DateTimeFormat { FullDateTime, LongDate, LongTime, MonthDay, RFC1123, ShortDate, ShortTime, SortableDateTime, UniversalSortableDateTime, YearMonth, Custom }

	public enum SpinDirection { Increase, Decrease }

	public class SpinEventArgs : RoutedEventArgs
	{
		public SpinEventArgs(SpinDirection direction) { Direction = direction; }

		public SpinDirection Direction { get; private set; }
	}

	public class ButtonSpinner : ContentControl
	{
		public bool AllowSpin { get; set; }
		public bool ShowButtonSpinner { get; set; }

		/// <summary>
		/// This stub never raises Spin; the toolkit's ButtonSpinner raises it when its up or down
		/// buttons are used.
		/// </summary>
		public event EventHandler<SpinEventArgs> Spin;
	}

	public class DateTimeUpDown : Control
	{
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimeUpDown));

		public DateTime? Value { get { return (DateTime?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
		public bool AllowSpin { get; set; }
		public bool ShowButtonSpinner { get; set; }
		public DateTimeFormat Format { get; set; }
		public string FormatString { get; set; }
		public TextAlignment TextAlignment { get; set; }
		public bool IsOpen { get; set; }
	}

	public class DateTimePicker : DateTimeUpDown
	{
	}

	public class TimePicker : DateTimeUpDown
	{
	}

	public class TimeSpanUpDown : Control
	{
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(TimeSpan?), typeof(TimeSpanUpDown));

		public TimeSpan? Value { get { return (TimeSpan?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
		protected TextBox TextBox { get; set; }

		protected virtual TimeSpan? ConvertTextToValue(string text) { return TimeSpan.Parse(text); }

		protected virtual string ConvertValueToText() { return Value.HasValue ? Value.Value.ToString() : string.Empty; }

		/// <summary>
		/// OnIncrement and OnDecrement are empty here, so Value does not change; the toolkit's
		/// TimeSpanUpDown steps the value in these methods.
		/// </summary>
		protected virtual void OnIncrement() { }

		protected virtual void OnDecrement() { }
	}
}

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
	public class PropertyItem : Control
	{
		public object Value { get; set; }
		public string DisplayName { get; set; }
		public bool IsReadOnly { get; set; }
	}
}

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
	public interface ITypeEditor
	{
		FrameworkElement ResolveEditor(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem);
	}
}

namespace Xceed.Wpf.Toolkit.PropertyGrid.Attributes
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
	public class PropertyOrderAttribute : Attribute
	{
		public PropertyOrderAttribute(int order) { Order = order; }

		public int Order { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute() { }
		public CategoryOrderAttribute(string name, int order) { Name = name; Order = order; }

		public string Name { get; private set; }
		public int Order { get; private set; }
	}
}
