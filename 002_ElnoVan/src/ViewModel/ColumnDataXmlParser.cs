/*
 * Converts a list of view column names to an XML string and back. Generate wraps each name in a
 * Column element holding one FieldName, all under one ViewData root. Parse loads such text,
 * collects the text of every FieldName that sits directly under a Column, and trims the
 * surrounding whitespace. TrimInnerText does that trimming and maps null to an empty string.
 */
using System;
using System.Collections.Generic;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// ViewColumnのXML解析処理
    /// </summary>
    public static class ColumnDataXmlParser
    {
        /// <summary>
        /// デバイス一覧表示カラム名から、表示データ保存XMLを生成
        /// </summary>
        /// <param name="fields">カラム名文字列のコレクション</param>
        /// <returns>XML文字列</returns>
        public static string Generate(string[] fields)
        {
            // Example: {"A", "B"} gives a ViewData root with two Column children, in array order.
            // An empty array gives a root with no children.
            XElement rootTag = new XElement("ViewData");
            foreach (string field in fields)
            {
                XElement columnTag = new XElement("Column"
                    , new XElement("FieldName", field));
                rootTag.Add(columnTag);
            }

            return rootTag.ToString();
        }

        private static readonly char[] WHITESPACE = new char[]{ ' ', '\t', '\r', '\n' };

        public static List<string> Parse(string text)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the text refers
            // to.
            doc.XmlResolver = null;
            XmlNode root;
            using (StringReader reader = new StringReader(text))
            {
                // Malformed text makes Load throw an XmlException, and nothing here catches it.
                doc.Load(reader);
                root = doc.DocumentElement;
            }

            // ヘッダ以下のすべての子Columnタグの子FieldNameタグを検索
            XmlNodeList fields = root.SelectNodes("//Column/FieldName");

            List<string> columns = new List<string>();
            foreach (XmlNode field in fields)
            {
                // Only the four characters in WHITESPACE are stripped, and only at the ends, so "
                // Name\r\n" becomes "Name".
                string columnName = TrimInnerText(field.InnerText);
                columns.Add(columnName);
            }
            return columns;
        }

        public static string TrimInnerText(string text)
        {
            if (text != null)
            {
                return text.Trim(WHITESPACE);
            }
            else
            {
                return "";
            }
        }
    }
}
