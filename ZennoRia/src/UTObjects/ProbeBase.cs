/*
 * Holds a probe's placement, display flags, transducer and wedge, and the lifetime of its
 * properties form, leaving rendering, beamsets and cloning to subclasses. Placement lives in
 * protected fields behind properties that raise ValueChanged only when a value actually changes
 * and DisableUpdates is off. Reading Wedge calls PlaceWedge first, so a subclass can move its
 * wedge to the current position before it is used. ShowProbeProperties asks the subclass to create
 * the form, then fills and shows it. PopulateXMLNode and ParseXMLNode use the same attribute
 * names, and subclasses extend both by calling base.
 */
using System;
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.PA;

namespace ZennoRia.UTObjects
{
    /// <summary>
    /// Parameterless; used both by ValueChanged and by the properties form's ProbeValueChanged.
    /// </summary>
    public delegate void ProbeValueChangedHandler();

    /// <summary>
    /// A probe on the piece: a transducer, usually on a wedge, placed in the side view by its front
    /// position and height and in the top view by its side position. Position setters raise
    /// ValueChanged unless DisableUpdates is set.
    /// </summary>
    public abstract class ProbeBase : IDisposable
    {
        /// <summary>
        /// Relative to the piece index; see FrontPositionWithOffset.
        /// </summary>
        protected float _frontPosition = -20f;
        protected float _frontY;
        protected float _sidePosition;
        protected float _offsetAngle;
        protected bool _mirrored;
        protected ProbePinModes _pinMode = ProbePinModes.PinNone;
        protected ProbeWedgeModes _wedgeMode = ProbeWedgeModes.Wedge;

        protected internal TransducerBase _Transducer;
        protected internal WedgeBase _Wedge;
        /// <summary>
        /// Null until a LoadProbePropertiesForm override creates it, and null again after
        /// CloseProbePropertiesForm.
        /// </summary>
        protected PAProbePropertiesForm _propertiesForm;

        public string Name = "";
        /// <summary>
        /// A fresh GUID per instance; Copy leaves it alone, while ParseXMLNode replaces it when the
        /// attribute is present.
        /// </summary>
        public string ID = Guid.NewGuid().ToString();
        public bool IsSelected;
        /// <summary>
        /// Suppresses only the event; setters still store their values.
        /// </summary>
        public bool DisableUpdates;
        public bool DisplayOnDrawing = true;
        public bool RenderHighTemp;
        public bool ShowProbeLabel = true;
        public bool ShowDimsWedge;
        public bool ShowWedgePartNumber;
        public bool ShowTransducerPartNumber;
        public bool ShowDimPosition;

        public event ProbeValueChangedHandler ValueChanged;

        protected void OnValueChanged()
        {
            if (!DisableUpdates && ValueChanged != null) ValueChanged();
        }

        #region Position

        public float FrontPosition
        {
            get { return _frontPosition; }
            // The exact float comparison means that assigning the current value raises nothing.
            set { if (_frontPosition == value) return; _frontPosition = value; OnValueChanged(); }
        }

        public float FrontY
        {
            get { return _frontY; }
            set { if (_frontY == value) return; _frontY = value; OnValueChanged(); }
        }

        public float SidePosition
        {
            get { return _sidePosition; }
            set { if (_sidePosition == value) return; _sidePosition = value; OnValueChanged(); }
        }

        public float OffsetAngle
        {
            get { return _offsetAngle; }
            set { if (_offsetAngle == value) return; _offsetAngle = value; OnValueChanged(); }
        }

        public bool Mirrored
        {
            get { return _mirrored; }
            set { if (_mirrored == value) return; _mirrored = value; OnValueChanged(); }
        }

        public ProbePinModes PinMode
        {
            get { return _pinMode; }
            set { if (_pinMode == value) return; _pinMode = value; OnValueChanged(); }
        }

        public ProbeWedgeModes WedgeMode
        {
            get { return _wedgeMode; }
            set { if (_wedgeMode == value) return; _wedgeMode = value; OnValueChanged(); }
        }

        /// <summary>
        /// Front position measured from the piece index.
        /// </summary>
        public float FrontPositionWithOffset
        {
            // For example, a front position of -20 on a piece whose index is 100 gives 80; this
            // reads Document.SubjectPiece on every call.
            get { return _frontPosition + Document.SubjectPiece.Index; }
        }

        /// <summary>
        /// 1 when the probe faces +X, -1 when mirrored.
        /// </summary>
        public int Flip
        {
            // Used as a sign multiplier on distances and angles.
            get { return _mirrored ? -1 : 1; }
        }

