/*
 * Builds an HTML document as text in one StringBuilder, mostly through paired methods that write
 * an opening tag (such as Div) and its closing tag (the same name with a trailing underscore, such
 * as Div_). Most writers go through WriteLine(Line, Indent), which keeps a nesting depth in
 * mintIndent, so opening tags indent the lines after them and closing tags step back out; A and
 * HardSpace instead append inline with no newline. Callers must open and close elements in
 * matching order themselves, because no method checks the nesting. Table rows toggle a shared flag
 * that TableCell reads for alternate row coloring, and AddTable renders a whole DataView as a
 * styled grid. The finished text is read through Text, ToString or GetHTML, or written to disk
 * with Save, and a separate EventArgs type carries an operation name with an exception.
 */
using System;
using System.Globalization;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Net;
using System.Text;
using SYTAREX.Services;

namespace SYTAREX.UI.HTML
{
    /// <summary>
    /// This Class is primarily used to create simple and light HTML pages at runtime.
    /// </summary>
    public class HTMLBuilder
    {
        #region Variables
        /// <summary>
        /// Written as a raw entity that the encoders here leave intact: HTMLEncodeSpecialChars only
        /// touches characters above 127, and EncodeValue returns it unchanged. It therefore renders
        /// as a hard space rather than as literal text.
        /// </summary>
        public const string NBSP = "&nbsp;";

        /// <summary>
        /// The Default Date Format
        /// </summary>
        string _strDateFormat = "yyyy.MM.dd";
        
        /// <summary>
        /// The date string format
        /// </summary>
        public string DateFormat
        {
            get { return _strDateFormat; }
            set { _strDateFormat = value; }
        }


        /// <summary>
        /// Number of spaces to indent
        /// </summary>
        public Int32 IndentSpaces = 2;

        /// <summary>
        /// StringBuilder object to hold our HTML pages
        /// </summary>
        StringBuilder strHTML = new StringBuilder("");

        /// <summary>
        /// The Title for this HTML object
        /// </summary>
        public string Title = "HTML";

        /// <summary>
        /// Table background color
        /// </summary>
        public string TABLE_BACKCOLOR = "#000080";

        /// <summary>
        /// Table foreground color
        /// </summary>
        public string TABLE_FORECOLOR = "#FFFFFF";

        /// <summary>
        /// Table set nowrap attribute
        /// </summary>
        public bool TABLE_NOWRAP = true;

        /// <summary>
        /// Row alternation color
        /// </summary>
        public Color AlternateRowColor = Color.FromArgb(247, 243, 247);

        /// <summary>
        /// Turn on/off row alternation coloring
        /// </summary>
        public bool DoAlternateRowColoring = false;

        /// <summary>
        /// Whether the current table row is an alternate row
        /// </summary>
        bool m_blnAlternateRow = false;

        #endregion

        #region General

        /// <summary>
        /// Current nesting depth, where each unit becomes IndentSpaces spaces of leading
        /// indentation. For example, depth 3 with the default of 2 gives 6 spaces. WriteLine raises
        /// the depth after opening tags and lowers it before closing tags.
        /// </summary>
        int mintIndent = 0;

        /// <summary>
        /// Replaces the buffer but leaves mintIndent and the alternate-row flag as they are, so the
        /// next write continues at the previous depth.
        /// </summary>
        public void Clear()
        {
            // Clear everything out
            this.strHTML = new StringBuilder("");
        }

        /// <summary>
        /// Starts the HTML process
        /// </summary>
        public void HTMLStart(string Title, bool IncludeDefaultStyleSheet = true)
        {
            // Only this overload resets the depth, so a new document starts at column zero even if
            // an earlier one was left open.
            mintIndent = 0;
            // Clear HTML StringBuilder
            this.strHTML = new StringBuilder("");
            this.Title = Title;
            // Leaves HTML and BODY open, so after this call the depth is 2 (HEAD opens and closes
            // in between). Callers finish the page with Body_ and then HTML_.
            this.HTML();
            if (IncludeDefaultStyleSheet) 
                this.Head(Title, SYTAREX.UI.Properties.Resources.Stylesheet);
            else
                this.Head(Title);
            this.Body();
        }

        /// <summary>
        /// Starts the HTML process
        /// </summary>
        public void HTMLStart(string Title, string Styles)
        {
            // Clear HTML StringBuilder
            this.strHTML = new StringBuilder("");
            // Unlike the other two-argument overload, this one does not reset mintIndent, so
            // indentation continues from the builder's current depth. Styles is written verbatim
            // inside the style element.
            this.Title = Title;
            this.HTML();
            this.Head(Title, Styles);
            this.Body();
        }

        /// <summary>
        /// Starts the HTML process, for the purpose of partial creaton
        /// </summary>
        public void HTMLStart()
        {
            //Clear
            this.strHTML = new StringBuilder("");
        }

        /// <summary>
        /// Ends the HTML process
        /// </summary>
        public void HTMLEnd()
        {
        }

