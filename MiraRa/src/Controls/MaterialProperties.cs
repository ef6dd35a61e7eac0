/*
 * Shows and edits a graphic's material name and its long and shear velocities in three text boxes.
 * LoadGeometry binds the esgGraphic and must run before UpdateGeometry or a material menu click,
 * because both write the box values back into it. A clicked menu item's XmlElement Tag supplies
 * three attributes, which are pushed to the graphic before Changed is raised.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa.Controls
{
    public partial class MaterialProperties: UserControl
    {
        esgGraphic _geometry;
        public SimpleEventHandler Changed;


        public MaterialProperties()
        {
            InitializeComponent();
        }

        public void LoadGeometry(esgGraphic geometry)
        {
            _geometry = geometry;
            txtVelocityLong.Text = geometry._VelocityLong.ToString();
            txtVelocityShear.Text = geometry._VelocityShear.ToString();
            txtName.Text = geometry._MaterialName;
        }


        public void OnMaterialClicked(object Sender, EventArgs E)
        {
            XmlElement Model = (XmlElement)(Sender as ToolStripMenuItem).Tag;
            txtVelocityLong.Text = Model.GetAttribute("LongVelocity");
            txtVelocityShear.Text = Model.GetAttribute("ShearVelocity");
            txtName.Text = Model.GetAttribute("_Name");
            UpdateGeometry();

            if (Changed !=null)
                Changed(this);
        }

        public void UpdateGeometry()
        {
            _geometry._MaterialName = txtName.Text;
            _geometry._VelocityLong = SafeDataCaster.ToFloat(txtVelocityLong.Text, 0f);
            _geometry._VelocityShear = SafeDataCaster.ToFloat(txtVelocityShear.Text, 0f); 
        }

        /// <summary>
        /// LoadInfo only refills the boxes; the graphic changes the next time UpdateGeometry runs.
        /// </summary>
        public void LoadInfo(MaterialInfo Info)
        {
            txtName.Text = Info.MaterialName;
            txtVelocityLong.Text = Info.VelocityLong.ToString();
            txtVelocityShear.Text = Info.VelocityShear.ToString();
        }
    }
}