        /// <summary>
        /// The same state as Mirrored, exposed under a second name.
        /// </summary>
        public bool WedgeMirrored
        {
            get { return _mirrored; }
        }

        public bool HasWedge
        {
            // Any wedge mode other than Wedge reports no wedge.
            get { return _wedgeMode == ProbeWedgeModes.Wedge; }
        }

        public bool IsIDPinned
        {
            // A PinID probe on a piece that is not axial still returns false.
            get { return Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && _pinMode == ProbePinModes.PinID; }
        }

        #endregion

        public TransducerBase Transducer { get { return _Transducer; } }
        /// <summary>
        /// PlaceWedge runs on every read; code that uses _Wedge directly skips it.
        /// </summary>
        public WedgeBase Wedge { get { PlaceWedge(); return _Wedge; } }

        /// <summary>
        /// Brings the wedge to the probe's current position, for wedges that keep one of their own.
        /// </summary>
        protected virtual void PlaceWedge()
        {
        }

        public abstract ProbeBase Clone();

        /// <summary>
        /// Takes the name, placement and display settings of Source; the ID stays this probe's own.
        /// </summary>
        public void Copy(ProbeBase Source)
        {
            Name = Source.Name;
            // Fields are written directly, so ValueChanged is not raised; the transducer and wedge
            // are not copied here.
            _frontPosition = Source._frontPosition;
            _frontY = Source._frontY;
            _sidePosition = Source._sidePosition;
            _offsetAngle = Source._offsetAngle;
            _mirrored = Source._mirrored;
            _pinMode = Source._pinMode;
            _wedgeMode = Source._wedgeMode;
            DisplayOnDrawing = Source.DisplayOnDrawing;
            RenderHighTemp = Source.RenderHighTemp;
            ShowProbeLabel = Source.ShowProbeLabel;
            ShowDimsWedge = Source.ShowDimsWedge;
            ShowWedgePartNumber = Source.ShowWedgePartNumber;
            ShowTransducerPartNumber = Source.ShowTransducerPartNumber;
            ShowDimPosition = Source.ShowDimPosition;
        }

        public virtual void Delete()
        {
            CloseProbePropertiesForm();
        }

        public virtual void Dispose()
        {
            CloseProbePropertiesForm();
        }

        private void CloseProbePropertiesForm()
        {
            // Once the field is cleared, further calls return at once.
            if (_propertiesForm == null) return;
            _propertiesForm.Close();
            // Dispose follows Close, so the form is released even when its closing handler cancels
            // the close and only hides it.
            _propertiesForm.Dispose();
            _propertiesForm = null;
        }

        #region Rendering

        /// <summary>
        /// The probe alone, as drawn in the probe previews.
        /// </summary>
        public virtual void RenderPreview(esgLayer Layer)
        {
            // Simple is true, so a subclass can leave out dimensions and other extras.
            RenderSideView(Layer, true);
        }

        public abstract void RenderSideView(esgLayer Layer, bool Simple = false);
        public abstract void RenderTopView(esgLayer Layer);
        public abstract void AddBeamsetsToDrawing(esgLayer layerBeams);

        public virtual esgLine TransducerBaseLine()
        {
            return Transducer.TransducerBaseline();
        }

        public virtual esgPoint TransducerBaseNormalVector()
        {
            return Transducer.TransducerBaseLineNormalVector();
        }

        /// <summary>
        /// The water between the transducer face and the piece for immersion probes: the face
        /// dropped straight down onto the top of the piece border.
        /// </summary>
        public esgPolygon GetImmersionSpace(esgGraphic pieceBorder)
        {
            esgLine face = TransducerBaseLine();
            // The polygon runs face start, face end, then straight to this top; a face from (10,5)
            // to (20,5) with a top of 0 gives (10,5), (20,5), (20,0), (10,0).
            double top = pieceBorder.MBR().Top;
            esgPolygon space = new esgPolygon(face.Start);
            space.AddPoint(face.End);
            space.AddPoint(new esgPoint(face.End.X, top));
            space.AddPoint(new esgPoint(face.Start.X, top));
            space.ClosePolygon();
            return space;
        }

        #endregion

        #region Updates

        /// <summary>
        /// Empty hook; subclasses override it as needed, like the three that follow.
        /// </summary>
        public virtual void UpdatePropertyBounds()
        {
        }

        public virtual void UpdateCalculatedBeams()
        {
        }

        public virtual void UpdateCalculatedProperties()
        {
        }

        public virtual void UpdateReadoutUnits()
        {
        }

        #endregion

        #region Forms