        #endregion


        #region Elements

        /// <summary>
        /// Raises the depth by one, so HEAD and BODY are indented under the root tag; HTML_ lowers
        /// it again before writing the closing tag.
        /// </summary>
        public void HTML()
        {

            // Write the opening tag 
            this.WriteLine("<HTML>", 1);
        }

        /// <summary>
        /// Closing tag
        /// </summary>
        public void HTML_()
        {
            // A negative Indent is applied before the line is written, so the closing tag lines up
            // with its opening tag.
            this.WriteLine("</HTML>", -1);
        }

        /// <summary>
        /// Starts the Header Section
        /// </summary>
        public void Head(string Title)
        {
            // Opens HEAD, writes the title and closes HEAD in one call, so the depth ends where it
            // started. Title is inserted as given, with no encoding.
            this.Head();
            this.WriteLine("<title>" + Title + "</title>");
            this.Head_();
        }

        public void Head(string Title, string Styles)
        {
            this.Head();
            this.WriteLine("<title>" + Title + "</title>");
            // The CSS text goes into a single style element on one line and is copied exactly,
            // without escaping.
            this.WriteLine("<style type=\"text/css\">"+ Styles + "</style>");
            this.Head_();
        }

        /// <summary>
        /// Opens an anchor
        /// </summary>
        public void A(string URL)
        {

            // Write the opening tag 
            this.Append("<a href=\"" + URL + "\">");
        }

        /// <summary>
        /// Writes a complete anchor
        /// </summary>
        public void A(string URL, string Format, params object[] args)
        {
            // The anchor is appended inline with no newline or indentation, so it joins the
            // surrounding text. Neither URL nor the formatted text is encoded.
            this.Append("<a href=\"" + URL + "\">" + String.Format(Format, args) + "</a>");
        }

        /// <summary>
        /// Closes an anchor opened by A(URL), inline and without changing the depth.
        /// </summary>
        public void A_()
        {
            this.Append("</a>");
        }

        /// <summary>
        /// Starts the Header Section
        /// </summary>
        public void Head()
        {


            // Write the opening tag 
            this.WriteLine("<HEAD>", 1);

        }
        /// <summary>
        /// Closing HEAD Delimiter
        /// </summary>
        public void Head_()
        {
            this.WriteLine("</HEAD>", -1);

        }

        /// <summary>
        /// Starts the Body Section
        /// </summary>
        public void Body()
        {


            // Write the opening tag 
            this.WriteLine("<BODY>", 1);

        }
        /// <summary>
        /// Closes the Body Section
        /// </summary>
        public void Body_()
        {
            this.WriteLine("</BODY>", -1);


        }


        /// <summary>
        /// Opens a Div TAG HTML Section
        /// </summary>
        public void Div(string Attributes)
        {

            // Write the opening tag 
            this.WriteLine(String.Format("<DIV {0}>", CleanAttributes(Attributes)), 1);
        }

        /// <summary>
        /// Close DIV tage
        /// </summary>
        public void Div_()
        {

            this.WriteLine("</DIV>", -1);
        }

        /// <summary>
        /// OPens Span TAG section
        /// </summary>
        public void Span(string Attributes)
        {

            // Attributes pass through CleanAttributes like Div, so quotes can be written as
            // backticks.
            this.WriteLine(String.Format("<SPAN {0}>", CleanAttributes(Attributes)), 1);
        }

        /// <summary>
        /// Close SPAN TAG
        /// </summary>
        public void Span_()
        {

            this.WriteLine("</SPAN>", -1);
        }


        /// <summary>
        /// Writes the whole paragraph on one line at the current depth. TextTag encodes characters
        /// above 127 but leaves markup characters such as &lt; and &amp; as they are.
        /// </summary>
        public void P(string Text)
        {
            this.WriteLine(TextTag("P", Text));
        }

        public void P(string Attributes, string Format, params object[] args)
        {
            // Backticks in the format string become double quotes first; the string is then filled
            // in and encoded. TextTag encodes it again, which changes nothing because the first
            // pass leaves only ASCII characters.
            this.WriteLine(TextTag("P", Attributes, this.HTMLEncodeSpecialChars(String.Format(CleanAttributes(Format), args))));
        }

        public void P(string Format, params object[] args)
        {
            this.WriteLine(TextTag("P", String.Format(Format, args)));
        }

        /// <summary>
        /// Opens a Paragraph tag
        /// </summary>
        public void P()
        {

            // Opens a paragraph on its own line, and the lines that follow are indented until P_.
            this.WriteLine("<P>", 1);
        }

        /// <summary>
        /// Closing P inline
        /// </summary>		
        public void P_()
        {


            this.WriteLine("</P>", -1);
        }

        /// <summary>
        /// The H1 to H3 overloads follow the same three forms as P: text on one line, formatted
        /// text on one line, or an open tag paired with its underscore closer.
        /// </summary>
        public void H1(string Text)
        {
            this.WriteLine(TextTag("H1", Text));
        }

