/*
 * Turns an object into HTML by reflection. BuildObjectTable writes a template table with one row
 * per public property and field, each holding a [[Name]] marker. FillHTML replaces such markers in
 * any HTML with the object's formatted member values, gathered once by CreatePropertyList. The
 * CompanyLogo field becomes an img tag pointing at CompanyLogoPath, so CopyCompanyLogo must run
 * first for that image to exist on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SYTAREX.UI.HTML;

namespace ZennoRia.Reporting
{
    public class ReportService
    {
        /// <summary>
        /// The returned HTML is a template: feeding it back to FillHTML with an object of the same
        /// type fills the second column of each row.
        /// </summary>
        public static string BuildObjectTable(object SourceObject)
        {
            Type sourceType = SourceObject.GetType();

            HTMLBuilder html = new HTMLBuilder();
            html.H3(sourceType.Name);
            html.Table();

            // Each row pairs the member name with its own marker, so a property X yields a row
            // with the cells "X" and "[[X]]".
            foreach (var pi in sourceType.GetProperties())
            {
                html.TableRow();
                html.TableCell(pi.Name);
                html.TableCell("[[" + pi.Name + "]]");
                html.TableRow_();
            }

            foreach (var fi in sourceType.GetFields())
            {
                html.TableRow();
                html.TableCell(fi.Name);
                html.TableCell("[[" + fi.Name + "]]");
                html.TableRow_();
            }
            html.Table_();

            return html.ToString();
        }

        /// <summary>
        /// Markers whose name is not a member of the object are written back unchanged, so a second
        /// pass with another object can still fill them.
        /// </summary>
        public static string FillHTML(string sourceHTML, object sourceObject)
        {
            if (sourceObject == null) return "";

            //get data
            var propertyList = CreatePropertyList(sourceObject);

            //replace markers
            int startIndex = 0;
            int foundIndex = 0;

            StringBuilder stringBuilder = new StringBuilder(sourceHTML.Length);

            bool eof = false;
            while (eof == false)
            {
                // FindNextTag returns "" when no complete "[[...]]" remains, which ends the loop;
                // an unclosed "[[" is then copied verbatim with the tail.
                string tag = FindNextTag(sourceHTML, startIndex, ref foundIndex);
                if (tag == "")
                    eof = true;
                else
                {
                    // Copies the plain text between the previous marker's end and this marker's
                    // start.
                    stringBuilder.Append(sourceHTML.Substring(startIndex, foundIndex - startIndex));

                    if (propertyList.ContainsKey(tag))
                    {
                        var value = propertyList[tag];
                        // Each CRLF pair in the value becomes an HTML line break, so multi-line
                        // text keeps its breaks when rendered.
                        value = value.Replace("\r\n", "<BR>");

                        stringBuilder.Append(value);
                    }
                    else
                        stringBuilder.Append("[[" + tag + "]]");

                    // The "[[" and "]]" add four characters: in "a[[X]]b" the tag is found at 1,
                    // so the next scan starts at 1 + 1 + 4 = 6, at "b".
                    startIndex = foundIndex + tag.Length + 4;
                    eof = (startIndex >= sourceHTML.Length);
                }
            }

            //append last part
            stringBuilder.Append(sourceHTML.Substring(startIndex, sourceHTML.Length - startIndex));

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the name-to-text lookup for FillHTML; properties are read first, so when a field
        /// shares a property's name the property's value is kept.
        /// </summary>
        private static Dictionary<string, string> CreatePropertyList(object sourceObject)
        {
            var propertyList = new Dictionary<string, string>();
            var sourceType = sourceObject.GetType();

            foreach (var propertyInfo in sourceType.GetProperties())
            {
                object valueObject = null;

                // Indexed properties get an argument array of the required length, and a failing
                // read only logs and skips that member.
                var indexerCount = propertyInfo.GetIndexParameters().Length;
                if (indexerCount > 0)
                    valueObject = new object[indexerCount];

                try
                {
                    var value = propertyInfo.GetValue(sourceObject, (object[])valueObject);
                    if (propertyList.ContainsKey(propertyInfo.Name) == false)
                        propertyList.Add(propertyInfo.Name, FormatValue(value));
                }
                catch (Exception)
                {
                    Console.WriteLine("Unable to get property value: " + propertyInfo.Name);
                }
            }

            foreach (var fieldInfo in sourceType.GetFields())
            {
                // The field's own value is never read; the marker is filled with an img tag whose
                // source is the shared temp-file path.
                if (fieldInfo.Name == "CompanyLogo")
                    propertyList.Add("CompanyLogo", "<img src=\"" + CompanyLogoPath + "\" />");
                else
                {
                    var value = fieldInfo.GetValue(sourceObject);
                    if (propertyList.ContainsKey(fieldInfo.Name) == false)
                        propertyList.Add(fieldInfo.Name, FormatValue(value));
                }
            }

            return propertyList;
        }

        private static string FindNextTag(string text, int startIndex, ref int foundIndex) // [[xxxyyy]] -> xxxyyy
        {
            // The "]]" search starts at tagStart, so "[[]]" gives an empty tag, which the caller
            // reads the same as no marker found.
            int tagStart = text.IndexOf("[[", startIndex);
            if (tagStart == -1) return ""; //not found

            int tagEnd = text.IndexOf("]]", tagStart);
            if (tagEnd == -1) return ""; //not found

            string tag = text.Substring(tagStart + 2, tagEnd - tagStart - 2);
            foundIndex = tagStart;
            return tag;
        }

        private static string FormatValue(object value)
        {
            if (value == null) return "";

            // Colors are turned into an HTML color string rather than their ToString text.
            if (value is System.Drawing.Color)
                return System.Drawing.ColorTranslator.ToHtml((System.Drawing.Color)value);

            string sText = value.ToString();

            //format numbers to 2 decimals max
            double dumb;
            // Any non-string value whose text parses as a double in the current culture is
            // rounded to at most 2 decimals. "3.14159" becomes "3.14" and "2.50" becomes "2.5".
            if (!(value is string) && double.TryParse(sText, out dumb))
                sText = dumb.ToString("0.##");

            return sText;
        }

        /// <summary>
        /// The path is rebuilt on each read but is always the same file in the temp folder, so
        /// every report shares one logo copy.
        /// </summary>
        public static string CompanyLogoPath
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), "CompanyLogo.png");
            }
        }

        public static string CopyCompanyLogo()
        {
            var image = Document.DrawingInfo.CompanyLogo;
            var outFile = CompanyLogoPath;
            var DefaultCompanyLogo = Controller.ReportTemplatePath() + "DefaultCompanyLogo.png";
            var staticDefaultFile = Controller.ReportTemplatePath() + "Eclipse.png";

            // Any failure is only printed to the debug output, and the path is returned anyway, so
            // the file may be missing.
            try
            {
                //delete cached copy
                if (File.Exists(outFile))
                {
                    FileInfo fileInfo = new FileInfo(outFile);
                    // The read-only flag is cleared first because deleting a read-only file
                    // throws.
                    fileInfo.IsReadOnly = false;
                    fileInfo.Delete();
                }

                //copy CompanyLogo from database
                if (image.Image != null)
                    image.FileSave(outFile);
                //else copy DefaultCompanyLogo from program directory
                else if (File.Exists(DefaultCompanyLogo))
                    File.Copy(DefaultCompanyLogo, outFile, true);
                //copy static default from program directory
                else if (File.Exists(staticDefaultFile))
                    File.Copy(staticDefaultFile, outFile, true);
                //else Clear company logo (this will result in a broken link)
                else
                    File.Delete(outFile);

                //reset file attributes
                if (File.Exists(outFile))
                {
                    FileInfo fileInfo = new FileInfo(outFile);
                    // Normal attributes keep a copied read-only flag from blocking the next call's
                    // delete.
                    fileInfo.Attributes = FileAttributes.Normal;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print("Unable to CopyCompanyLogo: " + e.Message);
            }

            return CompanyLogoPath;
        }
    }
}