        /// <summary>
        /// By default no form is created, so ShowProbeProperties returns without showing anything.
        /// </summary>
        protected virtual void LoadProbePropertiesForm()
        {
        }

        /// <summary>
        /// Opens the probe's properties form at Location; probes without one do nothing.
        /// </summary>
        public void ShowProbeProperties(Point Location)
        {
            // A form hidden by the user is reused rather than rebuilt.
            LoadProbePropertiesForm();
            if (_propertiesForm == null) return;
            // Manual placement is needed for the assigned Location to take effect.
            _propertiesForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            _propertiesForm.Location = Location;
            // Filled before Show, so the fields never display stale values.
            _propertiesForm.CopyModelToUI();
            if (!_propertiesForm.Visible) _propertiesForm.Show();
            _propertiesForm.BringToFront();
        }

        public virtual void BuildInfoTip(InfoTip sender)
        {
            sender.AddItem(StaticLocalization.GetLocalizedString("$1186 Frequency"), Transducer.Frequency, UnitModes.MHz, StaticLocalization.UnitSystem);
            sender.AddItem(StaticLocalization.GetLocalizedString("$2041 Transducer Part #"), Transducer.PartNumber);
            // Only when the probe has a wedge; the Wedge getter also runs PlaceWedge.
            if (HasWedge) sender.AddItem(StaticLocalization.GetLocalizedString("$2040 Wedge Part #"), Wedge.PartNumber);
        }

        #endregion

        #region Serialization

        public virtual XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Probe");
            PopulateXMLNode(node);
            return node;
        }

        protected virtual void PopulateXMLNode(XmlElement node)
        {
            // Writing the ID lets a reload keep the probe's identity.
            node.AddAttribute("ID", ID);
            node.AddAttribute("Label", Name);
            node.AddAttribute("FrontPosition", _frontPosition);
            node.AddAttribute("FrontY", _frontY);
            node.AddAttribute("SidePosition", _sidePosition);
            node.AddAttribute("OffsetAngle", _offsetAngle);
            node.AddAttribute("Mirrored", _mirrored);
            // Enums are stored as their integer values.
            node.AddAttribute("PinMode", (int)_pinMode);
            node.AddAttribute("WedgeMode", (int)_wedgeMode);
            node.AddAttribute("DisplayOnDrawing", DisplayOnDrawing);
            node.AddAttribute("RenderHighTemp", RenderHighTemp);
            node.AddAttribute("ShowProbeLabel", ShowProbeLabel);
            node.AddAttribute("ShowDimsWedge", ShowDimsWedge);
            node.AddAttribute("ShowWedgePartNumber", ShowWedgePartNumber);
            node.AddAttribute("ShowTransducerPartNumber", ShowTransducerPartNumber);
            node.AddAttribute("ShowDimPosition", ShowDimPosition);
        }

        /// <summary>
        /// Missing attributes keep the current values.
        /// </summary>
        public virtual void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;
            // Each default is the current value, so a missing attribute leaves that member
            // unchanged.
            ID = node.GetAttributeString("ID", ID);
            Name = node.GetAttributeString("Label", Name);
            // Fields are set directly, so loading raises no ValueChanged.
            _frontPosition = node.GetAttributeFloat("FrontPosition", _frontPosition);
            _frontY = node.GetAttributeFloat("FrontY", _frontY);
            _sidePosition = node.GetAttributeFloat("SidePosition", _sidePosition);
            _offsetAngle = node.GetAttributeFloat("OffsetAngle", _offsetAngle);
            _mirrored = node.GetAttributeBool("Mirrored", _mirrored);
            // The stored integer is cast back to the enum.
            _pinMode = (ProbePinModes)node.GetAttributeInt("PinMode", (int)_pinMode);
            _wedgeMode = (ProbeWedgeModes)node.GetAttributeInt("WedgeMode", (int)_wedgeMode);
            DisplayOnDrawing = node.GetAttributeBool("DisplayOnDrawing", DisplayOnDrawing);
            RenderHighTemp = node.GetAttributeBool("RenderHighTemp", RenderHighTemp);
            ShowProbeLabel = node.GetAttributeBool("ShowProbeLabel", ShowProbeLabel);
            ShowDimsWedge = node.GetAttributeBool("ShowDimsWedge", ShowDimsWedge);
            ShowWedgePartNumber = node.GetAttributeBool("ShowWedgePartNumber", ShowWedgePartNumber);
            ShowTransducerPartNumber = node.GetAttributeBool("ShowTransducerPartNumber", ShowTransducerPartNumber);
            ShowDimPosition = node.GetAttributeBool("ShowDimPosition", ShowDimPosition);
        }

        #endregion
    }
}