        public void H1(string Format, params object[] args)
        {
            this.WriteLine(TextTag("H1", String.Format(Format, args)));
        }

        public void H1()
        {

            this.WriteLine("<H1>", 1);
        }

        public void H1_()
        {


            this.WriteLine("</H1>",  - 1);
        }

        public void H2(string Text)
        {
            this.WriteLine(TextTag("H2", Text));
        }

        public void H2(string Format, params object[] args)
        {
            this.WriteLine(TextTag("H2", String.Format(Format, args)));
        }
        public void H2()
        {

            this.WriteLine("<H2>", 1);
        }

        public void H2_()
        {


            this.WriteLine("</H2>", -1);
        }

        public void H3(string Text)
        {
            this.WriteLine(TextTag("H3", Text));
        }

        public void H3(string Format, params object[] args)
        {
            this.WriteLine(TextTag("H3", String.Format(Format, args)));
        }
        public void H3()
        {
            this.WriteLine("<H3>", 1);
        }
        public void H3_()
        {
            this.WriteLine("</H3>", -1);
        }


        /// <summary>
        /// HD1 to HD3 write span elements carrying the class of the same name. Their look therefore
        /// depends on a stylesheet rule for that class.
        /// </summary>
        public void HD1(string Text)
        {
            this.WriteLine(TextTag("span class='HD1'", Text));
        }

        public void HD1(string Format, params object[] args)
        {
            this.WriteLine(TextTag("span class='HD1'", String.Format(Format, args)));
        }
        public void HD1()
        {
            // The open form writes the span tag directly rather than through TextTag, and it
            // raises the depth like the other block openers.
            this.WriteLine("<span class='HD1'>", 1);
        }
        public void HD1_()
        {
            this.WriteLine("</span>", -1);
        }

        public void HD2(string Text)
        {
            this.WriteLine(TextTag("span class='HD2'", Text));
        }

        public void HD2(string Format, params object[] args)
        {
            this.WriteLine(TextTag("span class='HD2'", String.Format(Format, args)));
        }
        public void HD2()
        {
            this.WriteLine("<span class='HD2'>", 1);
        }

        public void HD2_()
        {
            this.WriteLine("</span>", -1);
        }

        public void HD3(string Text)
        {
            this.WriteLine(TextTag("span class='HD3'", Text));
        }

        public void HD3(string Format, params object[] args)
        {
            this.WriteLine(TextTag("span class='HD3'", String.Format(Format, args)));
        }
        public void HD3()
        {
            this.WriteLine("<span class='HD3'>", 1);
        }

        public void HD3_()
        {
            this.WriteLine("</span>", -1);
        }
        /// <summary>
        /// The item text is encoded here and written at the current depth; list items do not change
        /// indentation.
        /// </summary>
        public void ListItem(string Text)
        {
            this.WriteLine("<LI>" + this.HTMLEncodeSpecialChars(Text) + "</LI>");
        }


        public void ListItem(string Format, params object[] args)
        {
            this.WriteLine("<LI>" + this.HTMLEncodeSpecialChars(String.Format(Format, args)) + "</LI>");
        }

        /// <summary>
        /// Writes a bare LI without raising the depth, so content between ListItem and ListItem_
        /// sits at the same indent as the tags.
        /// </summary>
        public void ListItem()
        {
            this.WriteLine("<LI>");
        }
        public void ListItem_()
        {
            this.WriteLine("</LI>");
        }
        /// <summary>
        /// OL and UL raise the depth, so their items are indented one level deeper.
        /// </summary>
        public void ListOrdered()
        {
            this.WriteLine("<OL>", 1);
        }


        public void ListOrdered_()
        {
            this.WriteLine("</OL>", -1);
        }
        public void ListUnOrdered()
        {
            this.WriteLine("<UL>", 1);
        }


        public void ListUnOrdered_()
        {
            this.WriteLine("</UL>", -1);
        }

        #endregion


        #region Low-Leve methods

        /// <summary>
        /// Appends raw text with no newline and no indentation, which is how the anchors stay
        /// inline.
        /// </summary>
        private void Append(string HTML)
        {
            this.strHTML.Append(HTML);
        }

        /// <summary>
        /// Writes a line
        /// </summary>
        /// <param name="Line"></param>
        /// <returns></returns>
        public void WriteLine(string Line)
        {
            // Forwards with a zero indent change, so the line is written at the current depth.
            this.WriteLine(Line, 0);
        }
        /// <summary>
        /// The compiler picks this overload when format arguments follow, and literal braces in
        /// Format must be doubled, as StyleClass does. A single Int32 argument binds to
        /// WriteLine(Line, Indent) instead and is taken as an indent change.
        /// </summary>
        public void WriteLine(string Format, params object[] args)
        {
            this.WriteLine(String.Format(Format, args), 0);
        }

