using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace SYTAREX.UI.HTML
{
  public partial class HTMLBrowser : UserControl
  {
    /// <summary>
    /// Joined directly to Title with no separator in between, so a non-empty value needs a trailing
    /// backslash.
    /// </summary>
    private string _strHTMLPath = "";
    /// <summary>
    /// Full path of the last Render output, used by DoPrint and SendMail; it stays null until
    /// Render has run.
    /// </summary>
    private string _strFileName;

    /// <summary>
    /// Address to sent the email to. 
    /// </summary>
    private string _strMailTo = string.Empty;
    private string _strMailToCc = string.Empty;

    /// <summary>
    /// The body of the email to send.
    /// </summary>
    private string _strMailBody = string.Empty;

    public HTMLBrowser()
    {
      InitializeComponent();
    }

    public bool ShowToolbar
    {
      get { return toolbar.Visible; }
      set { toolbar.Visible = value; }
    }

    public string HTMLPath
    {
      get { return _strHTMLPath; }
      set { _strHTMLPath = value; }
    }

    /// <summary>
    /// Falls back to the system temp folder when HTMLPath is null or empty; that path already ends
    /// with a separator.
    /// </summary>
    private string TempPath
    {
      get
      {
        if (string.IsNullOrEmpty(_strHTMLPath))
          return Path.GetTempPath();
        else
          return _strHTMLPath;
      }
    }

    public void Render()
    {
      // Example: HTMLPath "D:\Reports\" and Title "Sales" give "D:\Reports\Sales.html", and any
      // earlier file of that name is overwritten.
      _strFileName = string.Format("{0}{1}.html", TempPath, Title);
      
      StreamWriter x = new StreamWriter(_strFileName);
      x.Write(strHTML.ToString());
      x.Close();
      
      // The file is written even after the control has been disposed; only the navigation is
      // skipped.
      if (browser != null && !browser.IsDisposed)
        browser.Navigate(_strFileName);
    }


    #region Browser Commands

    public void ShowPageSetupDialog()
    {
      browser.ShowPageSetupDialog();
    }

    public void ShowPrintPreviewDialog()
    {
      browser.ShowPrintPreviewDialog();
    }

    public void ShowSaveAsDialog()
    {
      browser.ShowSaveAsDialog();
    }

    public void ShowPrintDialog()
    {
      browser.ShowPrintDialog();
    }

    #endregion


    public void AddToolStripItem(ToolStripItem item)
    {
      toolbar.Items.Add(item);
    }

    /// <summary>
    /// Prints the file from the last Render by running rundll32 with mshtml's PrintHTML entry and
    /// the quoted path. Disposing the Process object does not stop the launched process.
    /// </summary>
    public void DoPrint()
    {
      using (Process P = new Process())
      {
        string Home = Environment.GetFolderPath(Environment.SpecialFolder.System);

        P.StartInfo.FileName = Home + "\\rundll32.exe";
        P.StartInfo.Arguments = Home + "\\mshtml.dll,PrintHTML \"" + _strFileName + "\"";
        P.Start();
      }
    }

    public void CopyReportToClipboard()
    {
      StringBuilder code = new StringBuilder();

			/// copy the rendered html from the browser control rather than the underlying stringbuilder.
			string html = browser.DocumentText;

			/// remove html anchor tags from the rendered document
			string innerHtmlTemp;
			string regex = "<a[^>]*>(.*?)</a>";
			innerHtmlTemp = System.Text.RegularExpressions.Regex.Replace(html, regex, "$1");

			// CF_HTML header. Each eight-character placeholder is later swapped for an eight-digit
			// number, so the header length measured below stays correct after the swap.
			string htmlFormatted = "Version:1.0\r\n" +
      "                            StartHTML:<<<<<<<1\r\n" +
      "                            EndHTML:<<<<<<<2\r\n" +
      "                            StartFragment:<<<<<<<3\r\n" +
      "                            EndFragment:<<<<<<<4";

			code.Append(htmlFormatted);

			int headerCharLength = code.Length;
			code.Append(innerHtmlTemp);
			// The start offsets point just past the header, and the end offsets add the UTF-8 byte
			// count of the body. For example, a 200-character header and 1000 ASCII body
			// characters give 00000200 and 00001200.
			int footerCharLength = headerCharLength + Encoding.UTF8.GetByteCount(innerHtmlTemp);

			code.Replace("<<<<<<<1", To8CharsString(headerCharLength));
			code.Replace("<<<<<<<2", To8CharsString(footerCharLength));
			code.Replace("<<<<<<<3", To8CharsString(headerCharLength));
			code.Replace("<<<<<<<4", To8CharsString(footerCharLength));

			// Clears first so that only the HTML format remains on the clipboard.
			Clipboard.Clear();
			Clipboard.SetText(code.ToString(), TextDataFormat.Html);
		}

		#region Events

    private void cmdPrintSetup_Click(object sender, EventArgs e)
    {
      ShowPageSetupDialog();
    }

    private void cmdPrintPreview_Click(object sender, EventArgs e)
    {
      ShowPrintPreviewDialog();
    }

    private void cmdPrint_Click(object sender, EventArgs e)
    {
      ShowPrintDialog();
    }

    private void cmdFileSave_Click(object sender, EventArgs e)
    {
      ShowSaveAsDialog();
    }

    private void cmdCopy_Click(object sender, EventArgs e)
    {
      CopyReportToClipboard();
    }

    private void cmdFileSendMail_Click(object sender, EventArgs e)
    {
      SendMail();
    }

    /// <summary>
    /// Sends an email with the HTML output inside the email or as an attachment.
    /// </summary>
    public void SendMail()
    {
      // A failure from the mail helper is shown as a message box and is not rethrown.
      try
      {
        // The subject is Title and the attachment is the file from the last Render.
        Services.OutlookHelper.NewEMailWithAttachment(
          MailTo,
          MailToCc,
          Title,
          MailBody,
          _strFileName);

        return;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Format as 8 digit string with leading zeroes.
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private static string To8CharsString(int x)
    {
      // Example: 1234 gives "00001234". Values with more than eight digits come out longer and
      // would shift the clipboard header.
      return x.ToString("0#######");
    }


    private void cmdRefresh_Click(object sender, EventArgs e)
    {
      OnRefresh();
    }

    /// <summary>
    /// Virtual so a derived control can rebuild its content; the base class only reloads the
    /// current page.
    /// </summary>
    protected virtual void OnRefresh()
    {
      browser.Refresh();
    }

    private void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      string url=e.Url.ToString();

      if (url.ToLower().Contains("find://"))
      {
        url = url.Substring(url.IndexOf("find://"));
      }
      
      if (url.ToLower().Contains("cmd://"))
      {
        url = url.Substring(url.IndexOf("cmd://"));
      }

      if (url.ToLower().StartsWith("find://"))
      {
        e.Cancel = true;
        if (FindLinkClicked != null)
        {
          FindLinkClicked(url.Substring("find://".Length).Replace("/", ""));
        }
      }
      else if (url.ToLower().StartsWith("cmd://"))
      {
        e.Cancel = true;
        if (CMDLinkClicked != null)
        {
          CMDLinkClicked(url.Substring("cmd://".Length).Replace("/",""));
        }
      }
      else if (url.ToLower().StartsWith("http"))
      {
        e.Cancel = true;
        if (HTTPLinkClicked != null)
        {
          HTTPLinkClicked(url);
        }
      }
    }

    #endregion

    /// <summary>
    /// Puts the report on the clipboard as HTML, then opens a visible Excel workbook and pastes it
    /// into the first sheet.
    /// </summary>
    private void toolStripButton1_Click(object sender, EventArgs e)
    {
      CopyReportToClipboard();
      
      var excelApp = new Microsoft.Office.Interop.Excel.Application();
      excelApp.Visible = true;

      var wb = excelApp.Workbooks.Add(1);
      var ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets[1];
      
      // The sheet takes the report's Title as its name.
      ws.Name = Title;
      ws.PasteSpecial();

      // Autofits every column from A through ZZ after the paste.
      var range = ws.Range["A1", "ZZ100"];
      range.EntireColumn.AutoFit();
    }
  }
}
