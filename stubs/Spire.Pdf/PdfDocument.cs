// Stand-in for Spire.Pdf's document, page and canvas types (the library is not served): only the
// members the agent's report builders call. Drawing is recorded per page and rendered by PDFsharp
// 6.2.4 when the document is saved; coordinates are in points from the top-left corner of the page
// inside its margins, as the callers expect.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using Spire.Pdf.Graphics;

namespace Spire.Pdf
{
	public enum FileFormat { PDF }

	public enum PdfVersion { Version1_7 }

	public static class PdfPageSize
	{
		// ISO A3 in points (297 x 420 mm).
		public static readonly SizeF A3 = new SizeF(841.89f, 1190.55f);
	}

	public class PdfMargins
	{
		public float All { set { Top = Bottom = Left = Right = value; } }
		public float Top { get; set; }
		public float Bottom { get; set; }
		public float Left { get; set; }
		public float Right { get; set; }
	}

	public class PdfPageSettings
	{
		public PdfMargins Margins { get; set; } = new PdfMargins();
		public float Width { get; set; } = PdfPageSize.A3.Width;
		public float Height { get; set; } = PdfPageSize.A3.Height;
	}

	public class PdfDocumentInformation
	{
		public string Title { get; set; }
		public string Author { get; set; }
	}

	public class PdfFileStructure
	{
		public PdfVersion Version { get; set; }
	}

	public class PdfFileInfo
	{
		public PdfVersion Version { get; set; }
	}

	public class PdfPageBase
	{
		internal PdfPageBase(SizeF size, PdfMargins margins)
		{
			Size = size;
			Canvas = new PdfCanvas(margins.Left, margins.Top);
		}

		public PdfCanvas Canvas { get; private set; }

		public SizeF Size { get; private set; }
	}

	public class PdfPageCollection
	{
		private readonly PdfDocument m_Doc;
		internal readonly List<PdfPageBase> Items = new List<PdfPageBase>();

		internal PdfPageCollection(PdfDocument doc)
		{
			m_Doc = doc;
		}

		public PdfPageBase Add()
		{
			var settings = m_Doc.PageSettings;
			var page = new PdfPageBase(new SizeF(settings.Width, settings.Height), settings.Margins);
			Items.Add(page);
			return page;
		}
	}

	public class PdfDocumentBase : IDisposable
	{
		public PdfDocumentInformation DocumentInformation { get; } = new PdfDocumentInformation();

		public PdfFileStructure FileStructure { get; } = new PdfFileStructure();

		internal virtual PdfSharp.Pdf.PdfDocument Build()
		{
			return new PdfSharp.Pdf.PdfDocument();
		}

		/// <summary>
		/// The format argument is ignored and the file is always written as PDF, whereas Spire.Pdf
		/// saves in the format given.
		/// </summary>
		public void Save(string path, FileFormat format)
		{
			var doc = Build();
			// The version is fixed at PDF 1.7 here, and neither FileStructure.Version nor
			// FileInfo.Version is ever read; Spire.Pdf writes the version set on the document.
			doc.Version = 17;
			if (DocumentInformation.Title != null)
			{
				doc.Info.Title = DocumentInformation.Title;
			}
			if (DocumentInformation.Author != null)
			{
				doc.Info.Author = DocumentInformation.Author;
			}
			doc.Save(path);
		}

		/// <summary>
		/// Dispose frees nothing in this stub; in Spire.Pdf it releases the document's resources.
		/// </summary>
		public virtual void Dispose()
		{
		}
	}

	public class PdfDocument : PdfDocumentBase
	{
		public PdfDocument()
		{
			Pages = new PdfPageCollection(this);
		}

		public PdfFileInfo FileInfo { get; } = new PdfFileInfo();

		public PdfPageSettings PageSettings { get; } = new PdfPageSettings();

		public PdfPageCollection Pages { get; private set; }

		internal override PdfSharp.Pdf.PdfDocument Build()
		{
			FontSetup.Ensure();
			var doc = new PdfSharp.Pdf.PdfDocument();
			foreach (var page in Pages.Items)
			{
				var pdfPage = doc.AddPage();
				pdfPage.Width = XUnit.FromPoint(page.Size.Width);
				pdfPage.Height = XUnit.FromPoint(page.Size.Height);
				using (var gfx = XGraphics.FromPdfPage(pdfPage))
				{
					page.Canvas.Render(gfx);
				}
			}
			return doc;
		}

		public void SaveToFile(string path)
		{
			Save(path, FileFormat.PDF);
		}

		public void SaveToFile(string path, FileFormat format)
		{
			Save(path, format);
		}

		/// <summary>Joins the pages of the given PDF files, in order, into one document.</summary>
		public static PdfDocumentBase MergeFiles(string[] files)
		{
			return new MergedDocument(files);
		}

		private class MergedDocument : PdfDocumentBase
		{
			private readonly string[] m_Files;

			internal MergedDocument(string[] files)
			{
				m_Files = files;
			}

			internal override PdfSharp.Pdf.PdfDocument Build()
			{
				var doc = new PdfSharp.Pdf.PdfDocument();
				foreach (var file in m_Files)
				{
					using (var input = PdfReader.Open(file, PdfDocumentOpenMode.Import))
					{
						foreach (var page in input.Pages)
						{
							doc.AddPage(page);
						}
					}
				}
				return doc;
			}
		}
	}
}