        /// <summary>
        /// Writes a line
        /// </summary>
        /// <param name="Line"></param>
        /// <returns></returns>
        public void WriteLine(string Line, Int32 Indent)
        {
            // Add for the NEXT Indent, the capture the make sure we use the right one
            if (Indent < 0) this.mintIndent += Indent;
            // FAILSAFE
            if (this.mintIndent < 0) this.mintIndent = 0;
            // Worked example with IndentSpaces at 2: at depth 1, WriteLine("</HEAD>", -1) first
            // drops to 0 and writes at column 0. WriteLine("<BODY>", 1) then writes at column 0
            // and sets the depth to 1. A closer with no matching opener is clamped to depth 0
            // instead of going negative.
            this.strHTML.AppendLine(new string(' ', this.mintIndent * this.IndentSpaces) + Line);
            // Add the next indenting
            if (Indent > 0) this.mintIndent += Indent;
        }

        /// <summary>
        /// Writes a line
        /// </summary>
        /// <param name="Line"></param>
        /// <returns></returns>
        public void WriteLineBreak(string Line)
        {
            // Adds a space and <br> to the end of the line and writes it at the current depth.
            this.WriteLine(Line + " <br>", 0);
        }

        /// <summary>
        /// Writes a line
        /// </summary>
        /// <param name="Line"></param>
        /// <returns></returns>
        public void WriteLineBreak(string Line, Int32 Indent)
        {
            // Unlike WriteLine, the line is always written at the current depth, and Indent of
            // either sign is added afterwards without clamping. A negative value therefore takes
            // effect only from the next line.
            this.strHTML.AppendLine(new string(' ', this.mintIndent * IndentSpaces) + Line + " <br>");
            mintIndent += Indent;
        }


        /// <summary>
        /// Replaces spaces in file names with %20 for use with web browsers
        /// </summary>
        private string FixFileName(string FileName)
        {
            // Only spaces are replaced, so "my file.png" becomes "my%20file.png" and other
            // characters pass through unchanged.
            return (FileName.Replace(" ", "%20"));

        }

        /// <summary>
        /// Writes Data between two tags
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="Text"></param>
        /// <returns></returns>
        private string TextTag(string Tag, string Text)
        {
            // Builds the whole element as one string, with Text run through
            // HTMLEncodeSpecialChars, which escapes only characters above 127.
            return String.Format("<{0}>{1}</{0}>", Tag, this.HTMLEncodeSpecialChars(Text));

        }

        /// <summary>
        /// Writes Data between two tags
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="Text"></param>
        /// <returns></returns>
        private string TextTag(string Tag, string Attributes, string Text)
        {
            // Works like the two-argument form, with attributes placed between the tag name and
            // '>'. An empty Attributes leaves a trailing space, as in <TD >.
            return String.Format("<{0} {1}>{2}</{0}>", Tag, CleanAttributes(Attributes), this.HTMLEncodeSpecialChars(Text));

        }

        /// <summary>
        /// Replaces backticks in the given attributes with double quotes
        /// </summary>
        /// <param name="Attributes"></param>
        /// <returns></returns>
        private string CleanAttributes(string Attributes)
        {
            // Lets callers write attribute quotes as backticks inside C# strings, so "class=`x`"
            // becomes class="x". A null Attributes throws NullReferenceException.
            return Attributes.Replace('`', '"');
        }
        #endregion

        #region High Level Methods

        /// <summary>
        /// Opening Table Tag
        /// </summary>
        public void Table()
        {
            // Every Table overload resets the row flag. The first TableRow after it flips the flag
            // to true, so that row counts as an alternate row.
            this.WriteLine("<TABLE>", 1);
            // Reset the Alternatecolor
            m_blnAlternateRow = false;
        }

        /// <summary>
        /// Opening Table Tag
        /// </summary>
        public void TableClass(string Class)
        {
            // The class name is wrapped in single quotes, and the result still passes through
            // CleanAttributes, so any backticks in Class become double quotes.
            this.WriteLine(String.Format("<TABLE {0}>", CleanAttributes(String.Format("class='{0}'", Class))), 1);
            // Reset the Alternatecolor
            m_blnAlternateRow = false;
        }

        /// <summary>
        /// Opening Table Tag
        /// </summary>
        public void Table(string Attributes)
        {
            this.WriteLine(String.Format("<TABLE {0}>", CleanAttributes(Attributes)), 1);
            // Reset the Alternatecolor
            m_blnAlternateRow = false;
        }

        /// <summary>
        /// Closing Table Tag
        /// </summary>
        public void Table_()
        {

            // Closing a table does not reset the row flag; the Table overloads reset it when the
            // next table opens. Nested tables therefore share one flag.
            this.WriteLine("</TABLE>", -1);
        }

