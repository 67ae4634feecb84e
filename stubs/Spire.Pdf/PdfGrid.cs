// Stand-in for Spire.Pdf.Grid (the library is not served): a table laid out from its column widths,
// the measured (wrapped) cell texts and the cell padding, drawn onto a page canvas. Only the members
// the agent's report builders call. The callers page by hand from row heights, so Draw draws every row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Spire.Pdf.Graphics;

namespace Spire.Pdf.Grid
{
	public class PdfLayoutResult
	{
		internal PdfLayoutResult(RectangleF bounds)
		{
			Bounds = bounds;
		}

		public RectangleF Bounds { get; private set; }
	}

	public class PdfPaddings
	{
		public float Left { get; set; }
		public float Right { get; set; }
		public float Top { get; set; }
		public float Bottom { get; set; }
	}

	public class PdfBorders
	{
		public PdfPen All
		{
			set { Left = Right = Top = Bottom = value; }
		}

		internal PdfPen Left { get; set; }
		internal PdfPen Right { get; set; }
		internal PdfPen Top { get; set; }
		internal PdfPen Bottom { get; set; }
	}

	public class PdfGridStyle
	{
		public PdfPaddings CellPadding { get; set; } = new PdfPaddings();
	}

	public class PdfGridCellStyle
	{
		public PdfBorders Borders { get; set; }
		public PdfBrush BackgroundBrush { get; set; }
		public PdfFontBase Font { get; set; }
		public PdfBrush TextBrush { get; set; }
		public PdfImage BackgroundImage { get; set; }
	}

	public class PdfGridColumn
	{
		public float Width { get; set; }
		public PdfStringFormat Format { get; set; }
	}

	public class PdfGridColumnCollection
	{
		internal readonly List<PdfGridColumn> Items = new List<PdfGridColumn>();

		public void Add(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Items.Add(new PdfGridColumn());
			}
		}

		public PdfGridColumn this[int index]
		{
			get { return Items[index]; }
		}

