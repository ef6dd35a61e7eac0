/*
 * Shows a velocity grid under a button bar; on load the grid fills the space the top-docked bar
 * leaves.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZennoRia.Controls.Misc_IU.UserVelocityTable
{
    public partial class UserVelocities : UserControl
    {
        public UserVelocities()
        {
            InitializeComponent();
        }

        private void UserVelocities_Load(object sender, EventArgs e)
        {
            this.gridVelocities.Dock = DockStyle.Fill;
        }
    }
}