        /// <summary>
        /// Opens a Table Row
        /// </summary>
        public void TableRow()
        {
            // Switch colors
            m_blnAlternateRow = !m_blnAlternateRow;
            // With DoAlternateRowColoring on, the cells of rows 1, 3 and 5 get AlternateRowColor,
            // because the flag is true after the first, third and fifth toggles.
            this.WriteLine("<TR>", 1);
        }

        public void TableRow(string Attributes)
        {
            // Switch colors
            m_blnAlternateRow = !m_blnAlternateRow;
            // Toggles the same flag as TableRow(), so rows opened through any of the three
            // overloads count toward the alternation.
            this.WriteLine(String.Format("<TR {0}>", CleanAttributes(Attributes)), 1);
        }

        public void TableRowClass(string Class)
        {
            // Switch colors
            m_blnAlternateRow = !m_blnAlternateRow;
            this.WriteLine(String.Format("<TR {0}>", CleanAttributes(String.Format("class='{0}'",Class))), 1);
        }

        /// <summary>
        /// Closes a Table Row
        /// </summary>
        public void TableRow_()
        {

            this.WriteLine("</TR>", -1);
        }
        /// <summary>
        /// Opens a Table Cell
        /// </summary>
        public void TableCell(string Attributes)
        {
            // The color is added to the attributes only while the current row is an alternate one.
            // ColorTranslator.ToHtml gives #F7F3F7 for the default color.
            if (DoAlternateRowColoring) {
                if (m_blnAlternateRow)
                    Attributes = String.Format("{0} bgcolor=\"{1}\"", Attributes, System.Drawing.ColorTranslator.ToHtml(AlternateRowColor));
            }
            // Opens the cell on its own line and raises the depth, so content written next stays
            // inside the cell until TableCell_.
            this.WriteLine(String.Format("<TD {0}>", CleanAttributes(Attributes)), 1);
        }

        /// <summary>
        /// Writes a Table Cell with text
        /// </summary>
        public void TableCell(string Attributes, string Text)
        {
            if (DoAlternateRowColoring) {
                if (m_blnAlternateRow)
                    Attributes = String.Format("{0} bgcolor=\"{1}\"", Attributes, System.Drawing.ColorTranslator.ToHtml(AlternateRowColor));
            }
            // Text is encoded here and again inside TextTag; the second pass leaves it unchanged
            // because the first produced only ASCII.
            this.WriteLine(TextTag("TD", Attributes, this.HTMLEncodeSpecialChars(Text)));
        }

        /// <summary>
        /// Writes a Table Cell with formatted text
        /// </summary>
        public void TableCell(string Attributes, string Format, params object[] args)
        {
            if (DoAlternateRowColoring) {
                if (m_blnAlternateRow)
                    Attributes = String.Format("{0} bgcolor=\"{1}\"", Attributes, System.Drawing.ColorTranslator.ToHtml(AlternateRowColor));
            }
            // Backticks in Format become double quotes before String.Format runs, so the format
            // can carry attribute-style quotes. Backticks inside args are left alone.
            this.WriteLine(TextTag("TD", Attributes, this.HTMLEncodeSpecialChars(String.Format(CleanAttributes(Format), args))));
        }

        /// <summary>
        /// Writes formatted text in a cell
        /// </summary>
        public void TableCellText(string Format, params object[] args)
        {
            // Writes a cell with no attributes as <TD >...</TD> and does not apply alternate row
            // coloring.
            this.WriteLine(TextTag("TD", "", this.HTMLEncodeSpecialChars(String.Format(CleanAttributes(Format), args))));
        }

        /// <summary>
        /// Writes text in a cell and handle NBSPs if no text given
        /// </summary>
        public void TableCellText(string Text)
        {
            // An empty string becomes &nbsp; so the cell still renders, and the entity survives
            // encoding because it is plain ASCII. A null Text throws on Length.
            if (Text.Length == 0) Text = NBSP;
            this.WriteLine(TextTag("TD", Text));
        }

        /// <summary>
        /// Opens a Table Cell
        /// </summary>
        public void TableCell()
        {
            // This bare open form skips the alternate row coloring that the attribute overloads
            // apply.
            this.WriteLine("<TD>", 1);
        }

        /// <summary>
        /// Closes a Table Cell
        /// </summary>
        public void TableCell_()
        {

            this.WriteLine("</TD>", -1);
        }

        /// <summary>
        /// Writes hard spaces
        /// </summary>
        public void HardSpace(Int32 Qnty = 1)
        {
            // Appends inline with no newline, and a Qnty of zero or less writes nothing.
            for (int i = 0; i < Qnty; i++)
            {
                this.strHTML.Append(NBSP);
            }
        }

        /// <summary>
        /// Inserts a Break
        /// </summary>
        public void BR(string attributes = "")
        {
            // With the default empty attributes, the tag comes out as <br  /> with two spaces.
            this.WriteLine(String.Format("<br {0} />", CleanAttributes(attributes)), 0);
        }

        /// <summary>
        /// Inserts a Horizontal Rule
        /// </summary>
        public void HR()
        {
            this.WriteLine("<hr />", 0);
        }


