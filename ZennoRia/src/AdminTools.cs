using System.Windows.Forms;
using System.Data.OleDb;

namespace ZennoRia
{
    /// <summary>
    /// Holds catalog maintenance helpers; the catalog file path comes from Common.CatalogFileSpec.
    /// </summary>
    static internal class AdminTools
    {
        internal static void ExportCatalogTablesToXml()
        {
            // The Jet 4.0 OleDb provider is 32-bit only, so this connection fails in a 64-bit
            // process.
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", Common.CatalogFileSpec());
            // The using block disposes the connection, which also closes it if it was opened.
            using (OleDbConnection dbc = new OleDbConnection(connStr))
            {
            }
        }

        /// <param name="dbc">The OleDb Connection to perform the ouery with.</param>
        /// <param name="TableName">Name of the table to extract.</param>
        /// <param name="XmlFilename">The name of the file to save the data to.</param>
        private static void ExportTableToXml(OleDbConnection dbc, string TableName, string XmlFilename)
        {
        }


    }
}
