/*
 * Defines the contract for a window that works on one beamset: it shows, closes and renders like a
 * form, loads and saves the beamset's properties, and refreshes calculated values, parameter
 * bounds and readout units.
 */
using ZennoRia.Controls.Misc_IU;
using ZennoRia.PA;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Controls;
using MiraRa;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.Modules.Visualizations;

namespace ZennoRia.UTObjects.PhasedArray
{
    interface IBeamForm
    {
        PABeamset Beamset { get; set; }
        bool Visible { get; set; }
        Point Location { get; set;  }

        // Control Methods
        void Show( IWin32Window owner );
        void Close();
        void RequestRender();

        void LoadBeamsetProperties();
        void SaveBeamsetProperties();

        void UpdateCalculatedProperties();
        void UpdateParameterBounds();
        void UpdateReadoutUnits();
        void UpdateReadoutUnits( Control Parent );
    }
}