        public void Blockquote()
        {
            this.WriteLine("<blockquote>", 1);
        }

        /// <summary>
        /// Closing Blockquote
        /// </summary>
        public void Blockquote_()
        {

            this.WriteLine("</blockquote>", -1);
        }
        #endregion


        #region Working with text

        /// <summary>
        /// HTML Encode unicode
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string HTMLEncodeSpecialChars(string text)
        {
            StringBuilder sb = new StringBuilder();
            // Each character above 127 becomes a decimal reference, so é (233) gives &#233;. ASCII
            // characters, including <, > and &, are copied unchanged, so markup in the text stays
            // markup. A character outside the Basic Multilingual Plane is two UTF-16 chars and
            // yields two references, and a null text throws in the foreach.
            foreach (char c in text) {
                if (c > 127) // special chars
                    sb.Append(string.Format("&#{0};", (int)c));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Globalish Find and Replace
        /// </summary>
        /// <param name="Find"></param>
        /// <param name="Replace"></param>
        public void Replace(string Find, string Replace)
        {
            // Replaces every occurrence in everything written so far, markup included; later
            // writes are not affected.
            this.strHTML.Replace(Find, Replace);
        }



        #endregion


        #region Working with objects

        /// <summary>
        /// Opening with OpenOrCreate creates the file if it does not exist. Any exception, not only
        /// a sharing violation, makes the method report the file as in use.
        /// </summary>
        private static bool IsFileInUse(string path)
        {
            try {
                // Just opening the file as open/create
                using (new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate)) { }

                return false;
            } catch {
                return true;
            }
        }

        /// <summary>
        /// The HTML written so far; setting it replaces everything.
        /// </summary>
        public string Text
        {
            get { return this.strHTML.ToString(); }
            // A null value gives an empty buffer. mintIndent is kept, so later lines are indented
            // at the old depth.
            set { this.strHTML = new StringBuilder(value ?? ""); }
        }

        /// <summary>
        /// Returns the HTML
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.strHTML.ToString();
        }

        /// <summary>
        /// Saves the html to a local file
        /// </summary>
        /// <param name="FileName"></param>
        public void Save(string FileName)
        {

            // The file is overwritten rather than appended to, and Encoding.UTF8 writes a byte
            // order mark at its start.
            System.IO.StreamWriter objStreamWriter = new System.IO.StreamWriter(FileName, false, Encoding.UTF8);

            objStreamWriter.Write(this.strHTML.ToString());
            objStreamWriter.Flush();
            objStreamWriter.Close();


        }

        /// <summary>
        /// Gets the actual HTML (inline)
        /// </summary>
        /// <returns></returns>
        public string GetHTML()
        {
            return (this.strHTML.ToString());
        }



        #endregion

        #region "Images"
        public void Image(string FileName)
        {
            Image(FileName, "", "", "");
        }

        /// <summary>
        /// IMAGE TAG
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <param name="Attributes"></param>
        /// <returns></returns>
        public void Image(string FileName, string Width = "", string Height = "", string Attributes = "")
        {

            // This local variable hides the strHTML field, so the tag is built here and written as
            // one line. Only spaces in FileName are escaped.
            string strHTML = "<img src=\"" + this.FixFileName(FileName) + "\"";


            if (!string.IsNullOrEmpty(Width)) strHTML = strHTML + " width=\"" + Width + "\"";

            if (!string.IsNullOrEmpty(Height)) strHTML = strHTML + " height=\"" + Height + "\"";

            // Attributes are appended verbatim and do not pass through CleanAttributes, so
            // backticks stay backticks.
            if (!string.IsNullOrEmpty(Attributes)) strHTML = strHTML + " " + Attributes;

            this.WriteLine(strHTML + " >");
        }


        /// <summary>
        /// Writes an inline image from base64 PNG data
        /// </summary>
        public void ImageBase64(string Base64)
        {

            // The MIME type is fixed as image/png whatever the data holds, and the string goes
            // into src unchanged.
            this.WriteLine(String.Format("<img src=\"data:image/png;base64,{0}\" />", Base64));

        }

        /// <summary>
        /// Writes an inline image
        /// </summary>
        public void Image(System.Drawing.Image Bitmap)
        {
            if (Bitmap == null) return;
            // The bitmap is encoded as PNG in memory and embedded as a data URI, so the page needs
            // no separate image file.
            System.IO.MemoryStream temp = new System.IO.MemoryStream();
            Bitmap.Save(temp, ImageFormat.Png);
            this.ImageBase64(Convert.ToBase64String(temp.ToArray()));
        }


        public void BusyImage()
        {
            try {
                // Saves the Busy resource to a temp file and points the image at that path, so the
                // page shows it only while that file exists. Any failure is swallowed, and then
                // nothing is written.
                string TempName = SYTAREX.Services.Utility.FormatTempFileName("Busy.gif", "", "");
                UI.Properties.Resources.Busy.Save(TempName);
                this.Image(TempName);
            } catch {
            }

        }
        #endregion

