// Stand-in for Spire.Pdf.Graphics (the library is not served): canvas, fonts, pens, brushes, colours,
// string formats and images, only the members the agent's report builders call, drawn with PDFsharp.
// All fonts (Helvetica and the CJK families) are mapped to Debian's DejaVu Sans.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Spire.Pdf.Graphics
{
	/// <summary>
	/// Only Helvetica is defined in this stub; Spire.Pdf's PdfFontFamily also has Courier,
	/// TimesRoman, Symbol and ZapfDingbats.
	/// </summary>
	public enum PdfFontFamily { Helvetica }

	public enum PdfCjkFontFamily { HanyangSystemsShinMyeongJoMedium, HeiseiKakuGothicW5, MonotypeHeiMedium, MonotypeSungLight, SinoTypeSongLight }

	public enum PdfFontStyle { Regular, Bold }

	public enum PdfTextAlignment { Left, Center, Right }

	public enum PdfVerticalAlignment { Top, Middle, Bottom }

	public struct PdfRGBColor
	{
		public PdfRGBColor(byte r, byte g, byte b)
		{
			R = r;
			G = g;
			B = b;
		}

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }

		internal XColor ToXColor()
		{
			return XColor.FromArgb(R, G, B);
		}
	}

	public abstract class PdfFontBase : IDisposable
	{
		internal XFont XFont { get; }

		protected PdfFontBase(float size, PdfFontStyle style)
		{
			FontSetup.Ensure();
			// In this stub every font is DejaVu Sans, whatever family the constructor gets, and
			// only regular or bold. Spire.Pdf draws the named standard or CJK font and also offers
			// italic, underline and strikeout styles.
			XFont = new XFont(FontSetup.Family, size, style == PdfFontStyle.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
		}

		/// <summary>Line height of the font in points.</summary>
		public float Height
		{
			get { return (float)XFont.GetHeight(); }
		}

		internal XSize Measure(string text)
		{
			return FontSetup.MeasureContext.MeasureString(text, XFont);
		}

		public void Dispose()
		{
		}
	}

	public class PdfFont : PdfFontBase
	{
		public PdfFont(PdfFontFamily family, float size) : this(family, size, PdfFontStyle.Regular)
		{
		}

		public PdfFont(PdfFontFamily family, float size, PdfFontStyle style) : base(size, style)
		{
		}
	}

	public class PdfCjkStandardFont : PdfFontBase
	{
		public PdfCjkStandardFont(PdfCjkFontFamily family, float size) : this(family, size, PdfFontStyle.Regular)
		{
		}

		public PdfCjkStandardFont(PdfCjkFontFamily family, float size, PdfFontStyle style) : base(size, style)
		{
		}
	}

	public class PdfPen
	{
		public PdfPen(Color color) : this(color, 1f)
		{
		}

		public PdfPen(Color color, float width)
		{
			Visible = color.A != 0;
			XPen = new XPen(XColor.FromArgb(color.A, color.R, color.G, color.B), width);
		}

		public PdfPen(PdfRGBColor color) : this(color, 1f)
		{
		}

		public PdfPen(PdfRGBColor color, float width)
		{
			Visible = true;
			XPen = new XPen(color.ToXColor(), width);
		}

		internal XPen XPen { get; }

		internal bool Visible { get; }
	}

	public abstract class PdfBrush
	{
		internal abstract XBrush XBrush { get; }
	}

	public class PdfSolidBrush : PdfBrush
	{
		private readonly XSolidBrush m_Brush;

		public PdfSolidBrush(Color color)
		{
			m_Brush = new XSolidBrush(XColor.FromArgb(color.A, color.R, color.G, color.B));
		}

		public PdfSolidBrush(PdfRGBColor color)
		{
			m_Brush = new XSolidBrush(color.ToXColor());
		}

		internal override XBrush XBrush
		{
			get { return m_Brush; }
		}
	}

	public class PdfStringFormat
	{
		public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
		{
			Alignment = alignment;
			LineAlignment = lineAlignment;
		}

		public PdfTextAlignment Alignment { get; set; }

		public PdfVerticalAlignment LineAlignment { get; set; }
	}

	public class PdfImage
	{
		private readonly byte[] m_Png;

		private PdfImage(byte[] png, int width, int height)
		{
			m_Png = png;
			Width = width;
			Height = height;
		}

		/// <summary>Width in pixels.</summary>
		public float Width { get; }

		/// <summary>Height in pixels.</summary>
		public float Height { get; }

		public static PdfImage FromImage(Image image)
		{
			using (var ms = new MemoryStream())
			{
				image.Save(ms, ImageFormat.Png);
				return new PdfImage(ms.ToArray(), image.Width, image.Height);
			}
		}

		internal XImage ToXImage()
		{
			return XImage.FromStream(new MemoryStream(m_Png));
		}
	}

	public class PdfCanvas
	{
		private readonly float m_OffsetX;
		private readonly float m_OffsetY;
		private readonly List<Action<XGraphics>> m_Operations = new List<Action<XGraphics>>();

		internal PdfCanvas(float offsetX, float offsetY)
		{
			m_OffsetX = offsetX;
			m_OffsetY = offsetY;
		}

		internal float OffsetX
		{
			get { return m_OffsetX; }
		}

		public void DrawString(string s, PdfFontBase font, PdfBrush brush, PointF point)
		{
			DrawString(s, font, brush, point.X, point.Y);
		}

		public void DrawString(string s, PdfFontBase font, PdfBrush brush, float x, float y)
		{
			if (string.IsNullOrEmpty(s))
			{
				return;
			}
			m_Operations.Add(g => g.DrawString(s, font.XFont, brush.XBrush, new XPoint(m_OffsetX + x, m_OffsetY + y), XStringFormats.TopLeft));
		}

		public void DrawImage(PdfImage image, float x, float y, float width, float height)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}
			m_Operations.Add(g =>
			{
				using (var img = image.ToXImage())
				{
					g.DrawImage(img, m_OffsetX + x, m_OffsetY + y, width, height);
				}
			});
		}

		public void DrawRectangle(PdfPen pen, RectangleF rect)
		{
			if (!pen.Visible)
			{
				return;
			}
			m_Operations.Add(g => g.DrawRectangle(pen.XPen, m_OffsetX + rect.X, m_OffsetY + rect.Y, rect.Width, rect.Height));
		}

		internal void DrawLine(PdfPen pen, float x1, float y1, float x2, float y2)
		{
			if (!pen.Visible)
			{
				return;
			}
			m_Operations.Add(g => g.DrawLine(pen.XPen, m_OffsetX + x1, m_OffsetY + y1, m_OffsetX + x2, m_OffsetY + y2));
		}

		internal void FillRectangle(PdfBrush brush, RectangleF rect)
		{
			m_Operations.Add(g => g.DrawRectangle(brush.XBrush, m_OffsetX + rect.X, m_OffsetY + rect.Y, rect.Width, rect.Height));
		}

		internal void DrawText(string s, PdfFontBase font, PdfBrush brush, RectangleF rect, PdfStringFormat format)
		{
			var xFormat = new XStringFormat();
			xFormat.Alignment = format.Alignment == PdfTextAlignment.Center ? XStringAlignment.Center : format.Alignment == PdfTextAlignment.Right ? XStringAlignment.Far : XStringAlignment.Near;
			xFormat.LineAlignment = format.LineAlignment == PdfVerticalAlignment.Middle ? XLineAlignment.Center : format.LineAlignment == PdfVerticalAlignment.Bottom ? XLineAlignment.Far : XLineAlignment.Near;
			m_Operations.Add(g => g.DrawString(s, font.XFont, brush.XBrush, new XRect(m_OffsetX + rect.X, m_OffsetY + rect.Y, rect.Width, rect.Height), xFormat));
		}

		internal void Render(XGraphics gfx)
		{
			foreach (var operation in m_Operations)
			{
				operation(gfx);
			}
		}
	}

	/// <summary>Font resolver over the DejaVu fonts of Debian's fonts-dejavu-core package.</summary>
	internal class FontSetup : IFontResolver
	{
		internal const string Family = "DejaVu Sans";
		private const string FontFolder = "/usr/share/fonts/truetype/dejavu";
		private static readonly object s_Lock = new object();
		private static bool s_Done;
		private static XGraphics s_MeasureContext;

		internal static void Ensure()
		{
			lock (s_Lock)
			{
				if (!s_Done)
				{
					if (GlobalFontSettings.FontResolver == null)
					{
						GlobalFontSettings.FontResolver = new FontSetup();
					}
					s_Done = true;
				}
			}
		}

		internal static XGraphics MeasureContext
		{
			get
			{
				lock (s_Lock)
				{
					if (s_MeasureContext == null)
					{
						s_MeasureContext = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
					}
					return s_MeasureContext;
				}
			}
		}

		public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
		}

		public byte[] GetFont(string faceName)
		{
			return File.ReadAllBytes(Path.Combine(FontFolder, faceName + ".ttf"));
		}
	}
}
