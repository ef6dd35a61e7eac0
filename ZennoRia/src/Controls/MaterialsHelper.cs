/*
 * Builds lists of Material from two XML sources: the built-in materials document held by
 * MiraRa.StaticReference, and a per-user file in the application data folder. The load and merge
 * methods turn each MATERIAL element they find into a Material. SaveUserMaterials writes the list
 * back to the same user file under a UserMaterials root, so a saved list reloads through
 * LoadUserMaterials.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace ZennoRia.Controls
{
    public class MaterialsHelper : List<Material> 
    {
        #region Public Methods
        public static MaterialsHelper LoadUserMaterials()
        {
            // A missing file is not treated as an error and yields an empty list. A file that
            // exists but is not well-formed XML makes XmlDocument.Load throw.
            if (!File.Exists(GetUserMaterialsFileName()))
                return new MaterialsHelper(); // No file so return empty system

            XmlDocument doc = new XmlDocument();
            doc.Load(GetUserMaterialsFileName());

            MaterialsHelper msys = new MaterialsHelper();
            

            foreach (XmlElement node in doc.SelectNodes("//MATERIAL"))
                msys.Add(new Material(node));

            return msys;
        }

        public static MaterialsHelper GetSystemMaterialsList()
        {
            XmlDocument doc = MiraRa.StaticReference.Materials;
            

            MaterialsHelper msys = new MaterialsHelper();


            foreach (XmlElement node in doc.SelectNodes("//MATERIAL"))
                msys.Add(new Material(node));

            return msys;
        }

        public static MaterialsHelper GetMergedMaterialsList()
        {
            // Starts from the PIECE materials rather than the full system list, then appends the
            // user materials after them. Entries with the same name are not merged, so both copies
            // appear in the result.
            MaterialsHelper msys = GetPieceMaterialsList();
            if (File.Exists(GetUserMaterialsFileName()))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetUserMaterialsFileName());
                // Add in existing user materials
                foreach (XmlElement node in doc.SelectNodes("//MATERIAL"))
                    msys.Add(new Material(node));
            }
            return msys;
        }

        public static MaterialsHelper GetPieceMaterialsList()
        {
            XmlDocument doc = MiraRa.StaticReference.Materials;

            MaterialsHelper msys = new MaterialsHelper();

            // Enumerates the child nodes of the PIECE element beneath the document's first child,
            // so only materials listed under PIECE are returned.
            foreach (XmlElement node in doc.FirstChild. SelectSingleNode("PIECE"))
                msys.Add(new Material(node));

            return msys;
        }

        static String GetUserMaterialsFileName()
        {
            return String.Format("{0}\\BeamToolUserMaterials.xml", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        }

        public void SaveUserMaterials()
        {
            // Create the xmldoc

            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("UserMaterials");
            doc.AppendChild(root);
            
            foreach (Material material in this)
                root.AppendChild(material.XMLNode(doc));

            // Overwrites any existing user file with exactly the materials currently in this list.
            doc.Save(GetUserMaterialsFileName());
        }
        #endregion
    }
}