        #region Stylesheets
        public void Style()
        {
            this.WriteLine("<STYLE>", 1);
        }

        public void Style_()
        {

            this.WriteLine("</STYLE>", -1);
        }

        public void StyleClass(string ClassName, string Style)
        {
            // Doubled braces are literal in String.Format, so StyleClass("warn", "color:red")
            // writes .warn {color:red}.
            this.WriteLine(".{0} {{{1}}}", ClassName, Style);
        }

        public void StyleDef(string ClassName, string Style)
        {
            // Works like StyleClass without the leading dot, so ClassName can be any selector,
            // such as td.
            this.WriteLine("{0} {{{1}}}", ClassName, Style);
        }
        #endregion

        #region Tables
        public void AddTable(DataTable source, string LinkFields = "", string UniqueFields = "", bool ShowHeader = true, bool HideUUIDFields = true)
        {
            // A new DataView shows the table's current rows, so rows marked deleted are left out.
            AddTable(new DataView(source), LinkFields, UniqueFields, ShowHeader, HideUUIDFields);
        }

        public void AddTable(DataView source, string LinkFields = "", string UniqueFields = "", bool ShowHeader = true, bool HideUUIDFields = true)
        {
            // Any exception is swallowed. Whatever part of the table was already written stays in
            // the buffer, with the depth as it was at that point.
            try {
                string bgcolor;
                string fgcolor;
                Int32 count = 0;
                string Style;
                Boolean first;
                Dictionary<string, List<string>> unique = new Dictionary<string, List<string>>();
                // UniqueFields is a comma-separated list of column names, split without trimming,
                // so "A, B" keys a column named " B". A name listed twice makes Dictionary.Add
                // throw, which ends the method before any output.
                if (UniqueFields.Trim().Length > 0) {
                    foreach (string s in UniqueFields.Split(',')) {
                        unique.Add(s, new List<string>());
                    }
                }
                count = 0;
                first = true;
                // An empty LinkFields splits into one empty name, which matches no column.
                List<string> LinkFields_Split = new List<string>(LinkFields.Split(','));
                this.Table("border=\"0\" cellSpacing=\"0\" cellPadding=\"5\" width=\"1%\"");
                if (ShowHeader) {
                    this.TableRow();
                    foreach (DataColumn column in source.Table.Columns) {
                        // A column is hidden when its name matches UUID or __ForeColor under the
                        // Contains extension and HideUUIDFields is true. Passing false shows every
                        // column.
                        if (!(column.ColumnName.Contains("UUID", true) || column.ColumnName.Contains("__ForeColor", true)) ||
                                !HideUUIDFields) {
                            // Header cells use fixed navy and white colors, and the column name is
                            // HTML-encoded before it goes into the font markup.
                            this.TableCell("nowrap bgcolor=\"#000080\"", String.Format("<font color=\"#FFFFFF\"><b>{0}</b></font>", EncodeValue(column.ColumnName)));
                        }
                    }
                    this.TableRow_();
                }
                // Despite its name, this list collects the rows that pass the uniqueness check;
                // these are the rows that get rendered.
                var deleted = new List<DataRowView>();
                // A row is kept only if none of its unique columns repeats an earlier value, but a
                // rejected row still records its other new values. With unique columns A and B,
                // rows (1,x), (1,y) and (2,y) keep only the first, because the second row records
                // y before it is dropped.
                foreach (DataRowView row in source) {
                    Boolean add = true;
                    foreach (DataColumn column in source.Table.Columns) {
                        if (unique.ContainsKey(column.ColumnName)) {
                            string value = SafeToString(row[column.ColumnName]);
                            if (unique[column.ColumnName].Contains(value)) {
                                add = false;
                            } else {
                                unique[column.ColumnName].Add(value);
                            }
                        }
                    }
                    if (add)
                        deleted.Add(row);
                }
                foreach (DataRowView row in deleted) {
                    first = true;
                    // Row backgrounds alternate by the count of rendered rows: even rows are white
                    // and odd rows #F7F3F7.
                    if (count % 2 == 0)
                        bgcolor = "bgcolor=\"#FFFFFF\"";
                    else
                        bgcolor = "bgcolor=\"#F7F3F7\"";
                    // A __ForeColor column supplies a hex color without the #, because the style
                    // adds one. Without that column, the text is black.
                    if (source.Table.Columns.Contains("__ForeColor")) {
                        fgcolor = EncodeValue(row.GetString("__ForeColor", ""));
                    } else {
                        fgcolor = "000000";
                    }
                    this.TableRow(String.Format("style=\"color: #{0}\"", fgcolor));
                    foreach (DataColumn column in source.Table.Columns) {
                        if (!(column.ColumnName.Contains("UUID", true) || column.ColumnName.Contains("__ForeColor", true)) ||
                              !HideUUIDFields) {
                            // Null and DBNull values become &nbsp;, which is not numeric and which
                            // EncodeValue keeps as is, so empty cells render blank.
                            string strValue = SafeToString(row[column.ColumnName]);
                            string cellAttributes = bgcolor;
                            // Numeric strings are right-aligned and later reformatted with
                            // grouping and at most two decimals. For example, 1234.567 shows as
                            // 1,234.57 under a culture that uses comma groups.
                            if (IsNumeric(strValue))
                                cellAttributes = cellAttributes + " align=\"right\"";
                            Style = " style=\"";
                            // Cells get a top border from the second row on and a left border from
                            // the second visible column on, which draws lines between cells but
                            // not along the table's outer edges.
                            if (count > 0) Style = Style + "border-top-style: solid; border-top-width: 1px; ";

                            if (!first) Style = Style + "border-left-style: solid; border-left-width: 1px;";
                            Style = Style + "\" nowrap";
                            // The cases are checked in order: DateTime columns, then integer
                            // columns whose name contains "date", then any value that parses as a
                            // number, and otherwise text. Both date cases format the value with
                            // DateFormat through the ToDateTime extension.
                            if (column.DataType == typeof(DateTime))
                                this.TableCell(cellAttributes + Style, row[column.ColumnName].ToDateTime().ToString(_strDateFormat));
                            else if (column.ColumnName.ToLower().Contains("date") &&
                                     (column.DataType == typeof(int) ||
                                      column.DataType == typeof(Int16) ||
                                      column.DataType == typeof(Int32) ||
                                      column.DataType == typeof(Int64)))
                                this.TableCell(cellAttributes + Style, row[column.ColumnName].ToDateTime().ToString(_strDateFormat));
                            else if (IsNumeric(strValue))
                                this.TableCell(cellAttributes + Style, String.Format("{0:###,###,###,##0.##}", double.Parse(strValue, NumberStyles.Any, CultureInfo.CurrentCulture)));
                            else {
                                strValue = EncodeValue(strValue);
                                if (LinkFields_Split.Contains(column.ColumnName))
                                    strValue = string.Format("<a href=\"find://{0}\">{0}</a>", strValue);
                                else if (first && LinkFields_Split.Contains("UUID"))
                                    strValue = string.Format("<a href=\"find://{0}\">{1}</a>", EncodeValue(SafeToString(row["UUID"])), strValue);
                                this.TableCell(cellAttributes + Style, strValue);

                            }
                                
                            // first marks the first visible column of the row; hidden columns do
                            // not clear it.
                            if (first) first = false;
                        }
                    }
                    this.TableRow_();
                    // count drives both the background alternation and the top border.
                    count++;
                }
                this.Table_();
            } catch (Exception) {
            }
        }

