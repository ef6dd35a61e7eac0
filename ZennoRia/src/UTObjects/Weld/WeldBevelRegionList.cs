using System;
using System.ComponentModel;

using Drawing = System.Drawing;
using Windows = System.Windows.Forms;

using SYTAREX.UI;

using ZennoRia.UTObjects.Weld.Regions;

namespace ZennoRia.UTObjects.Weld
{
    /// <summary>
    /// Turns the regions of an esgAdvancedWeldBevel into a vertical stack of parameter controls,
    /// one per region, and rebuilds a bevel from that stack. SetWeld fills the stack and GetWeld or
    /// UpdateWeld read it back in the same top-to-bottom order, so the Controls collection is the
    /// only state shared between them. Edits, deletes and moves in any child control are passed on
    /// through the single ParameterChanged event. Every child is expected to be a
    /// WeldBevelRegionParams, because the read-back methods cast each one to that type.
    /// </summary>
    public class WeldBevelRegionList : Windows.Panel
    {
        #region Events
        public event SimpleEventHandler ParameterChanged;
        #endregion

        #region Components
        private IContainer _components = new Container();
        #endregion

        #region Constructors
        public WeldBevelRegionList()
        {
            // Double buffering with all painting done in WM_PAINT limits flicker while the stacked
            // children redraw, and ResizeRedraw repaints the whole panel on each resize.
            this.SetStyle(
                  Windows.ControlStyles.ResizeRedraw
                | Windows.ControlStyles.SupportsTransparentBackColor
                | Windows.ControlStyles.AllPaintingInWmPaint
                | Windows.ControlStyles.OptimizedDoubleBuffer
                , true);

            InitializeComponent();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from the finalizer path,
            // before the base panel releases its own resources.
            if (disposing && (_components != null))
                _components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "BevelComponentParams";
            this.Size = new System.Drawing.Size(350, 81);
            this.ResumeLayout(false);
        }
        #endregion

        #region Region Helper Methods
        public void ClearRegions()
        {
            this.Controls.Clear();
        }

        /// <summary>
        /// Docking to Top and then calling BringToFront puts each new control at index 0 and places
        /// it below the controls added before it. For example, after a top cap and then a root, the
        /// root is at index 0 and the cap at index 1, and the cap is shown above the root. The
        /// height limit starts at the subject piece thickness until MaxParamHeightValue changes it.
        /// </summary>
        private void AddRegion(WeldBevelRegion region)
        {
            WeldBevelRegionParams ui = region.GetParamUI();
            ui.Text = region.Name;
            ui.MaxHeightValue = Document.SubjectPiece.Thickness;
            ui.ParameterChanged += new SimpleEventHandler(RegionParameterChanged);
            ui.DeleteClicked += new SimpleEventHandler(RegionDeleteClicked);
            ui.MoveUpClicked += new SimpleEventHandler(RegionUpClicked);
            ui.MoveDownClicked += new SimpleEventHandler(RegionDownClicked);
            ui.Dock = Windows.DockStyle.Top;
            this.Controls.Add(ui);
            ui.BringToFront();
        }

        private void RegionParameterChanged(object sender)
        {
            if (this.ParameterChanged != null)
                ParameterChanged(sender);
        }

        /// <summary>
        /// The control is removed only if it is a child of this panel, but ParameterChanged is
        /// raised either way.
        /// </summary>
        private void RegionDeleteClicked(object sender)
        {
            foreach (Windows.Control c in this.Controls)
                if (c == (Windows.Control)sender)
                {
                    this.Controls.Remove((Windows.Control)sender);
                    break;
                }

            RegionParameterChanged(sender);
        }

        /// <summary>
        /// Moving down means going to a lower index, nearer the front. Index 0 is already at the
        /// bottom, and -1 means the sender is not a child, so both cases return. The move happens
        /// only when the neighbour has the same control type, so a fill can change places only with
        /// another fill and the order of region kinds stays fixed.
        /// </summary>
        private void RegionDownClicked(object sender)
        {
            var senderIndex = this.Controls.IndexOf((Windows.Control)sender);
            if (senderIndex < 1)
                return;
            var toIndex = senderIndex - 1;
            if (sender.GetType() != this.Controls[toIndex].GetType()) return;

            this.Controls.SetChildIndex((Windows.Control)sender, toIndex);
            RegionParameterChanged(sender);
        }

        /// <summary>
        /// This mirrors RegionDownClicked. The highest index is the top of the stack, so that
        /// control cannot move further up, and again only neighbours of the same type are swapped.
        /// </summary>
        private void RegionUpClicked(object sender)
        {
            var senderIndex = this.Controls.IndexOf((Windows.Control)sender);
            if (senderIndex >= this.Controls.Count - 1)
                return;
            var toIndex = senderIndex + 1;
            if (sender.GetType() != this.Controls[toIndex].GetType()) return;

            this.Controls.SetChildIndex((Windows.Control)sender, toIndex);
            RegionParameterChanged(sender);
        }

        /// <summary>
        /// The stack is cleared first, so calling this again replaces the regions instead of adding
        /// to them. Regions are added from top cap down to bottom cap, and any null slot or list is
        /// skipped.
        /// </summary>
        public void SetWeld(esgAdvancedWeldBevel weld)
        {
            ClearRegions();

            if (weld.TopCap != null) AddRegion(weld.TopCap);
            if (weld.UpperFill != null) AddRegion(weld.UpperFill);
            if (weld.Fills != null) foreach (var region in weld.Fills) AddRegion(region);
            if (weld.HotPass != null) AddRegion(weld.HotPass);
            if (weld.Root != null) AddRegion(weld.Root);
            if (weld.RootFills != null) foreach (var region in weld.RootFills) AddRegion(region);
            if (weld.KFill != null) AddRegion(weld.KFill);
            if (weld.OffsetFill != null) AddRegion(weld.OffsetFill);
            if (weld.BottomCap != null) AddRegion(weld.BottomCap);
        }