		public int Count
		{
			get { return Items.Count; }
		}
	}

	public class PdfGridCell
	{
		private readonly PdfGridRow m_Row;
		private readonly int m_Index;

		internal PdfGridCell(PdfGridRow row, int index)
		{
			m_Row = row;
			m_Index = index;
		}

		public PdfGridCellStyle Style { get; set; } = new PdfGridCellStyle();
		public PdfStringFormat StringFormat { get; set; }
		public object Value { get; set; }

		public float Width
		{
			get { return m_Row.Grid.Columns[m_Index].Width; }
		}

		public float Height
		{
			get { return m_Row.Height; }
		}

		internal PdfFontBase Font
		{
			get { return Style.Font ?? m_Row.Grid.DefaultFont; }
		}

		internal PdfStringFormat Format
		{
			get { return StringFormat ?? m_Row.Grid.Columns[m_Index].Format ?? new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Top); }
		}

		/// <summary>The text split into lines that fit the column width inside the padding.</summary>
		internal List<string> Lines()
		{
			var lines = new List<string>();
			var text = Value == null ? string.Empty : Value.ToString();
			var padding = m_Row.Grid.Style.CellPadding;
			var width = Width - padding.Left - padding.Right;
			foreach (var paragraph in text.Replace("\r\n", "\n").Split('\n'))
			{
				var line = string.Empty;
				foreach (var word in paragraph.Split(' '))
				{
					var candidate = line.Length == 0 ? word : line + " " + word;
					if (line.Length > 0 && width > 0 && Font.Measure(candidate).Width > width)
					{
						lines.Add(line);
						line = word;
					}
					else
					{
						line = candidate;
					}
				}
				lines.Add(line);
			}
			return lines;
		}

		internal float ContentHeight()
		{
			var padding = m_Row.Grid.Style.CellPadding;
			return Lines().Count * Font.Height + padding.Top + padding.Bottom;
		}
	}

	public class PdfGridCellCollection : IEnumerable<PdfGridCell>
	{
		private readonly PdfGridRow m_Row;
		private readonly List<PdfGridCell> m_Items = new List<PdfGridCell>();

		internal PdfGridCellCollection(PdfGridRow row)
		{
			m_Row = row;
		}

		// Cells follow the grid's columns, also for columns added after the row.
		private void Fill()
		{
			while (m_Items.Count < m_Row.Grid.Columns.Count)
			{
				m_Items.Add(new PdfGridCell(m_Row, m_Items.Count));
			}
		}

		public PdfGridCell this[int index]
		{
			get
			{
				Fill();
				return m_Items[index];
			}
		}

		public int Count
		{
			get { return m_Row.Grid.Columns.Count; }
		}

		public IEnumerator<PdfGridCell> GetEnumerator()
		{
			Fill();
			return m_Items.Take(Count).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class PdfGridRow
	{
		private float m_Height;

		internal PdfGridRow(PdfGrid grid)
		{
			Grid = grid;
			Cells = new PdfGridCellCollection(this);
		}

		internal PdfGrid Grid { get; private set; }

		public PdfGridCellCollection Cells { get; private set; }

		/// <summary>The set height, or more if a cell's wrapped text needs it.</summary>
		public float Height
		{
			get
			{
				var height = m_Height;
				foreach (var cell in Cells)
				{
					height = Math.Max(height, cell.ContentHeight());
				}
				return height;
			}
			set { m_Height = value; }
		}
	}

	public class PdfGridRowCollection : IEnumerable<PdfGridRow>
	{
		private readonly PdfGrid m_Grid;
		private readonly List<PdfGridRow> m_Items = new List<PdfGridRow>();

		internal PdfGridRowCollection(PdfGrid grid)
		{
			m_Grid = grid;
		}

		public PdfGridRow Add()
		{
			var row = new PdfGridRow(m_Grid);
			m_Items.Add(row);
			return row;
		}

		public void RemoveAt(int index)
		{
			m_Items.RemoveAt(index);
		}

		public void RemoveRange(int index, int count)
		{
			m_Items.RemoveRange(index, count);
		}

		public PdfGridRow this[int index]
		{
			get { return m_Items[index]; }
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public IEnumerator<PdfGridRow> GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class PdfGrid
	{
		private PdfFontBase m_DefaultFont;

		public PdfGrid()
		{
			Columns = new PdfGridColumnCollection();
			Rows = new PdfGridRowCollection(this);
		}

		public PdfGridColumnCollection Columns { get; private set; }
		public PdfGridRowCollection Rows { get; private set; }
		public PdfGridStyle Style { get; set; } = new PdfGridStyle();
		/// <summary>
		/// This stub stores these flags but Draw never reads them. In Spire.Pdf they let a grid
		/// continue onto new pages and repeat its header rows there.
		/// </summary>
		public bool AllowCrossPages { get; set; }
		public bool RepeatHeader { get; set; }

		internal PdfFontBase DefaultFont
		{
			get { return m_DefaultFont ?? (m_DefaultFont = new PdfFont(PdfFontFamily.Helvetica, 8f)); }
		}

		/// <summary>Draws the rows from the point down; columns without a width share the rest of the page width.</summary>
		public PdfLayoutResult Draw(PdfPageBase page, PointF point)
		{
			var setWidth = Columns.Items.Sum(c => c.Width);
			var unset = Columns.Items.Count(c => c.Width <= 0);
			if (unset > 0)
			{
				var free = Math.Max(0f, page.Size.Width - page.Canvas.OffsetX * 2 - point.X - setWidth) / unset;
				foreach (var column in Columns.Items.Where(c => c.Width <= 0))
				{
					column.Width = free;
				}
			}

			var canvas = page.Canvas;
			var padding = Style.CellPadding;
			var black = new PdfPen(Color.Black, 0.5f);
			float y = point.Y;
			foreach (var row in Rows)
			{
				var height = row.Height;
				float x = point.X;
				foreach (var cell in row.Cells)
				{
					var rect = new RectangleF(x, y, cell.Width, height);
					if (cell.Style.BackgroundBrush != null)
					{
						canvas.FillRectangle(cell.Style.BackgroundBrush, rect);
					}
					if (cell.Style.BackgroundImage != null)
					{
						canvas.DrawImage(cell.Style.BackgroundImage, rect.X, rect.Y, rect.Width, rect.Height);
					}

					var lines = cell.Lines();
					var format = cell.Format;
					var lineHeight = cell.Font.Height;
					var inner = new RectangleF(x + padding.Left, y + padding.Top, cell.Width - padding.Left - padding.Right, height - padding.Top - padding.Bottom);
					var top = inner.Y;
					if (format.LineAlignment == PdfVerticalAlignment.Middle)
					{
						top += (inner.Height - lines.Count * lineHeight) / 2;
					}
					else if (format.LineAlignment == PdfVerticalAlignment.Bottom)
					{
						top += inner.Height - lines.Count * lineHeight;
					}
					foreach (var line in lines)
					{
						if (line.Length > 0)
						{
							canvas.DrawText(line, cell.Font, cell.Style.TextBrush ?? new PdfSolidBrush(Color.Black), new RectangleF(inner.X, top, inner.Width, lineHeight), new PdfStringFormat(format.Alignment, PdfVerticalAlignment.Top));
						}
						top += lineHeight;
					}

					var borders = cell.Style.Borders;
					canvas.DrawLine(borders?.Top ?? black, x, y, x + cell.Width, y);
					canvas.DrawLine(borders?.Bottom ?? black, x, y + height, x + cell.Width, y + height);
					canvas.DrawLine(borders?.Left ?? black, x, y, x, y + height);
					canvas.DrawLine(borders?.Right ?? black, x + cell.Width, y, x + cell.Width, y + height);
					x += cell.Width;
				}
				y += height;
			}

			return new PdfLayoutResult(new RectangleF(point.X, point.Y, Columns.Items.Sum(c => c.Width), y - point.Y));
		}
	}
}
