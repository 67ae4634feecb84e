/*
 * Builds the shared pieces of the HTML reports: a logo-and-name header, a two-column preface
 * table, a group heading, and fixed CSS texts for the usage, supply, accessary and job-log
 * reports. Every Write method takes an HtmlReportWriter and nests its output through the writer's
 * callback overloads, so each lambda writes its children between the opening and closing tags of
 * its parent element. The class names these methods emit (header, corporate_logo, preface,
 * header2) match selectors in all three stylesheets. GetInkRemainingGraphWidth yields pixel widths
 * sized against the 91-pixel .ink box of the supply stylesheet. The CSS fields are built once
 * during type initialization and then reused.
 */
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.PCC;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public static class HtmlReportHelper
    {
        /// <summary>
        /// Upper bound for inkValue in GetInkRemainingGraphWidth; at 13 the graph is 13 * 7 = 91
        /// pixels, equal to the width given to .ink in CssForSupply.
        /// </summary>
        private const int InkMaxValue = 13;
        /// <summary>
        /// Width returned for the lowest level, 1, in place of the 7-pixels-per-level rule that
        /// every higher level goes through.
        /// </summary>
        private const int BasicGraphWidthPixel = 4;

        /// <summary>
        /// インクのグラフ幅の取得
        /// </summary>
        /// <param name="inkValue">インク残量(1～13)</param>
        /// <returns>インクのグラフ幅</returns>
        public static int GetInkRemainingGraphWidth(int inkValue)
        {
            // The limits 1 and InkMaxValue are handed to ArgumentChecker.ThrowIfOutOfRange before
            // any width is computed; the width rule below assumes inkValue lies in that range.
            ArgumentChecker.ThrowIfOutOfRange(inkValue, 1, InkMaxValue, "inkValue");

            // Level 1 keeps this 4-pixel default rather than the 7 the linear rule would give.
            int value = BasicGraphWidthPixel;

            if (1 < inkValue)
            {
                // Linear scale of 7 pixels per level: 2 gives 14, 7 gives 49, 13 gives 91.
                // Together with the default above, widths step from 4 at level 1 straight to 14 at
                // level 2.
                value = inkValue * 7;
            }

            return value;
        }

        /// <summary>
        /// Writes a div of class header holding the logo image and the corporate name; the
        /// .corporate_logo and .header p rules in every stylesheet here make the logo 22 pixels
        /// high and float the name to the right.
        /// </summary>
        public static void WriteReportHeader(HtmlReportWriter writer, string corporateName, string corporateLogoData)
        {
            writer.WriteHtmlDivisionElement(null, "header", () =>
            {
                // The logo goes through WriteHtmlElementWithObjectTag, so the img is wrapped in an
                // object element. Because img is a void element, the output is the opening tag, a
                // newline and </object>, with no closing img tag and no newline after it, so the
                // paragraph below starts on the same output line. corporateLogoData is written
                // into src as given, without HTML encoding.
                writer.WriteHtmlElementWithObjectTag("img", new HtmlReportWriter.HtmlElementAttributes()
                {
                    {"class", "corporate_logo"},
                    {"src", corporateLogoData},
                }, null);

                // The paragraph has no class of its own and is styled through the .header p
                // selector. A null or empty corporateName leaves it empty, since WriteInnerText
                // writes nothing for such values.
                writer.WriteHtmlParagraphElement(null, null, () =>
                {
                    // WriteInnerText HTML-encodes the name, so characters such as < or & appear as
                    // text instead of markup.
                    writer.WriteInnerText(corporateName);
                });
            });
        }

        /// <summary>
        /// Writes a table of class preface with one row per entry in list order: the key goes into
        /// a th cell and the delegate's result into a td cell, and .preface th takes 30% of the
        /// width in the stylesheets. An empty list still yields an empty table element, and
        /// duplicate keys produce duplicate rows.
        /// </summary>
        public static void WriteReportPreface(HtmlReportWriter writer,
            IList<KeyValuePair<string, System.Func<string>>> prefaceActionRepository)
        {
            writer.WriteHtmlTableElement(null, "preface", () =>
            {
                foreach (var prefaceAction in prefaceActionRepository)
                {
                    var subject = prefaceAction.Key;
                    // The value delegate runs once per entry, inside the table's callback after
                    // the opening table tag and any earlier rows are written, but before this
                    // row's tags are begun. A null or empty result leaves the td empty.
                    var prefaceValue = prefaceAction.Value();
                    writer.WriteHtmlTableRowElement(null, null, () =>
                    {
                        writer.WriteHtmlTableHeaderElement(null, null, () =>
                        {
                            writer.WriteInnerText(subject);
                        });
                        writer.WriteHtmlTableDetailElement(null, null, () =>
                        {
                            writer.WriteInnerText(prefaceValue);
                        });
                    });
                }
            });
        }

        /// <summary>
        /// Writes the group heading as an h2 inside a div of class header2, which every stylesheet
        /// here sets to 24 pixels.
        /// </summary>
        public static void WriteGroupName(HtmlReportWriter writer, string group)
        {
            writer.WriteHtmlDivisionElement(null, "header2", () =>
            {
                writer.WriteHtmlElement("h2", null, null, () =>
                {
                    // The localized GroupColon text, a space and the group name are encoded
                    // together; a null group still yields the resource text and the trailing
                    // space, because string concatenation treats null as empty.
                    writer.WriteInnerText(GlobalResources.GetString("GroupColon") + " " + group);
                });
            });
        }

        /// <summary>
        /// Built once during type initialization from the private builders below; usage and
        /// accessary share one rule set, while supply and job log each get their own.
        /// </summary>
        public static readonly string CssForUsage = GetStyles();
        public static readonly string CssForSupply = GetStylesForSupply();
        /// <summary>
        /// Calls GetStyles again, so CssForAccessary is a separate string with the same content as
        /// CssForUsage; any change to GetStyles affects both reports.
        /// </summary>
        public static readonly string CssForAccessary = GetStyles();
        public static readonly string CssForJobLog = GetStylesForJobLog();


        /// <summary>
        /// General rule set: page text, header and preface rules, a second preface table (.preface2
        /// with 20% header cells), and the .data table with its colheader row, fixed header widths
        /// for the accessary, installed and description columns, right-aligned num cells and three
        /// total-row shades.
        /// </summary>
        private static string GetStyles()
        {
            // Each element is a fragment of one CSS rule; the leading and trailing empty strings
            // add nothing to the result.
            string[] lines =
            {
                "",
                "@charset \"utf-8\";",
                "body {",
                " font-family: Helvetica, Verdana, sans-serif;",
                " font-size: 12px;",
                "}",
                "h1 {",
                " page-break-before: always;",
                "}",
                "table {",
                " border-collapse: collapse;",
                "}",
                "td, th {",
                " border-top: solid 2px white;",
                " border-right: solid 6px white;",
                " border-bottom: solid 2px white;",
                " border-left: solid 6px white;",
                "}",
                ".container {",
                " width: 980px;",
                " margin: 10px;",
                "}",
                ".header {",
                " padding: 8px 0px 2px 0px;",
                " margin-bottom: 10px;",
                " background-color: #fff;",
                " border-bottom: solid 2px #10218b;",
                " overflow: hidden;",
                "}",
                ".corporate_logo {",
                " height: 22px;",
                "}",
                ".header p {",
                " float: right;",
                " margin: 5px;",
                " color: #10218b;",
                " font-weight: bold;",
                " font-size: 13px;",
                "}",
                ".preface {",
                " width: 100%;",
                " font-size: 13px;",
                " text-align: left;",
                "}",
                ".preface th {",
                " width: 30%;",
                " text-align: left;",
                "}",
                ".header2 h2 {",
                " font-size: 24px;",
                "}",
                ".preface2 {",
                " width: 100%;",
                " font-size: 12px;",
                " text-align: left;",
                "}",
                ".preface2 th {",
                " width: 20%;",
                " text-align: left;",
                "}",
                ".data {",
                " width: 100%;",
                "}",
                ".data > tbody > tr > td {",
                " font-size: 12px;",
                " padding:2px 4px;",
                " text-align: left;",
                "}",
                ".data > tbody > tr.colheader > td {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                " text-align: center;",
                "}",
                ".data > tbody > tr.colheader > td > div {",
                " width: 150px;",
                "}",
                ".data > tbody > tr.colheader > td.accessary > div {",
                " width: 480px;",
                "}",
                ".data > tbody > tr.colheader > td.installed > div {",
                " width: 320px;",
                "}",
                ".data > tbody > tr.colheader > td.description > div {",
                " width: 180px;",
                "}",
                ".data > tbody > tr > td.num {",
                " text-align: right;",
                "}",
                ".total {",
                " font-weight: bold;",
                " color: black;",
                " background-color: #e2e2e2;",
                "}",
                ".total2 {",
                " font-weight: bold;",
                " color: black;",
                " background-color: #c9d3e9;",
                "}",
                ".total3 {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                "}",
                ""
            };
            // Joining with an empty separator yields one single line with no line breaks, so each
            // declaration is kept apart from the next only by its own semicolon and braces.
            return string.Join(string.Empty, lines);
        }
        /// <summary>
        /// Supply rule set: the common page, header and preface rules, a .data table whose
        /// inkheader column div is 86 pixels wide, zero padding on td.graph cells, and a fixed 91
        /// by 12 pixel .ink box whose inner div is 12 pixels high.
        /// </summary>
        private static string GetStylesForSupply()
        {
            // After the table rules comes one class per colour name, each setting a background and
            // a 1-pixel border. Several names share identical values, and white, glossoptimizer
            // and lightyellow use a border colour that differs from their fill. The page is in
            // standards mode through its HTML doctype, so class matching is case-sensitive and the
            // report markup must use these lower-case spellings.
            string[] lines =
            {
                "",
                "@charset \"utf-8\";",
                "body {",
                " font-family: Helvetica, Verdana, sans-serif;",
                " font-size: 12px;",
                "}",
                "h1 {",
                " page-break-before: always;",
                "}",
                "table {",
                " border-collapse: collapse;",
                "}",
                "td, th {",
                " border-top: solid 2px white;",
                " border-right: solid 6px white;",
                " border-bottom: solid 2px white;",
                " border-left: solid 6px white;",
                "}",
                ".container {",
                " width: 980px;",
                " margin: 10px;",
                "}",
                ".header {",
                " padding: 8px 0px 2px 0px;",
                " margin-bottom: 10px;",
                " background-color: #fff;",
                " border-bottom: solid 2px #10218b;",
                " overflow: hidden;",
                "}",
                ".corporate_logo {",
                " height: 22px;",
                "}",
                ".header p {",
                " float: right;",
                " margin: 5px;",
                " color: #10218b;",
                " font-weight: bold;",
                " font-size: 13px;",
                "}",
                ".preface {",
                " width: 100%;",
                " font-size: 13px;",
                " text-align: left;",
                "}",
                ".preface th {",
                " width: 30%;",
                " text-align: left;",
                "}",
                ".header2 h2 {",
                " font-size: 24px;",
                "}",
                ".data > tbody > tr > td {",
                " font-size: 12px;",
                " padding: 2px 4px;",
                " text-align: left;",
                "}",
                ".data > tbody > tr.colheader > td {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                " text-align: center;",
                "}",
                ".data > tbody > tr.colheader > td > div {",
                " width: 150px;",
                "}",
                ".data > tbody > tr.colheader > td.inkheader > div {",
                " width: 86px;",
                "}",
                ".data > tbody > tr > td.num {",
                " text-align: right;",
                "}",
                ".data > tbody > tr > td.graph {",
                " padding: 0;",
                "}",
                ".total {",
                " font-weight: bold;",
                " color: black;",
                " background-color: #e2e2e2;",
                "}",
                ".total2 {",
                " font-weight: bold;",
                " color: black;",
                " background-color: #c9d3e9;",
                "}",
                ".total3 {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                "}",
                ".ink{",
                " width: 91px;",
                " height: 12px;",
                "}",
                ".ink > div {",
                " height: 12px;",
                "}",
                ".black {",
                " background-color: #000;",
                " border: solid 1px #000;",
                "}",
                ".photoblack {",
                " background-color: #000;",
                " border: solid 1px #000;",
                "}",
                ".matteblack {",
                " background-color: #000;",
                " border: solid 1px #000;",
                "}",
                ".cyan {",
                " background-color: #00aeef;",
                " border: solid 1px #00aeef;",
                "}",
                ".lightcyan {",
                " background-color: #8ed8f8;",
                " border: solid 1px #8ed8f8;",
                "}",
                ".magenta {",
                " background-color: #ed008c;",
                " border: solid 1px #ed008c;",
                "}",
                ".vividmagenta {",
                " background-color: #ed008c;",
                " border: solid 1px #ed008c;",
                "}",
                ".lightmagenta {",
                " background-color: #f7aecd;",
                " border: solid 1px #f7aecd;",
                "}",
                ".vividlightmagenta {",
                " background-color: #f7aecd;",
                " border: solid 1px #f7aecd;",
                "}",
                ".yellow {",
                " background-color: #fff200;",
                " border: solid 1px #fff200;",
                "}",
                ".darkgray {",
                " background-color: #4d4d4d;",
                " border: solid 1px #4d4d4d;",
                "}",
                ".gray {",
                " background-color: #999;",
                " border: solid 1px #999;",
                "}",
                ".lightblack {",
                " background-color: #999;",
                " border: solid 1px #999;",
                "}",
                ".middlelightblack {",
                " background-color: #999;",
                " border: solid 1px #999;",
                "}",
                ".lightgray {",
                " background-color: #999;",
                " border: solid 1px #999;",
                "}",
                ".lightlightblack {",
                " background-color: #999;",
                " border: solid 1px #999;",
                "}",
                ".darkyellow {",
                " background-color: #f8941d;",
                " border: solid 1px #f8941d;",
                "}",
                ".red {",
                " background-color: #d1214e;",
                " border: solid 1px #d1214e;",
                "}",
                ".blue {",
                " background-color: #2e3192;",
                " border: solid 1px #2e3192;",
                "}",
                ".orange {",
                " background-color: #f47932;",
                " border: solid 1px #f47932;",
                "}",
                ".green {",
                " background-color: #00b259;",
                " border: solid 1px #00b259;",
                "}",
                ".violet {",
                " background-color: #5c2d91;",
                " border: solid 1px #5c2d91;",
                "}",
                ".glossoptimizer {",
                " background-color: #f5f5f5;",
                " border: solid 1px #aaa;",
                "}",
                ".cleaning {",
                " background-color: #999;",
                " border: solid 1px #999;",
                "}",
                ".white {",
                " background-color: #fff;",
                " border: solid 1px #aaa;",
                "}",
                ".metallicsilver {",
                " background-color: #c0c0c0;",
                " border: solid 1px #c0c0c0;",
                "}",
                ".lightyellow {",
                " background-color: #ffffe0;",
                " border: solid 1px #fff200;",
                "}",
                ".fluorescentpink {",
                " background-color: #ed008c;",
                " border: solid 1px #ed008c;",
                "}",
                ".fluorescentyellow {",
                " background-color: #fff200;",
                " border: solid 1px #fff200;",
                "}",
                ".maintenancebox {",
                " background-color: #636311;",
                " border: solid 1px #636311;",
                "}",
                ""
            };
            // As in GetStyles, the fragments are concatenated without separators into one line.
            return string.Join(string.Empty, lines);
        }

        /// <summary>
        /// Job-log rule set: the common page, header and preface rules, plus .data cell rules
        /// without the colheader styling of the other sets. Header rows use the joblogheader and
        /// joblogheader1 classes with the #4668ae fill, .joblogitem cells are 150 pixels wide and
        /// centred, and .numsurfaceheader holds a 90-pixel div, with its centring forced by
        /// !important.
        /// </summary>
        private static string GetStylesForJobLog()
        {
            // .data is given display: table, and .joblogheader1 uses display: contents, so that
            // element's own box is dropped and its td children are laid out as if placed directly
            // in its parent.
            string[] lines =
            {
                "",
                "@charset \"utf-8\";",
                "body {",
                " font-family: Helvetica, Verdana, sans-serif;",
                " font-size: 12px;",
                "}",
                "h1 {",
                " page-break-before: always;",
                "}",
                "table {",
                " border-collapse: collapse;",
                "}",
                "td, th {",
                " border-top: solid 2px white;",
                " border-right: solid 6px white;",
                " border-bottom: solid 2px white;",
                " border-left: solid 6px white;",
                "}",
                ".container {",
                " width: 980px;",
                " margin: 10px;",
                "}",
                ".header {",
                " padding: 8px 0px 2px 0px;",
                " margin-bottom: 10px;",
                " background-color: #fff;",
                " border-bottom: solid 2px #10218b;",
                " overflow: hidden;",
                "}",
                ".corporate_logo {",
                " height: 22px;",
                "}",
                ".header p {",
                " float: right;",
                " margin: 5px;",
                " color: #10218b;",
                " font-weight: bold;",
                " font-size: 13px;",
                "}",
                ".preface {",
                " width: 100%;",
                " font-size: 13px;",
                " text-align: left;",
                "}",
                ".preface th {",
                " width: 30%;",
                " text-align: left;",
                "}",
                ".header2 h2 {",
                " font-size: 24px;",
                "}",
                ".data > tbody > tr > td {",
                " font-size: 12px;",
                " padding: 2px 4px;",
                " text-align: left;",
                "}",
                ".data > tbody > tr > td.num {",
                " text-align: right;",
                "}",
                ".data > tbody > tr > td.graph {",
                " padding: 0;",
                "}",

                ".total {",
                " font-weight: bold;",
                " color: black;",
                " background-color: #e2e2e2;",
                "}",
                ".total2 {",
                " font-weight: bold;",
                " color: black;",
                " background-color: #c9d3e9;",
                "}",
                ".total3 {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                "}",
                ".joblogheader {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                "}",
                ".joblogheader > td > div {",
                " text-align: center",
                " padding-left:130px",
                "}",
                ".joblogitem {",
                " width: 150px;",
                " text-align: center;",
                "}",
                ".numsurfaceheader > div {",
                " width: 90px;",
                "}",

                ".numsurfaceheader {",
                " text-align: center !important;",
                "}",

                ".data {",
                "display: table;",
                "}",

                ".joblogheader1 {",
                "display: contents",
                "}",

                ".joblogheader1 > td {",
                " font-weight: bold;",
                " color: white;",
                " background-color: #4668ae;",
                "}",
                "",
            };
            // HtmlReportWriter emits no style element of its own, so this text takes effect only
            // if a caller writes it into the document, for example from the header action of
            // WriteHtmlDocument.
            return string.Join(string.Empty, lines);
        }

    }
}
