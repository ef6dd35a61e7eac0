/*
 * Checks an XML release feed for a newer version of the product and, if there is one, offers to
 * download and run its setup. AutoUpdateCheck limits how often checks run by keeping a stored
 * last-check date, then calls DoCheckForUpdate. CheckForUpdate is the direct entry point.
 * DoCheckForUpdate loads and checks the feed, compares versions, and fills the dialog with release
 * notes that BuildReleaseHTML builds from every release newer than the running version.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;
using static SYTAREX.Services.Utility;
using SYTAREX.UI.Properties;
using SYTAREX.UI.Dialogs;
using static SYTAREX.Services.sytarexRegistry;

namespace SYTAREX.UI.WebUpdate
{
  public class sytarexWebUpdate
  {
    public Bitmap AppIcon = Resources.Download;
    public string ProductName = "";
    public string ProductVersion = "";
    public string XMLUpdateURL = "";
    public string SetupParameters = "";
    /// <summary>
    /// Name of the root attribute that holds the download location.
    /// </summary>
    public string UpdateDownloadAttribute = "URL";
    /// <summary>
    /// Passed to VersionNumber in both version comparisons in this class.
    /// </summary>
    public UpdateCompareLevel VersionCompare = UpdateCompareLevel.Revision;

    /// <summary>
    /// AppIcon and UpdateDownloadAttribute keep their defaults; assign them after construction to
    /// change them.
    /// </summary>
    public sytarexWebUpdate(string ProductName, string ProductVersion, string XMLUpdateURL, string SetupParameters, UpdateCompareLevel VersionCompare)
    {
      this.ProductName = ProductName;
      this.ProductVersion = ProductVersion;
      this.XMLUpdateURL = XMLUpdateURL;
      this.VersionCompare = VersionCompare;
      this.SetupParameters = SetupParameters;
    }

    public void AutoUpdateCheck(System.Windows.Forms.Form parent, int IntervalDays)
    {
      DateTime LastUpdate;
      try
      {
        // The date is stored as an OLE Automation date. The default "0" maps to the 1899 epoch, so
        // a first run always passes the interval test. A parse failure falls back to today, which
        // skips checks until the interval has passed.
        LastUpdate = DateTime.FromOADate(double.Parse(AppSetting.Load("LastAutoUpdate", "0")));
      }
      catch
      {
        LastUpdate = DateTime.Today;
      }

      // Example: last check 3 days ago with a 7-day interval gives 3 <= 7, so the method returns.
      // A URL containing "debug.xml" bypasses the limit.
      if (DateTime.Today.Subtract(LastUpdate).Days <= IntervalDays & !((XMLUpdateURL.Contains("debug.xml"))))
        return;

      // The date is saved before the check runs, so a failed or silent check still resets the
      // interval.
      AppSetting.Save("LastAutoUpdate", DateTime.Today.ToOADate().ToString());

      DoCheckForUpdate(parent, true);
    }

    /// <summary>
    /// Returns false when the feed fails to load, when no newer version exists, or when the dialog
    /// is dismissed. Silent suppresses the error and no-update messages.
    /// </summary>
    public bool CheckForUpdate(System.Windows.Forms.Control parent, bool Silent = false)
    {
      return DoCheckForUpdate(parent, Silent);
    }

    private bool DoCheckForUpdate(System.Windows.Forms.Control parent, bool Silent = false)
    {
      // load the XML update file
      XmlDocument doc = new XmlDocument();
      // With no resolver, external DTDs and entities referenced by the feed are not fetched.
      doc.XmlResolver = null;
      try
      {
        doc.Load(XMLUpdateURL);
      }
      // if there are any errors, then display and return silently
      catch (Exception E)
      {
        if (!Silent)
        {
          System.Windows.Forms.MessageBox.Show(string.Format("Unable to perform check for update:\n{0}", E.Message), "Check for Update", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        return false;
      }

      // double check the product name
      if (string.Compare(ProductName, doc.FirstChild.GetAttribute("ProductName", ""), true) != 0)
      {
        Exception E = new Exception("The specified Product Name does not match the Product Name in the XMLUpdateURL.");
        throw E;
      }

      // double check the product version
      if (!doc.FirstChild.GetAttribute("ProductVersion", "").Equals(doc.FirstChild.FirstChild.GetAttribute("Version", "")))
      {
        Exception E = new Exception("The current Product Version does not match the Release Version.");
        throw E;
      }

      using (frmWebUpdate oForm = new frmWebUpdate())
      {
        oForm.Text = string.Format("{0} Web Update", ProductName);
        oForm.AppIcon.Image = AppIcon;
        oForm.ProductName = ProductName;
        oForm.DownloadURL = doc.FirstChild.GetAttribute(UpdateDownloadAttribute, "");
        oForm.NextVersionSplash = doc.FirstChild.GetAttribute("NextVersionSplash", "");
        oForm.NextVersionURL = doc.FirstChild.GetAttribute("NextVersionURL", "");

        // An update is offered only when the feed version is strictly greater. Equal or older
        // versions show the no-update message, unless Silent is set.
        if (!(doc.FirstChild.GetAttribute("ProductVersion", "").VersionNumber(VersionCompare) > ProductVersion.VersionNumber(VersionCompare)))
        {
          if (!Silent)
          {
            oForm.SetNoUpdatesAvailable();
            oForm.ShowDialog(parent);
          }

          return false;
        }

        sytarexFileSpec urlFile = new sytarexFileSpec(oForm.DownloadURL);
        sytarexFileSpec exeFile = new sytarexFileSpec(Application.ExecutablePath);

        // Path.GetTempPath ends with a separator, so the URL's file name is appended directly.
        oForm.DownloadFileName = string.Format("{0}{1}", Path.GetTempPath(), urlFile.FullName);
        oForm.SetUpdateAvailable(BuildReleaseHTML(doc), "");

        SplashScreen.HideSplash();

        if (oForm.ShowDialog() == DialogResult.OK)
        {
          System.Diagnostics.Process p = new System.Diagnostics.Process();
          p.StartInfo.FileName = oForm.DownloadFileName;
          if (SetupParameters.Length > 0) p.StartInfo.Arguments = SetupParameters;
          p.Start();

          // The process ends with code -1 right after setup starts, so the return below it is not
          // reached.
          System.Environment.Exit(-1);
          return true;
        }
      }

      return false;
    }

    private string BuildReleaseHTML(XmlDocument doc)
    {
      StringBuilder H = new StringBuilder("<html>");
      H.AppendLine("<style>");
      H.AppendLine("<!--");
      H.AppendLine("body { font-family: Arial; font-size: 10pt; }");
      H.AppendLine("h1   { font-family: Arial; font-size: 14pt; color: #000080; font-weight: bold; margin-left:0; margin-right:0; margin-top:28 }");
      H.AppendLine("h2   { font-family: Arial; font-size: 10pt; color: #000080; font-weight: bold; margin-top:0; margin-bottom:4}");
      H.AppendLine("h3   { font-family: Arial; font-size: 10pt; color: #000080; font-weight: bold; margin-top:12; margin-bottom:4}");
      H.AppendLine("p    { font-family: Arial; font-size: 8pt; margin-top: 6; margin-bottom: 2 }");
      H.AppendLine("li   { margin-top: 2; margin-bottom: 2 }");
      H.AppendLine("ul   { margin-top: 2; margin-bottom: 2 }");
      H.AppendLine("ol   { margin-top: 2; margin-bottom: 2 }");
      H.AppendLine("tr   { font-family: Arial; font-size: 10pt }");
      H.AppendLine("-->");
      H.AppendLine("</style>");
      H.AppendLine("<body style=\"border: 1px solid #808080;\" \"borderStyle:'solid';\" \"borderWidth:0;\" bgcolor=\"#FFFFFF\">");

      // The loop casts each child of the root to XmlElement, so every child must be an element.
      foreach (XmlElement release in doc.FirstChild)
      {
        // Only releases newer than the running version at the compare level are listed, in feed
        // order.
        if (release.GetAttribute("Version").VersionNumber(VersionCompare) > ProductVersion.VersionNumber(VersionCompare))
        {
          string Title = "Version " + release.GetAttribute("Version");
          string D = release.GetAttribute("Date");
          if (D.Length > 0) Title = Title + " - " + D;

          H.AppendLine("<p><h2>" + Title + "</h2></p>");
          H.AppendLine("<ul>");
          // Each child of a release becomes one list item holding its inner text.
          foreach (XmlNode node in release.ChildNodes)
          {
            H.AppendLine("<li>" + node.InnerText + "</li>");
          }
          H.AppendLine("</ul>");
        }
      }

      H.Append("</html>");
      return H.ToString();
    }
  }
}
