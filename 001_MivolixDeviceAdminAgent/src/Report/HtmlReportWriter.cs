/*
 * Produces HTML text through an indenting text writer. WriteHtmlDocument writes the doctype, head
 * and body, running a header action inside head and a body action inside body. Within those
 * actions, each element method writes an opening tag, runs an inner callback for the children and
 * closes the tag, so the nesting of the output follows the nesting of the callbacks. Inner text is
 * HTML-encoded, while attribute values and WriteInnerHtml input are written unchanged. The writer
 * owns its BaseWriter and disposes it.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class HtmlReportWriter : IDisposable
    {
        /// <summary>
        /// Ordered attribute list that keeps insertion order and duplicates, so adding class twice
        /// writes two class attributes. Add plus IEnumerable lets callers fill it with
        /// collection-initializer braces, as the report header does.
        /// </summary>
        public class HtmlElementAttributes : IEnumerable<KeyValuePair<string, string>>
        {
            private IList<KeyValuePair<string, string>> attributes =
                new List<KeyValuePair<string, string>>();

            public void Add(string key, string value)
            {
                attributes.Add(new KeyValuePair<string, string>(key, value));
            }

            public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
            {
                return attributes.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        private static readonly ILog logger = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A newline follows the opening tag of these elements, so their children begin on their
        /// own line. Lookup is case-sensitive.
        /// </summary>
        private static readonly HashSet<string> gropingElements =
            new HashSet<string>
            {
                "div", "table", "thead", "tbody", "tr", "ol", "ul",
                "blockquote", "fieldset"
            };

        /// <summary>
        /// Void elements end right after their opening tag, with no closing tag and no call to the
        /// inner callback. Only lower-case names match.
        /// </summary>
        private static readonly HashSet<string> voidElements =
            new HashSet<string>
            {
                "area", "base", "br", "col", "embed", "hr", "img", "input",
                "keygen", "link", "meta", "param", "source", "track", "wbr"
            };

        private bool disposed;

        /// <summary>
        /// BaseWriter is always created as an IndentTextWriter, and the writing methods cast it
        /// back to that type; the private setter keeps any other type from being assigned outside
        /// the class.
        /// </summary>
        public HtmlReportWriter()
        {
            BaseWriter = new Core.IO.IndentTextWriter();
            Lang = System.Globalization.CultureInfo.CurrentUICulture
                .GetNeutralCulture().Name;
            Charset = Encoding.UTF8.WebName;
        }

        public string Lang { get; set; }
        public string Charset { get; set; }
        public string Title { get; set; }
        public TextWriter BaseWriter { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The managed BaseWriter is released only when called from Dispose, not from the
        /// finalizer, and the flag makes repeated calls do nothing. Afterwards BaseWriter is null,
        /// so the write methods fail on it and ToString returns the default object text.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (BaseWriter != null)
                {
                    BaseWriter.Dispose();
                    BaseWriter = null;
                }
            }

            disposed = true;
        }

        ~HtmlReportWriter()
        {
            Dispose(false);
        }

        public override string ToString()
        {
            if (BaseWriter != null)
            {
                return BaseWriter.ToString();
            }

            return base.ToString();
        }

        /// <summary>
        /// Indent style None and size 0 are set before anything is written and are not restored, so
        /// they stay in force for later output. Lang and Charset go into the markup unencoded,
        /// while Title is HTML-encoded. Both actions may be null.
        /// </summary>
        public void WriteHtmlDocument(Action header, Action body)
        {
            var writer = BaseWriter as Core.IO.IndentTextWriter;
            writer.IndentStyle = Core.IO.IndentTextWriter.IndentStyles.None;
            writer.IndentSize = 0;
            writer.WriteLine("<!DOCTYPE HTML>");
            writer.WriteLine("<html lang=\"{0}\">", Lang);
            writer.WriteLine("<head>");
            writer.WriteLine("<meta charset=\"{0}\">", Charset);
            writer.WriteLine("<title>{0}</title>", WebUtility.HtmlEncode(Title));


            if (header != null)
            {
                header();
            }
            writer.WriteLine("</head>");

            writer.WriteLine("<body>");
            if (body != null)
            {
                writer.Indent(() => { body(); });
            }
            writer.WriteLine("</body>");

            writer.WriteLine("</html>");

            // The argument is evaluated before DebugFormat is called, so the whole
            // writer.ToString() text is measured even when debug logging is off; the count
            // includes anything written before this call.
            logger.DebugFormat("HTML Size(UTF-8) is {0:#,0} Bytes.", Encoding.UTF8.GetByteCount(writer.ToString()));
        }

        /// <summary>
        /// Null and empty values write nothing; other text is encoded, so &amp; becomes &amp;amp;
        /// and &lt; becomes &amp;lt;.
        /// </summary>
        public void WriteInnerText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            BaseWriter.Write(WebUtility.HtmlEncode(value));
        }

        public void WriteInnerTextWrappedinDivision(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            BaseWriter.Write("<div>{0}</div>", WebUtility.HtmlEncode(value));
        }

        /// <summary>
        /// Written exactly as given, without encoding; null or empty writes nothing.
        /// </summary>
        public void WriteInnerHtml(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            BaseWriter.Write(value);
        }

        public void WriteHtmlDivisionElement(string id = null, string className = null,
            Action inner = null)
        {
            WriteHtmlElement("div", id, className, inner);
        }

        public void WriteHtmlParagraphElement(string id = null, string className = null,
            Action inner = null)
        {
            WriteHtmlElement("p", id, className, inner);
        }

        public void WriteHtmlTableElement(string id = null, string className = null,
            Action inner = null)
        {
            WriteHtmlElement("table", id, className, inner);
        }

        public void WriteHtmlTableRowElement(string id = null, string className = null,
            Action inner = null)
        {
            WriteHtmlElement("tr", id, className, inner);
        }

        public void WriteHtmlTableHeaderElement(string id = null, string className = null,
            Action inner = null)
        {
            WriteHtmlElement("th", id, className, inner);
        }

        public void WriteHtmlTableDetailElement(string id = null, string className = null,
            Action inner = null)
        {
            WriteHtmlElement("td", id, className, inner);
        }

        /// <summary>
        /// id is added before class, and either one is skipped when null; an empty string is still
        /// written, giving class="".
        /// </summary>
        public void WriteHtmlElement(string tagName, string id = null, string className = null,
            Action inner = null)
        {
            var attributes = new HtmlElementAttributes();
            if (id != null)
            {
                attributes.Add("id", id);
            }
            if (className != null)
            {
                attributes.Add("class", className);
            }

            WriteHtmlElement(tagName, attributes, inner);
        }

        /// <summary>
        /// Example: for tr with class colheader, the output is &lt;tr class="colheader"&gt;, a
        /// newline, the children, then &lt;/tr&gt; and a newline. For td, the children follow the
        /// opening tag on the same line, as in &lt;td&gt;5&lt;/td&gt;.
        /// </summary>
        public void WriteHtmlElement(string tagName, HtmlElementAttributes attributes,
            Action inner = null)
        {
            var writer = BaseWriter as Core.IO.IndentTextWriter;
            writer.Write("<{0}", tagName);
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    writer.Write(" {0}=\"{1}\"", attribute.Key, attribute.Value);
                }
            }
            writer.Write(">");

            if (IsVoidElement(tagName))
            {
                writer.WriteLine();
                return;
            }
            else if (IsGroupingElement(tagName))
            {
                writer.WriteLine();
            }

            if (inner != null)
            {
                writer.Indent(() => { inner(); });
            }
            writer.Write("</{0}>", tagName);
            writer.WriteLine();

        }

        /// <summary>
        /// For a void tag the output is &lt;object&gt;&lt;img ...&gt;, a newline and
        /// &lt;/object&gt; with no newline after it, so whatever is written next continues on that
        /// line. Other tags close as &lt;/tag&gt;&lt;/object&gt;, followed by a newline.
        /// </summary>
        public void WriteHtmlElementWithObjectTag(string tagName, HtmlElementAttributes attributes,
              Action inner = null)
        {
            var writer = BaseWriter as Core.IO.IndentTextWriter;
            //ページ終了時にエラーになる問題への対処        
            writer.Write("<object><{0}", tagName);
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    writer.Write(" {0}=\"{1}\"", attribute.Key, attribute.Value);
                }
            }
            writer.Write(">");

            if (IsVoidElement(tagName))
            {
                writer.WriteLine();
                writer.Write("</object>");
                return;
            }
            else if (IsGroupingElement(tagName))
            {
                writer.WriteLine();
            }
            if (inner != null)
            {
                writer.Indent(() => { inner(); });
            }
            writer.Write("</{0}></object>", tagName);
            writer.WriteLine();


        }

        private bool IsGroupingElement(string tagName)
        {
            return gropingElements.Contains(tagName);
        }

        private bool IsVoidElement(string tagName)
        {
            return voidElements.Contains(tagName);
        }
    }
}
