/*
 * Builds an HTML document as text in the strHTML buffer through paired calls: a name opens an
 * element, and the same name with a trailing underscore closes it. Overloads that take text write
 * a complete element on one line. WriteLine tracks indentation in mintIndent, raising it for each
 * opening call and lowering it for each closing one, so calls must be balanced for the output to
 * line up. The table methods share _blnAlternateRow for row striping. AddTable turns a DataView
 * into a formatted table and rolls the buffer back if anything fails. Render, in the other part of
 * the class, writes the buffer out and displays it.
 */
namespace SYTAREX.UI.HTML
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;
  using System.Windows;

  [global::System.Drawing.ToolboxBitmap(@"P:\SYTAREX\Library\UI\HTML\HTMLBrowser.toolbox.png")]
  public partial class HTMLBrowser : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Format AddTable applies to date columns.
    /// </summary>
    private string _strDateFormat = "yyyy.MM.dd";
    /// <summary>
    /// Number of spaces WriteLine writes for each indent level.
    /// </summary>
    public int IndentSpaces = 2;
    /// <summary>
    /// Document under construction. Clear and HTMLStart replace it with a new builder rather than
    /// emptying it.
    /// </summary>
    private StringBuilder strHTML = new StringBuilder("");
    /// <summary>
    /// Used as the page title, the rendered file name, the mail subject and the Excel sheet name.
    /// </summary>
    public string Title = "HTML";
    public string TABLE_BACKCOLOR = "#000080";
    public string TABLE_FORECOLOR = "#FFFFFF";
    public bool TABLE_NOWRAP = true;

    public string DateFormat
    {
      get { return _strDateFormat; }
      set { _strDateFormat = value; }
    }

    /// <summary>
    /// Placeholder that SafeToString and TableCellText use so that empty cells still have content.
    /// </summary>
    public const string NBSP = "&nbsp;";

    /// <summary>
    /// Replaces only the buffer; the indent level and the striping flag keep their values.
    /// </summary>
    public void Clear()
    {
      strHTML = new StringBuilder("");
    }

    /// <summary>
    /// Appended inline with no newline or indentation. For example, 3 gives three entities, and 0
    /// or a negative count gives none.
    /// </summary>
    public void HardSpace(int Qnty = 1)
    {
      for (int a = 0; a < Qnty; a++)
        strHTML.Append(NBSP);
    }

    /// <summary>
    /// Resets indentation as well as the buffer, then writes an opening HTML tag, a complete HEAD
    /// and an opening BODY. This leaves the indent at level 2 for body content: HTML raises it 0→1,
    /// HEAD 1→2, the closing HEAD tag brings it back to 1 and BODY raises it to 2.
    /// </summary>
    public void HTMLStart(string Title,bool IncludeDefaultStyleSheet = true)
    {
      mintIndent = 0;
      strHTML = new StringBuilder("");
      this.Title = Title;

      HTML();
      if (IncludeDefaultStyleSheet)
        Head(Title, Properties.Resources.Stylesheet);
      else
        Head(Title);
      Body();
    }

    /// <summary>
    /// Same sequence with caller-supplied styles, but the indent counter is not reset, so output
    /// starts at whatever level was current before.
    /// </summary>
    public void HTMLStart(string Title, string Styles)
    {
      strHTML = new StringBuilder("");
      this.Title = Title;

      HTML();
      Head(Title, Styles);
      Body();
    }

    /// <summary>
    /// Clears only the buffer, for fragments that are not wrapped in HTML, HEAD and BODY.
    /// </summary>
    public void HTMLStart()
    {
      strHTML = new StringBuilder("");
    }

    public void HTMLEnd()
    {
    }

    public void HTML()
    {
      WriteLine("<HTML>", 1);
    }

    public void HTML_()
    {
      WriteLine("</HTML>", -1);
    }

    /// <summary>
    /// The title is inserted as given, without encoding.
    /// </summary>
    public void Head(string Title)
    {
      Head();
      WriteLine("<title>" + Title + @"</title>");
      Head_();
    }

    /// <summary>
    /// Everything before the last backslash of the executable path, e.g. "C:\App\tool.exe" gives
    /// "C:\App".
    /// </summary>
    string ExecutableFolder()
    {
      string file = System.Windows.Forms.Application.ExecutablePath;
      int n = file.LastIndexOf('\\');
      file = file.Substring(0, n);
      return file;
    }

    /// <summary>
    /// Adds inline styles plus two script tags loaded from a js folder beside the executable.
    /// Image2 writes data-zoom-image attributes for use with the zoom script referenced here.
    /// </summary>
    public void Head(string Title, string Styles)
    {
      Head();
      WriteLine("<title>" + Title + @"</title>");
      WriteLine("<style type=\"text/css\">" + Styles + @"</style>");
      WriteLine("<script src=\"" + ExecutableFolder() + @"\js\jquery-1.8.3.min.js""></script>");
      WriteLine("<script src=\"" + ExecutableFolder() + @"\js\jquery.elevatezoom.js""></script>");
      Head_();
    }

    /// <summary>
    /// Opens the anchor inline through Append, so the link text and A_ continue on the same line.
    /// The URL is inserted as given.
    /// </summary>
    public void A(string URL)
    {
      Append(string.Format(@"<a href=""{0}"">", URL));
    }

    /// <summary>
    /// Writes a whole anchor inline; neither the URL nor the formatted text is encoded.
    /// </summary>
    public void A(string URL, String Format, params object[] args)
    {
      Append(string.Format(@"<a href=""{0}"">{1}</a>", URL, string.Format(Format, args)));
    }

    public void A_()
    {
      Append("</a>");
    }

    public void Head()
    {
      WriteLine("<HEAD>", 1);
    }

    public void Head_()
    {
      WriteLine("</HEAD>", -1);
    }

    public void Body()
    {
      WriteLine("<BODY>", 1);
    }

    public void Body_()
    {
      WriteLine("</BODY>", -1);
    }

    /// <summary>
    /// Attribute quotes may be written as backticks, since CleanAttributes turns them into double
    /// quotes.
    /// </summary>
    public void Div(string Attributes)
    {
      WriteLine(string.Format("<DIV {0}>", CleanAttributes(Attributes)), 1);
    }

    public void Div_()
    {
      WriteLine("</DIV>", -1);
    }

    public void Span(string Attributes)
    {
      WriteLine(string.Format("<SPAN {0}>", CleanAttributes(Attributes)), 1);
    }

    public void Span_()
    {
      WriteLine("</SPAN>", -1);
    }

    /// <summary>
    /// Address to sent the email to. 
    /// </summary>
    public string MailTo
    {
      get { return _strMailTo; }
      set { _strMailTo = value; }
    }

    public string MailToCc
    {
      get { return _strMailToCc; }
      set { _strMailToCc = value; }
    }

    /// <summary>
    /// The body of the email to send.
    /// </summary>
    public string MailBody
    {
      get { return _strMailBody; }
      set { _strMailBody = value; }
    }

    public void P(string Text)
    {
      WriteLine(TextTag("P", Text));
    }

    /// <summary>
    /// Backticks are converted in both Attributes and Format. The text is encoded here and again
    /// inside TextTag. The second pass changes nothing, because the first leaves only ASCII
    /// characters.
    /// </summary>
    public void P(string Attributes, string Format, params object[] args)
    {
      WriteLine(TextTag("P", Attributes, HTMLEncodeSpecialChars(string.Format(CleanAttributes(Format), args))));
    }

    /// <summary>
    /// TextTag encodes only characters above 127, so markup inside the arguments is kept.
    /// </summary>
    public void P(string Format, params object[] args)
    {
      WriteLine(TextTag("P", string.Format(Format, args)));
    }

    public void P()
    {
      WriteLine("<P>", 1);
    }

    public void P_()
    {
      WriteLine("</P>", -1);
    }

    public void H1(string Text)
    {
      WriteLine(TextTag("H1", Text));
    }

    public void H1(string Format, params object[] args)
    {
      WriteLine(TextTag("H1", string.Format(Format, args)));
    }

    public void H1()
    {
      WriteLine("<H1>", 1);
    }

    public void H1_()
    {
      WriteLine("</H1>", -1);
    }

    public void H2(string Text)
    {
      WriteLine(TextTag("H2", Text));
    }

    public void H2(string Format, params object[] args)
    {
      WriteLine(TextTag("H2", string.Format(Format, args)));
    }

    public void H2()
    {
      WriteLine("<H2>", 1);
    }

    public void H2_()
    {
      WriteLine("</H2>", -1);
    }

    public void H3(string Text)
    {
      WriteLine(TextTag("H3", Text));
    }

    public void H3(string Format, params object[] args)
    {
      WriteLine(TextTag("H3", string.Format(Format, args)));
    }

    public void H3()
    {
      WriteLine("<H3>", 1);
    }

    public void H3_()
    {
      WriteLine("</H3>", -1);
    }

    public void HD1(string Text)
    {
      WriteLine(TextTag("span class='HD1'", Text));
    }

    public void HD1(string Format, params object[] args)
    {
      WriteLine(TextTag("span class='HD1'", string.Format(Format, args)));
    }

    public void HD1()
    {
      WriteLine("<span class='HD1'>", 1);
    }

    public void HD1_()
    {
      WriteLine("</span>", -1);
    }

    public void HD2(string Text)
    {
      WriteLine(TextTag("span class='HD2'", Text));
    }

    public void HD2(string Format, params object[] args)
    {
      WriteLine(TextTag("span class='HD2'", string.Format(Format, args)));
    }

    public void HD2()
    {
      WriteLine("<span class='HD2'>", 1);
    }

    public void HD2_()
    {
      WriteLine("</span>", -1);
    }

    public void HD3(string Text)
    {
      WriteLine(TextTag("span class='HD3'", Text));
    }

    public void HD3(string Format, params object[] args)
    {
      WriteLine(TextTag("span class='HD3'", string.Format(Format, args)));
    }

    public void HD3()
    {
      WriteLine("<span class='HD3'>", 1);
    }

    public void HD3_()
    {
      WriteLine("</span>", -1);
    }

    /// <summary>
    /// The text and format overloads encode their content. The bare ListItem and ListItem_ calls do
    /// not change the indentation.
    /// </summary>
    public void ListItem(string Text)
    {
      WriteLine("<LI>" + HTMLEncodeSpecialChars(Text) + "</LI>");
    }

    public void ListItem(string Format, params object[] args)
    {
      WriteLine("<LI>" + HTMLEncodeSpecialChars(string.Format(Format, args)) + "</LI>");
    }

    public void ListItem()
    {
      WriteLine("<LI>");
    }

    public void ListItem_()
    {
      WriteLine("</LI>");
    }

    public void ListOrdered()
    {
      WriteLine("<OL>", 1);
    }

    public void ListOrdered_()
    {
      WriteLine("</OL>", -1);
    }

    public void ListUnOrdered()
    {
      WriteLine("<UL>", 1);
    }

    public void ListUnOrdered_()
    {
      WriteLine("</UL>", -1);
    }

    /// <summary>
    /// Raw append with no newline and no indent, used for inline markup.
    /// </summary>
    private void Append(string HTML)
    {
      strHTML.Append(HTML);
    }

    /// <summary>
    /// Current indent level, held at zero or above by WriteLine.
    /// </summary>
    int mintIndent = 0;
    public void WriteLine(string Line)
    {
      WriteLine(Line, 0);
    }

    /// <summary>
    /// Runs through string.Format, so literal braces in Format must be doubled.
    /// </summary>
    public void WriteLine(string Format, params object[] args)
    {
      WriteLine(string.Format(Format, args), 0);
    }

    /// <summary>
    /// A negative Indent is applied before writing, so a closing tag lines up with its opening tag;
    /// a positive one is applied after, so the children are indented. With IndentSpaces 2,
    /// "&lt;BODY&gt;" with 1 at level 1 is written after 2 spaces and moves the level to 2.
    /// "&lt;/BODY&gt;" with -1 first drops back to 1 and is then written after 2 spaces.
    /// </summary>
    public void WriteLine(string Line, int Indent)
    {
      if (Indent < 0) mintIndent += Indent;
      // The clamp keeps an unbalanced close from passing a negative count to the string
      // constructor, which would throw.
      if (mintIndent < 0) mintIndent = 0;

      strHTML.AppendLine(new string(' ', mintIndent * IndentSpaces) + Line);

      if (Indent > 0) mintIndent += Indent;
    }

    public void WriteLineBreak(string Line)
    {
      WriteLine(Line + " <br>", 0);
    }

    /// <summary>
    /// Applies Indent after writing whatever its sign, and without the clamp WriteLine uses.
    /// </summary>
    public void WriteLineBreak(string Line, int Indent)
    {
      strHTML.AppendLine(new string(' ', mintIndent * IndentSpaces) + Line + " <br>");
      mintIndent += Indent;
    }

    /// <summary>
    /// Only spaces are escaped, e.g. "my pic.png" becomes "my%20pic.png".
    /// </summary>
    private string FixFileName(string FileName)
    {
      return FileName.Replace(" ", "%20");
    }

    /// <summary>
    /// Tag may carry attributes. Only characters above 127 in Text are encoded, so entities such as
    /// &amp;nbsp; and inline markup pass through.
    /// </summary>
    private string TextTag(string Tag, string Text)
    {
      return string.Format("<{0}>{1}</{0}>", Tag, HTMLEncodeSpecialChars(Text));
    }

    private string TextTag(string Tag, string Attributes, string Text)
    {
      return string.Format("<{0} {1}>{2}</{0}>", Tag, CleanAttributes(Attributes), HTMLEncodeSpecialChars(Text));
    }

    /// <summary>
    /// Lets attribute strings inside C# literals avoid escaped quotes: "class=`x`" yields
    /// class="x".
    /// </summary>
    private string CleanAttributes(string Attributes)
    {
      return Attributes.Replace('`', '"');
    }

    //Replaces ` with "

    public void Table()
    {
      WriteLine("<TABLE>", 1);
      // Each table starts unstriped. The first TableRow flips the flag to true, so with
      // DoAlternateRowColoring on, rows 1, 3, 5 and so on get the colour.
      _blnAlternateRow = false;
    }

    public void TableClass(string Class)
    {
      WriteLine(string.Format("<TABLE {0}>", CleanAttributes(string.Format("class='{0}'", Class))), 1);
      _blnAlternateRow = false;
    }

    public void Table(string Attributes)
    {
      WriteLine(string.Format("<TABLE {0}>", CleanAttributes(Attributes)), 1);
      _blnAlternateRow = false;
    }

    public void Table_()
    {
      WriteLine("</TABLE>", -1);
    }

    public void TableRow()
    {
      // Toggled once per row; the TableCell overloads read it to decide whether to add a
      // background.
      _blnAlternateRow = !_blnAlternateRow;
      WriteLine("<TR>", 1);
    }

    public void TableRow(string Attributes)
    {
      _blnAlternateRow = !_blnAlternateRow;
      WriteLine(string.Format("<TR {0}>", CleanAttributes(Attributes)), 1);
    }

    public void TableRowClass(string Class)
    {
      _blnAlternateRow = !_blnAlternateRow;
      WriteLine(string.Format("<TR {0}>", CleanAttributes(string.Format("class='{0}'", Class))), 1);
    }

    public void TableRow_()
    {
      WriteLine("</TR>", -1);
    }

    /// <summary>
    /// Alternative row color to apply to alternate rows!
    /// </summary>
    public Color AlternateRowColor = Color.FromArgb(247, 243, 247);

    /// <summary>
    /// If true then alternate row color is used on alternate rows.
    /// </summary>
    public bool DoAlternateRowColoring = false;
    /// <summary>
    /// Striping state shared by TableRow and TableCell and reset by every Table overload.
    /// </summary>
    private bool _blnAlternateRow = false;

    public void TableCell(string Attributes)
    {
      if (DoAlternateRowColoring)
      {
        // ColorTranslator turns the default 247,243,247 into "#F7F3F7".
        if (_blnAlternateRow) Attributes = string.Format(@"{0} bgcolor=""{1}""", Attributes, ColorTranslator.ToHtml(AlternateRowColor));
      }

      WriteLine(string.Format("<TD {0}>", CleanAttributes(Attributes)), 1);
    }

    public void TableCell(string Attributes, string Text)
    {
      if (DoAlternateRowColoring)
      {
        if (_blnAlternateRow) Attributes = string.Format(@"{0} bgcolor=""{1}""", Attributes, ColorTranslator.ToHtml(AlternateRowColor));
      }

      // Text is encoded here and again by TextTag; both passes only touch characters above 127.
      WriteLine(TextTag("TD", Attributes, HTMLEncodeSpecialChars(Text)));
    }

    public void TableCell(string Attributes, string Format, params object[] args)
    {
      if (DoAlternateRowColoring)
      {
        if (_blnAlternateRow) Attributes = string.Format(@"{0} bgcolor=""{1}""", Attributes, ColorTranslator.ToHtml(AlternateRowColor));
      }

      WriteLine(TextTag("TD", Attributes, HTMLEncodeSpecialChars(string.Format(CleanAttributes(Format), args))));
    }

    /// <summary>
    /// This overload never adds the alternate-row background.
    /// </summary>
    public void TableCellText(string Format, params object[] args)
    {
      WriteLine(TextTag("TD", "", HTMLEncodeSpecialChars(string.Format(CleanAttributes(Format), args))));
    }

    public void TableCellText(string Text)
    {
      // Empty text becomes &nbsp; so the cell still renders, and TextTag leaves the entity intact.
      if (Text.Length == 0) Text = NBSP;
      WriteLine(TextTag("TD", Text));
    }

    public void TableCell()
    {
      WriteLine("<TD>", 1);
    }

    public void TableCell_()
    {
      WriteLine("</TD>", -1);
    }

    public void BR(string attributes = "")
    {
      WriteLine(string.Format("<br {0} />", CleanAttributes(attributes)), 0);
    }

    public void HR()
    {
      WriteLine("<hr />", 0);
    }

    public void Blockquote()
    {
      WriteLine("<blockquote>", 1);
    }

    public void Blockquote_()
    {
      WriteLine("</blockquote>", -1);
    }

    /// <summary>
    /// Encode special characheters to HTML.
    /// </summary>
    public string HTMLEncodeSpecialChars(string text)
    {
      // Encode all ASCII > 127

      StringBuilder sb = new StringBuilder();
      string s = text;

      for (int i = 0; i < s.Length; i++)
      {
        char ch = s[i];

        // Each character above 127 becomes a decimal reference, e.g. é (233) becomes &#233;. ASCII
        // characters, including <, > and &, are copied as they are, so markup survives and the
        // result is pure ASCII.
        if (ch > 127)
          sb.Append(string.Format("&#{0};", (int)ch));
        else
          sb.Append(ch);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Runs over the whole buffer, including tags that have already been written.
    /// </summary>
    public void Replace(string Find, string Replace)
    {
      strHTML.Replace(Find, Replace);
    }

    private static bool IsFileInUse(string path)
    {
      try
      {
        using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
        {
          return false;
        }
      }
      catch
      {
        return true;
      }
    }

    public override string ToString()
    {
      return strHTML.ToString();
    }

    public void Save(string FileName)
    {
      // Overwrites any existing file and writes it as UTF-8.
      StreamWriter x = new StreamWriter(FileName, false, Encoding.UTF8);
      x.Write(strHTML.ToString());
      x.Flush();
      x.Close();
    }

    public string GetHTML()
    {
      return strHTML.ToString();
    }

    public void Image(string FileName)
    {
      Image(FileName, "", "", "");
    }

    /// <summary>
    /// Width, height and the extra attributes are added only when non-empty, and Attributes is
    /// inserted raw.
    /// </summary>
    public void Image(string FileName, string Width = "", string Height = "", string Attributes="")
    {
      string x = "<img src=\"" + FixFileName(FileName) + "\"";
      if (!string.IsNullOrEmpty(Width)) x = x + " width=\"" + Width + "\"";
      if (!string.IsNullOrEmpty(Height)) x = x + " height=\"" + Height + "\"";
      if (!string.IsNullOrEmpty(Attributes)) x = x + " " + Attributes;
      WriteLine(x + " >");
    }
    
    /// <summary>
    /// Static, so every instance shares the counter and each Image2 call takes the next number:
    /// XX1, XX2, and so on.
    /// </summary>
    static int iii=0;
    public void Image2(string FileName,string FileName2, string Width = "", string Height = "", string Attributes = "")
    {
      string x = "<img src=\"" + FixFileName(FileName) + "\"";
      if (!string.IsNullOrEmpty(Width)) x = x + " width=\"" + Width + "\"";
      if (!string.IsNullOrEmpty(Height)) x = x + " height=\"" + Height + "\"";
      if (!string.IsNullOrEmpty(Attributes)) x = x + " " + Attributes;
      iii++;
      x = x + "id=\"XX" + iii.ToString() + "\"";
      // The second file becomes data-zoom-image, the larger image for the zoom script that
      // Head(Title, Styles) references.
      x = x + "data-zoom-image=\"" + FileName2 + "\"";
      WriteLine(x + " >");
    }

    public void ImageBase64(string Base64)
    {
      WriteLine(string.Format("<img src=\"data:image/png;base64,{0}\" />", Base64));
    }

    /// <summary>
    /// Encodes the image as PNG in memory and embeds it as a Base64 data URI, so no file is needed.
    /// A null image writes nothing.
    /// </summary>
    public void Image(Image Bitmap)
    {
      if (Bitmap == null) return;

      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      Bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
      ImageBase64(Convert.ToBase64String(ms.ToArray()));
    }

    /// <summary>
    /// Saves the Busy resource to a temp file and references that file. Any failure is swallowed
    /// and nothing is written.
    /// </summary>
    public void BusyImage()
    {
      try
      {
        string FileName = SYTAREX.Services.Utility.FormatTempFileName("Busy.gif", "", "");
        Properties.Resources.Busy.Save(FileName);
        Image(FileName);
      }
      catch { }
    }

    public void Style()
    {
      WriteLine("<STYLE>", 1);
    }

    public void Style_()
    {
      WriteLine("</STYLE>", -1);
    }

    public void StyleClass(string ClassName, string Style)
    {
      // The doubled braces are literal: StyleClass("hd", "color:red") writes ".hd {color:red}".
      WriteLine(".{0} {{{1}}}", ClassName, Style);
    }

    public void StyleDef(string ClassName, string Style)
    {
      // Same as StyleClass but without the leading dot, for element or other selectors.
      WriteLine("{0} {{{1}}}", ClassName, Style);
    }

    public void AddTable(DataTable source, string LinkFields = "", string UniqueFields = "", bool ShowHeader = true, bool HideUUIDFields = true)
    {
      AddTable(new DataView(source), LinkFields, UniqueFields, ShowHeader, HideUUIDFields);
    }

    public void AddTable(DataView source, string LinkFields = "", string UniqueFields = "", bool ShowHeader = true, bool HideUUIDFields = true)
    {
      // Snapshot of buffer length, indent and striping flag, so the catch block can remove a
      // half-written table.
      int startLength = strHTML.Length;
      int startIndent = mintIndent;
      bool startAlternateRow = _blnAlternateRow;

      try
      {
        var UniqueList = new Dictionary<string, List<string>>();

        // Each comma-separated name, untrimmed, gets its own list of values seen. A repeated name
        // makes Add throw, which the catch turns into writing nothing.
        if (UniqueFields.Trim().Length > 0)
        {
          foreach (string x in UniqueFields.Split(','))
            UniqueList.Add(x, new List<string>());
        }

        string FormattedCell, BackColor, ForeColor;
        int nRow = 0;
        bool first = true;

        // An empty LinkFields gives a list that holds one empty string.
        List<string> LinkFieldList = new List<string>(LinkFields.Split(','));

        Table("border=\"0\" cellSpacing=\"0\" cellPadding=\"5\" width=\"1%\"");

        if (ShowHeader)
        {
          TableRow();

          foreach (DataColumn dc in source.Table.Columns)
          {
            // Columns whose names contain UUID or __ForeColor are hidden unless HideUUIDFields is
            // false. The data cells repeat the same test, so headers and cells stay aligned.
            if (!(ExtensionMethods.Contains(dc.ColumnName, "UUID", true) || ExtensionMethods.Contains(dc.ColumnName, "__ForeColor", true)) || !HideUUIDFields)
            {
              // The column name is HTML-encoded, and the font markup survives because TextTag only
              // encodes characters above 127.
              TableCell("nowrap bgcolor=\"#000080\"",
                string.Format("<font color=\"#FFFFFF\"><b>{0}</b></font>", System.Net.WebUtility.HtmlEncode(dc.ColumnName))
              );
            }
          }

          TableRow_();
        }

        var L = new List<DataRowView>();

        // A row is kept only if none of its unique-column values has been seen before. Values are
        // recorded even from rows that are rejected: with unique fields A,B, rows (1,x) and (1,y)
        // keep only the first, yet y is recorded for B and would reject a later (2,y).
        foreach (DataRowView DR in source)
        {
          bool Unique = true;

          foreach (DataColumn dc in source.Table.Columns)
          {
            if (UniqueList.ContainsKey(dc.ColumnName))
            {
              string val = SafeToString(DR[dc.ColumnName]);

              if (UniqueList[dc.ColumnName].Contains(val))
              {
                Unique = false;
              }
              else
              {
                UniqueList[dc.ColumnName].Add(val);
              }
            }
          }

          if (Unique)
            L.Add(DR);
        }

        foreach (DataRowView DR in L)
        {
          first = true;

          // Stripes by the index of kept rows: even rows white, odd rows #F7F3F7.
          if (nRow % 2 == 0)
            BackColor = "bgcolor=\"#FFFFFF\"";
          else
            BackColor = "bgcolor=\"#F7F3F7\"";

          // A __ForeColor column supplies a hex colour without the leading #, e.g. FF0000, applied
          // to the whole row. Without that column the row is black.
          if (source.Table.Columns.Contains("__ForeColor"))
          {
            ForeColor = SYTAREX.Services.DataRowExtenders.GetString(DR, "__ForeColor", "");
          }
          else
          {
            ForeColor = "000000";
          }

          TableRow(string.Format("style=\"color: #{0}\"", System.Net.WebUtility.HtmlEncode(ForeColor)));
          
          foreach (DataColumn dc in source.Table.Columns)
          {
            if (!(ExtensionMethods.Contains(dc.ColumnName, "UUID", true) || ExtensionMethods.Contains(dc.ColumnName, "__ForeColor", true)) || !HideUUIDFields)
            {
              string TheValue = SafeToString(DR[dc.ColumnName]);

              // Cells whose text parses as a number are right-aligned.
              if (IsNumeric(TheValue)) BackColor = BackColor + " align=\"right\"";

              FormattedCell = " style=\"";

              // Top border on every row after the first data row and left border on every visible
              // column after the first, which gives inner grid lines only.
              if (nRow > 0) FormattedCell = FormattedCell + "border-top-style: solid; border-top-width: 1px; ";
              if (!first) FormattedCell = FormattedCell + "border-left-style: solid; border-left-width: 1px;";

              FormattedCell = FormattedCell + "\" nowrap";

              // DateTime columns, and integer columns whose name contains "date", are shown in
              // DateFormat after SafeDataCaster conversion. Numeric columns with numeric text get
              // group separators and at most two decimals, e.g. 1234.567 shows as 1,234.57 under a
              // culture that groups with commas.
              if (dc.DataType == typeof(DateTime))
                TableCell(BackColor + FormattedCell, SYTAREX.Services.SafeDataCaster.ToDateTime(DR[dc.ColumnName]).ToString(_strDateFormat));
              else if (dc.ColumnName.ToLower().Contains("date") && (dc.DataType == typeof(Int32) || dc.DataType == typeof(Int16) || dc.DataType == typeof(Int32) || dc.DataType == typeof(Int64)))
                TableCell(BackColor + FormattedCell, SYTAREX.Services.SafeDataCaster.ToDateTime(DR[dc.ColumnName]).ToString(_strDateFormat));
              else if (SYTAREX.Services.DataRowExtenders.IsNumeric(dc) && IsNumeric(TheValue))
                TableCell(BackColor + FormattedCell, string.Format("{0:###,###,###,##0.##}", double.Parse(TheValue)));
              else
              {
                // Null and DBNull arrive as &nbsp;, which HtmlCellText keeps. Other text is fully
                // HTML-encoded before any link markup is wrapped around it.
                string CellText = HtmlCellText(TheValue);

                if (LinkFieldList.Contains(dc.ColumnName))
                  TheValue = string.Format("<a href=\"find://{0}\">{0}</a>", CellText);
                else if (first && LinkFieldList.Contains("UUID"))
                  TheValue = string.Format("<a href=\"find://{0}\">{1}</a>", HtmlCellText(SafeToString(DR["UUID"])), CellText);
                else
                  TheValue = CellText;

                TableCell(BackColor + FormattedCell, TheValue);
              }

              if (first) first = false;
            }
          }
          
          TableRow_();
          nRow++;
        }

        Table_();
      }
      catch (Exception)
      {
        // Any exception rolls the buffer, indent and striping flag back to their entry state, so a
        // failed table leaves no partial markup and no error reaches the caller.
        strHTML.Length = startLength;
        mintIndent = startIndent;
        _blnAlternateRow = startAlternateRow;
      }
    }

    /// <summary>
    /// Link which when clicked launches the Find screen.
    /// </summary>
    /// <param name="QuickFind">
    /// </param>
    public string LinkQuickFind(string QuickFind)
    {
      // Returned rather than written, so the caller must append it; the value is not encoded.
      return string.Format("<a href=\"find://{0}\">{0}</a>", QuickFind);
    }

    /// <summary>
    /// Link which when clicked launches the Find screen.
    /// </summary>
    public string LinkUUIDFind(string UUID, string Caption)
    {
      return string.Format("<a href=\"find://{0}\">{1}</a>", UUID, Caption);
    }

    /// <summary>
    /// Raised from browser_Navigating with the link's payload.
    /// </summary>
    public event LinkClickedDelegate FindLinkClicked;
    public event LinkClickedDelegate CMDLinkClicked;
    public event LinkClickedDelegate HTTPLinkClicked;

    public delegate void LinkClickedDelegate(string Param);

    public bool IsNumeric(string val)
    {
      Double result;
      // NumberStyles.Any with the current culture accepts signs, currency symbols, group
      // separators and exponents, so "1,234" counts as numeric under a culture that groups with
      // commas.
      return Double.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out result);
    }

    private static string HtmlCellText(string Value)
    {
      // Keeps the &nbsp; placeholder from SafeToString instead of encoding it to &amp;nbsp;.
      if (Value == NBSP) return Value;
      return System.Net.WebUtility.HtmlEncode(Value);
    }

    internal static string SafeToString(object Value)
    {
      string ReturnValue;

      // Null, DBNull or a ToString that throws all become &nbsp;, so a missing value still gives
      // the cell content.
      if (Value is System.DBNull || Value == null)
        ReturnValue = NBSP;
      else
      {
        try
        {
          ReturnValue = Value.ToString();
        }
        catch
        {
          ReturnValue = NBSP;
        }
      }

      return ReturnValue;
    }

    public void AppendLine(string HTML)
    {
      WriteLine(HTML);
    }

    /// <summary>
    /// The single string fills {0} in Format.
    /// </summary>
    public void AppendLine(string Format, string args)
    {
      WriteLine(Format, args);
    }
  }
}
