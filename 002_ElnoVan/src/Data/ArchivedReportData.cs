/*
 * Holds one archived report: its ID, name, creation time, file name, CSV, HTML and PDF content
 * strings, and a flag mask. Three read-only properties read that mask to tell which formats exist.
 */
using System;

namespace ElnoVan.Data
{
    public class ArchivedReportData
    {
        public const int HAS_ARCHIVE_HTML = 0x0001;

        public const int HAS_ARCHIVE_CSV = 0x0002;

        public const int HAS_ARCHIVE_PDF = 0x0004;

        public string Id { get; set; }

        public string Name { get; set; }

        public DateTime CreationDay { get; set; }

        public DateTime CreationDayString
        {
            // Returns CreationDay converted to local time, as a DateTime.
            get { return CreationDay.ToLocalTime(); }
        }

        public string FileName { get; set; }

        public string CSVContent { get; set; }

        public string HTMLContent { get; set; }

        public string PDFContent { get; set; }

        /// <summary>
        /// Holds a combination of the HAS_ARCHIVE_* bits. For example, 5 (0x1 | 0x4) makes
        /// HasArchiveHtml and HasArchivePdf true and HasArchiveCsv false.
        /// </summary>
        public long HasArchive { get; set; }

        public bool HasArchiveHtml
        {
            get { return (HasArchive & HAS_ARCHIVE_HTML) != 0; }
        }

        public bool HasArchivePdf
        {
            get { return (HasArchive & HAS_ARCHIVE_PDF) != 0; }
        }

        public bool HasArchiveCsv
        {
            get { return (HasArchive & HAS_ARCHIVE_CSV) != 0; }
        }

        public string LastColumn
        {
            get { return String.Empty; }
        }
    }
}
