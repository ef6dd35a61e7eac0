/*
 * Shows the probe's front position, front Y and side position in three SpinSliders and hosts a
 * ProbePropertiesPopup as its popover content. UpdateReadouts copies these values from the probe
 * and refreshes the popup. It runs on the probe's ValueChanged event and again after the popover
 * closes.
 */
using System.Linq;
using System.Windows.Forms;

using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using ZennoRia.Properties;
using ZennoRia.UTObjects.Base;

namespace ZennoRia.UTObjects.Base
{
    public partial class ProbeReadoutPanel : ProbePanel
    {

        

        public ProbeReadoutPanel()
        {
            InitializeComponent();
        }


        public override void UpdateReadouts()
        {
            if (Probe == null) return;

            valFrontPosition.Value = Probe.FrontPosition;
            valFrontY.Value = Probe.FrontY;
            valSidePosition.Value = Probe.SidePosition;

            // Reading ProbeProperties may load the popup content the first time it is used.
            ProbeProperties.UpdateReadout();
        }



        #region OnEvents

        protected override void OnBeforePopoverOpen()
        {
            base.OnBeforePopoverOpen();

            // Other probe property popovers are closed before this one opens, and its readout is
            // refreshed to the current values.
            Controller.CloseProbePropertyPopovers();
            (Content as ProbePropertiesPopup).UpdateReadout();
        }

        /// <summary>
        /// Invoked after the popover has closed.
        /// </summary>
        protected override void OnAfterPopoverClosed()
        {
            base.OnAfterPopoverClosed();
            UpdateReadouts();
        }

        /// <summary>
        /// Invoked after the content has been loaded from Item
        /// </summary>
        protected override void OnContentLoad()
        {
            base.OnContentLoad();
            ProbeProperties.LoadProbe();
        }

        #endregion

        #region Events

        private void infoTip_PopupOpening(InfoTip sender)
        {
            // Cleared first so each opening rebuilds the tip instead of adding to the old entries.
            sender.Clear();
            Probe.BuildInfoTip(sender);
        }

        #endregion

        public override void UpdateReadoutUnits()
        {
            base.UpdateReadoutUnits();

            ProbeProperties.UpdateReadoutUnits();
        }

        /// <summary>
        /// Content is loaded lazily on first access and given the probe only then; later reads
        /// return the same cached popup.
        /// </summary>
        protected internal ProbePropertiesPopup ProbeProperties { get { if (_content == null) { LoadContents(); (_content as ProbePropertiesPopup).Probe = _probe; } return (ProbePropertiesPopup)_content; } }


    }
}
