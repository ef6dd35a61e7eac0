/*
 * Adds a 200×150 preview picture box to an extended open-file dialog. Whenever the selected path
 * changes, it shows the image stored as base64 in the "Preview" attribute of the XML document's
 * first child node, for .ebwk files only. Other files, and any load error, clear the preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SYTAREX.UI.Plastic;
using System.Xml;
using SYTAREX.Services;

namespace ZennoRia.Controls
{
    public class OpenFileDialogPreview : SYTAREX.UI.Popups.OpenFileDialogEx
    {
        private PictureBox picPreview;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public OpenFileDialogPreview()
        {
            InitializeComponent();
        }
        public override void OnFileNameChanged(string FilePath)
        {
            // The extension check is case-insensitive. Any previous image is disposed before a new
            // one is loaded, so bitmaps are not left for the finalizer.
            if (FilePath.ToLower().EndsWith(".ebwk"))
            {
                if (picPreview.Image != null)
                    picPreview.Image.Dispose();

                try
                {
                    XmlDocument oXmlDocument = new XmlDocument();
                    // Without a resolver, external DTDs and entities referenced by the selected
                    // file are not fetched.
                    oXmlDocument.XmlResolver = null;
                    oXmlDocument.Load(FilePath);
                    picPreview.Image = SYTAREX.Services.sytarexXML.BitmapFromBase64(SYTAREX.Services.sytarexXML.GetAttribute(oXmlDocument.FirstChild, "Preview"));
                }
                catch (Exception)
                {
                    // Unreadable XML, a missing attribute or bad base64 all end here, leaving the
                    // box empty rather than throwing out of the dialog.
                    if(picPreview.Image != null)
                        picPreview.Image.Dispose();
                    picPreview.Image = null;
                }
            }
            else
            {
                if (picPreview.Image != null)
                    picPreview.Image.Dispose();
                picPreview.Image = null;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPreview.Location = new System.Drawing.Point(3, 36);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(200, 150);
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // OpenFileDialogPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.picPreview);
            this.Name = "OpenFileDialogPreview";
            this.Size = new System.Drawing.Size(208, 198);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