        /// <summary>
        /// Walking from the highest index down to 0 visits the controls top to bottom, so the fills
        /// and root fills lists keep their on-screen order. If a single slot kind appears more than
        /// once, the last one visited, which is the lowest on screen, wins.
        /// </summary>
        public esgAdvancedWeldBevel GetWeld()
        {
            WeldBevelRegionUpperFill upperFill = null;
            var fills = new System.Collections.Generic.List<WeldBevelRegionFill>();
            WeldBevelRegionHotPass hotPass = null;
            WeldBevelRegionRoot root = null;
            var rootFills = new System.Collections.Generic.List<WeldBevelRegionRootFill>();
            WeldBevelRegionKFill kFill = null;
            WeldBevelRegionOffsetFill offsetFill = null;
            WeldBevelRegionCap topCap = null;
            WeldBevelRegionCap botCap = null;

            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                // This cast throws if any child is not a WeldBevelRegionParams.
                WeldBevelRegionParams param = (WeldBevelRegionParams)this.Controls[i];
                if (param is WeldBevelRegionParamsUpperFill)
                    upperFill = (WeldBevelRegionUpperFill)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsFill)
                    fills.Add((WeldBevelRegionFill)param.WeldBevelRegion);
                else if (param is WeldBevelRegionParamsHotPassVType)
                    hotPass = (WeldBevelRegionHotPassVType)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsHotPassJType)
                    hotPass = (WeldBevelRegionHotPassJType)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsRoot)
                    root = (WeldBevelRegionRoot)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsRootFill)
                    rootFills.Add((WeldBevelRegionRootFill)param.WeldBevelRegion);
                else if (param is WeldBevelRegionParamsKFill)
                    kFill = (WeldBevelRegionKFill)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsOffsetFill)
                    offsetFill = (WeldBevelRegionOffsetFill)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsCap)
                {
                    var capParams = (WeldBevelRegionParamsCap)param;
                    if (capParams.Type == WeldBevelRegionCap.CapTypes.Top)
                        topCap = (WeldBevelRegionCap)capParams.WeldBevelRegion;
                    else if (capParams.Type == WeldBevelRegionCap.CapTypes.Bottom)
                        botCap = (WeldBevelRegionCap)capParams.WeldBevelRegion;
                }
            }

            // Now return the correct weldbevel ...
            if (kFill != null)
                return new esgAdvancedWeldBevel(kFill, topCap, botCap);
            else if (offsetFill != null)
                return new esgAdvancedWeldBevel(offsetFill, topCap, botCap);
            if (upperFill == null)
                return null;

            return new esgAdvancedWeldBevel(upperFill, hotPass, root, fills, rootFills, topCap, botCap);
        }

        /// <summary>
        /// This keeps the same weld object and rewrites its slots in place. Every slot is reset
        /// first, so regions deleted from the stack do not survive. The fill lists are replaced
        /// with new lists rather than cleared, so any list the caller still holds is left as it
        /// was. The top-to-bottom walk and the rule that the last control wins match GetWeld.
        /// </summary>
        public void UpdateWeld(esgAdvancedWeldBevel weld)
        {
            weld.UpperFill = null;
            weld.Fills = new System.Collections.Generic.List<WeldBevelRegionFill>();
            weld.HotPass = null;
            weld.Root = null;
            weld.RootFills = new System.Collections.Generic.List<WeldBevelRegionRootFill>();
            weld.KFill = null;
            weld.OffsetFill = null;
            weld.TopCap = null;
            weld.BottomCap = null;

            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                WeldBevelRegionParams param = (WeldBevelRegionParams)this.Controls[i];
                if (param is WeldBevelRegionParamsUpperFill)
                    weld.UpperFill = (WeldBevelRegionUpperFill)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsFill)
                    weld.Fills.Add((WeldBevelRegionFill)param.WeldBevelRegion);
                else if (param is WeldBevelRegionParamsHotPassVType)
                    weld.HotPass = (WeldBevelRegionHotPassVType)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsHotPassJType)
                    weld.HotPass = (WeldBevelRegionHotPassJType)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsRoot)
                    weld.Root = (WeldBevelRegionRoot)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsRootFill)
                    weld.RootFills.Add((WeldBevelRegionRootFill)param.WeldBevelRegion);
                else if (param is WeldBevelRegionParamsKFill)
                    weld.KFill = (WeldBevelRegionKFill)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsOffsetFill)
                    weld.OffsetFill = (WeldBevelRegionOffsetFill)param.WeldBevelRegion;
                else if (param is WeldBevelRegionParamsCap)
                {
                    var capParams = (WeldBevelRegionParamsCap)param;
                    if (capParams.Type == WeldBevelRegionCap.CapTypes.Top)
                        weld.TopCap = (WeldBevelRegionCap)capParams.WeldBevelRegion;
                    else if (capParams.Type == WeldBevelRegionCap.CapTypes.Bottom)
                        weld.BottomCap = (WeldBevelRegionCap)capParams.WeldBevelRegion;
                }
            }                    
        }

        /// <summary>
        /// This property can only be set. It pushes a new height limit to every region control and
        /// skips any child that is not a WeldBevelRegionParams.
        /// </summary>
        public float MaxParamHeightValue
        {
            set
            {
                foreach (Windows.Control c in this.Controls)
                {
                    if (!(c is WeldBevelRegionParams)) continue;
                    WeldBevelRegionParams param = (WeldBevelRegionParams)c;
                    param.MaxHeightValue = value;
                }
            }
        }
        #endregion        
    }
}