        public bool IsNumeric(string val)
        {
            double res;
            // NumberStyles.Any accepts currency symbols, group separators, parentheses and
            // exponents, so values such as (5) or 1,000 count as numeric.
            return double.TryParse(val, NumberStyles.Any, CultureInfo.CurrentCulture, out res);
        }

        /// <summary>
        /// Encodes a data value as HTML text, keeping the placeholder for empty values
        /// </summary>
        private static string EncodeValue(string value)
        {
            // The &nbsp; from SafeToString is returned untouched so it is not escaped into visible
            // text; null also comes back as null.
            if (value == null || value == NBSP) return value;
            // WebUtility.HtmlEncode escapes <, >, & and quotes. Backticks also become &#96;, so an
            // encoded value carries no backtick for CleanAttributes to turn into a double quote.
            return WebUtility.HtmlEncode(value).Replace("`", "&#96;");
        }

        internal static string SafeToString(Object Value)
        {
            // Null and DBNull give &nbsp;, as does a ToString call that throws.
            if (Value is DBNull || Value == null) return NBSP;
            try {
                return Value.ToString();
            } catch  {
                return NBSP;
            }
        }
        #endregion
        #region Compatibility Layer

        public void AppendLine(string HTML)
        {
            // Same as WriteLine(Line): one line at the current depth.
            WriteLine(HTML);
        }

        /// <summary>
        /// Writes a formatted line
        /// </summary>
        /// <param name="Format"></param>
        /// <param name="args"></param>
        public void AppendLine(string Format, string args)
        {
            // args is passed as the only format argument, so Format can refer only to {0}; a
            // higher index throws FormatException.
            WriteLine(Format, args);
        }

        #endregion

    }


    /// <summary>
    /// Carries the name of an operation and the exception it raised, both set in the constructor
    /// and read-only afterwards.
    /// </summary>
    public class HtmlExceptionEventArgs : EventArgs
    {
        private string _operation;
        private Exception _exception;

        public HtmlExceptionEventArgs(string operation, Exception exception)
        {

            _operation = operation;
            _exception = exception;
        }

        public string Operation
        {
            get { return _operation; }
        }

        public Exception ExceptionObject
        {
            get { return _exception; }
        }

    }
}
