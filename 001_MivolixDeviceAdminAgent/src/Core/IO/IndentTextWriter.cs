/*
 * Wraps another TextWriter and writes an indentation prefix before the first character of each
 * line. All output passes through Write(char): when IsRequireIndent is set, it first writes
 * IndentChars repeated IndentDepth times, then clears the flag. The WriteLine overrides set the
 * flag again after a line ends. Indent raises the depth by one for the duration of a callback, so
 * nested calls give deeper levels. ToString reads back what was written when the target is a
 * StringWriter or StreamWriter.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Mivolix.DeviceAdmin.Agent.Core.IO
{
    /// <summary>
    /// 自動インデントつきのテキストライターです。
    /// </summary>
    public class IndentTextWriter : TextWriter
    {
        #region インデントスタイル
        public enum IndentStyles
        {
            // インデントしない
            None,
            // インデントにスペースを使用する
            Space,
            // インデントにタブを使用する
            Tab
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトのコンストラクタです。
        /// </summary>
        public IndentTextWriter() : this(new StringWriter())
        {
            // With an empty NewLine, WriteLine emits no line terminator; it only marks the next
            // character for indentation.
            this.NewLine = string.Empty;
        }

        /// <summary>
        /// 新しいインデントテキストライターを初期化します。
        /// </summary>
        /// <param name="writer"></param>
        public IndentTextWriter(TextWriter writer)
        {
            this.BaseWriter = writer;
            this.IndentStyle = IndentTextWriter.IndentStyles.None;
            // True at start, so the very first character written is indented too.
            this.IsRequireIndent = true;
            this.IndentDepth = 0;
        }
        #endregion


        #region プロパティ
        /// <summary>
        /// 現在の TextWrite を対象とする基本 TextWriter を取得します。
        /// </summary>
        public TextWriter BaseWriter
        {
            get;
            private set;
        }
        #endregion

        #region メソッド
        public override void Close()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// アンマネージリソースを解放し、オプションでマネージリソースを解放します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Closes and disposes the wrapped writer, then drops the reference; after that,
            // Encoding falls back to Unicode.
            if (disposing && this.BaseWriter != null)
            {
                this.BaseWriter.Close();
                this.BaseWriter.Dispose();

                this.BaseWriter = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 書き込みに使用する Encoding を取得します。
        /// </summary>
        public override Encoding Encoding
        {
            get 
            {
                if (this.BaseWriter == null)
                {
                    return Encoding.Unicode;
                }
                else
                {
                    return this.BaseWriter.Encoding;
                }
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 現在のインデントスタイルを取得または設定します。
        /// </summary>
        public IndentTextWriter.IndentStyles IndentStyle
        {
            get;
            set;
        }

        /// <summary>
        /// インデント文字数を取得または設定します。
        /// </summary>
        public int IndentSize
        {
            get;
            set;
        }

        /// <summary>
        /// 現在のインデント文字を取得します。
        /// </summary>
        private string IndentChars
        {
            get
            {
                switch (this.IndentStyle)
                {
                    case IndentTextWriter.IndentStyles.Space:
                        // Space style uses IndentSize spaces per level, while Tab uses one tab per
                        // level whatever IndentSize is.
                        return new string(' ', this.IndentSize);
                    case IndentTextWriter.IndentStyles.Tab:
                        return "\t";
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 現在のインデント段数を取得します。
        /// </summary>
        public int IndentDepth
        {
            get; 
            private set;
        }

        /// <summary>
        /// 改行後にインデントが必要かを取得する。
        /// </summary>
        public bool IsRequireIndent
        {
            get;
            private set;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 指定した Unicode 文字を文字列に書き込みます。
        /// </summary>
        /// <param name="value"></param>
        public override void Write(char value)
        {
            if (this.IsRequireIndent)
            {
                // Example: Space style with IndentSize 4 at depth 2 gives eight spaces; style None
                // gives an empty prefix at any depth.
                var indent = string.Concat(Enumerable.Repeat(IndentChars, this.IndentDepth));
                this.BaseWriter.Write(indent);
            }

            this.BaseWriter.Write(value);
            // The flag is cleared after any character, so only the first character of a line gets
            // the prefix.
            this.IsRequireIndent = false;
        }

        /// <summary>
        /// 改行を書き込みます。
        /// </summary>
        public override void WriteLine()
        {
            // The flag is set after the terminator is written, so the indent goes on the next line
            // and not before the terminator.
            base.WriteLine();
            this.IsRequireIndent = true;
        }

        /// <summary>
        /// 行終端記号が後に続く文字列を、現在のインデントをつけて書き込みます。
        /// </summary>
        /// <param name="value"></param>
        public override void WriteLine(string value)
        {
            // base.WriteLine(string) writes the text through Write(char), so the text is indented
            // at the current depth when it starts a line.
            base.WriteLine(value);
            this.IsRequireIndent = true;
        }

        /// <summary>
        /// 指定したアクションを実行し、現在のインデントレベルを一つ深くします。
        /// </summary>
        /// <param name="write"></param>
        public void Indent(Action write)
        {
            // The depth is raised only while write runs, so anything it writes at the start of a
            // line is one level deeper.
            this.IndentDepth++;
            write();
            this.IndentDepth--;
        }
        #endregion

        public override string ToString()
        {
            // StringWriter の場合は ToString を呼び出す
            if (this.BaseWriter is StringWriter)
            {
                return this.BaseWriter.ToString();
            }

            // StreamWriter の場合は ReadToEnd を呼び出す。
            if (this.BaseWriter is StreamWriter)
            {
                var streamWriter = this.BaseWriter as StreamWriter;
                var stream = new StreamReader(streamWriter.BaseStream);
                // Rewinds the underlying stream to its start and reads everything, which moves the
                // stream's position; the stream must support both reading and seeking.
                streamWriter.BaseStream.Position = 0;
                return stream.ReadToEnd();
            }

            return base.ToString();
        }
    }
}
