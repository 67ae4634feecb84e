// Stand-in for Xceed.Wpf.DataGrid (the control vendor's data grid): compile-only, the members 002 uses.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Data;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/datagrid", "Xceed.Wpf.DataGrid")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/datagrid", "Xceed.Wpf.DataGrid.Views")]

namespace Xceed.Wpf.DataGrid
{
	public class DataGridControl : ItemsControl
	{
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataGridControl));
		public static readonly DependencyProperty SelectedIndexProperty =
			DependencyProperty.Register("SelectedIndex", typeof(int), typeof(DataGridControl), new PropertyMetadata(-1));

		private readonly ColumnCollection columns = new ColumnCollection();
		private readonly List<object> selectedItems = new List<object>();

		public ColumnCollection Columns { get { return columns; } }
		public IList SelectedItems { get { return selectedItems; } }
		public IList<SelectionCellRange> SelectedCellRanges { get; } = new List<SelectionCellRange>();
		public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
		public int SelectedIndex { get { return (int)GetValue(SelectedIndexProperty); } set { SetValue(SelectedIndexProperty, value); } }
		public object CurrentItem { get; set; }
		public bool AutoCreateColumns { get; set; }
		public bool EnableViewSwitching { get; set; }
		public bool ReadOnly { get; set; }
		public SelectionMode SelectionMode { get; set; }
		public DataGridHeadersVisibility HeaderVisibility { get; set; }
		public Views.ViewBase View { get; set; }

		/// <summary>
		/// This stub never raises these events and never fills SelectedItems, SelectedCellRanges or
		/// CurrentItem from user input; Xceed's grid does both as the user selects and sorts.
		/// </summary>
		public event DataGridSelectionChangedEventHandler SelectionChanged;
		public event DataGridCurrentChangedEventHandler CurrentChanged;
		public event ColumnSortDirectionChangingEventHandler SortDirectionChanging;

		/// <summary>
		/// This stub only reports whether the item is in Items and scrolls nothing; Xceed's grid
		/// scrolls the item into view.
		/// </summary>
		public bool BringItemIntoView(object item)
		{
			return Items.Contains(item);
		}

		public object GetItemFromContainer(DependencyObject container)
		{
			FrameworkElement element = container as FrameworkElement;
			return element == null ? null : element.DataContext;
		}

		/// <summary>
		/// Here a context is returned only when obj is the grid itself, and null for any element
		/// inside it. Xceed's grid also resolves the context for the elements it contains.
		/// </summary>
		public static DataGridContext GetDataGridContext(DependencyObject obj)
		{
			DataGridControl grid = obj as DataGridControl;
			return grid == null ? null : new DataGridContext(grid);
		}

		/// <summary>
		/// SaveUserSettings and LoadUserSettings do nothing in this stub; Xceed's grid writes and
		/// restores its column and view settings to the repository.
		/// </summary>
		public void SaveUserSettings(Settings.SettingsRepository settingsRepository, Settings.UserSettings settings)
		{
		}

		public void LoadUserSettings(Settings.SettingsRepository settingsRepository, Settings.UserSettings settings)
		{
		}
	}

	public class DataGridContext
	{
		public DataGridContext(DataGridControl grid) { DataGridControl = grid; }

		public DataGridControl DataGridControl { get; private set; }
		public IList SelectedItems { get { return DataGridControl.SelectedItems; } }
		public object CurrentItem { get { return DataGridControl.CurrentItem; } }
		public ObservableCollection<Column> Columns { get { return DataGridControl.Columns; } }
	}

	public class Column : FrameworkContentElement
	{
		public string FieldName { get; set; }
		public object Title { get; set; }
		public GridLength Width { get; set; }
		public bool ReadOnly { get; set; }
		public bool Visible { get; set; }
		public DataTemplate CellContentTemplate { get; set; }
		public bool AllowSort { get; set; }
	}

	public class ColumnCollection : ObservableCollection<Column>
	{
		public Column this[string fieldName]
		{
			get
			{
				foreach (Column column in this)
				{
					if (column.FieldName == fieldName)
					{
						return column;
					}
				}
				return null;
			}
		}
	}

	// The grid's column width; the first commit's XAML gives Width as a GridLength text.
	public struct ColumnWidth
	{
		public ColumnWidth(double value) { Value = value; }

		public double Value { get; private set; }

		public static implicit operator GridLength(ColumnWidth width) { return new GridLength(width.Value); }
	}

	public class Row : Control
	{
		public bool IsSelected { get; set; }
	}

	public class DataRow : Row
	{
	}

	public class DataGridRow : DataRow
	{
	}

	public struct SelectionRange
	{
		public SelectionRange(int startIndex, int endIndex) { StartIndex = startIndex; EndIndex = endIndex; }

		public int StartIndex { get; }
		public int EndIndex { get; }
	}

	public struct SelectionCellRange
	{
		public SelectionCellRange(SelectionRange itemRange, SelectionRange columnRange) { ItemRange = itemRange; ColumnRange = columnRange; }

		public SelectionRange ItemRange { get; }
		public SelectionRange ColumnRange { get; }
	}

	public class SelectionInfo
	{
		public SelectionInfo(IList addedItems, IList removedItems)
		{
			AddedItems = addedItems;
			RemovedItems = removedItems;
		}

		public IList AddedItems { get; private set; }
		public IList RemovedItems { get; private set; }
	}

	public class DataGridSelectionChangedEventArgs : RoutedEventArgs
	{
		public DataGridSelectionChangedEventArgs(IList<SelectionInfo> selectionInfos) { SelectionInfos = selectionInfos; }

		public IList<SelectionInfo> SelectionInfos { get; private set; }
	}

	public delegate void DataGridSelectionChangedEventHandler(object sender, DataGridSelectionChangedEventArgs e);

	public class DataGridCurrentChangedEventArgs : RoutedEventArgs
	{
		public object NewCurrentItem { get; set; }
		public object OldCurrentItem { get; set; }
	}

	public delegate void DataGridCurrentChangedEventHandler(object sender, DataGridCurrentChangedEventArgs e);

	public class ColumnSortDirectionChangingEventArgs : RoutedEventArgs
	{
		public Column Column { get; set; }
		public bool Cancel { get; set; }
	}

	public delegate void ColumnSortDirectionChangingEventHandler(object sender, ColumnSortDirectionChangingEventArgs e);

	public class DataGridCollectionViewSource : CollectionViewSource
	{
	}

	public class DataGridGroupDescription : PropertyGroupDescription
	{
		public DataGridGroupDescription(string propertyName) : base(propertyName) { }

		public GroupConfiguration GroupConfiguration { get; set; }
	}

	public class GroupConfiguration
	{
		public bool UseDefaultHeadersFooters { get; set; }
		public bool InitiallyExpanded { get; set; }
	}
}

namespace Xceed.Wpf.DataGrid.Views
{
	public abstract class ViewBase : DependencyObject
	{
	}

	public class TableView : ViewBase
	{
	}

	public class TreeListView : ViewBase
	{
	}
}

namespace Xceed.Wpf.DataGrid.Settings
{
	public class SettingsRepository
	{
	}

	[System.Flags]
	public enum UserSettings
	{
		None = 0,
		All = -1,
	}
}

namespace Xceed.Wpf.DataGrid.Samples
{
	/// <summary>The control vendor's deployment licence call; nothing to register in this stand-in.</summary>
	public static class XceedDeploymentLicense
	{
		public static void SetLicense()
		{
		}
	}
}
