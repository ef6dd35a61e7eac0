/*
 * Keeps an ordered list of zonal phased-array beams, each tied by name to a weld zone, and wraps
 * the properties form for this beamset. When AutoSolve is on, weld zone changes, probe value
 * changes and UpdateCalculatedBeams rebuild the list through a new ZonalSolver; when it is off,
 * they only prune beams or notify. RenderToLayer sets Side from the sign of the probe's front
 * position, and the Side setter drops beams whose zone lies on the other side and mirrors
 * symmetric targets. The constructor subscribes to zone and probe events that only Dispose
 * removes. BeamsChanged follows solving and any pruning, and serialization stores AutoSolve plus a
 * Beams section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using System.Drawing;
using MiraRa;

using ZennoRia.UTObjects;
using ZennoRia.UTObjects.PhasedArray;

using SYTAREX.UI;
using SYTAREX.Services;

using ZennoRia.Properties;
using ZennoRia.UTObjects.Weld;

namespace ZennoRia.PA
{
	#region "Beamset Properties Form"

	public partial class frmBSZonal : TransparentMoveForm, IBeamForm
	{
	#region IBeamForm Members

		/// <summary>
		/// The explicit IBeamForm members forward to the Form's own members, so callers that hold
		/// only the interface drive this window.
		/// </summary>
		bool IBeamForm.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		Point IBeamForm.Location
		{
			get { return this.Location; }
			set { this.Location = value; }
		}

		void IBeamForm.Show(IWin32Window owner)
		{
			this.Show(owner);
		}

		void IBeamForm.Close()
		{
			Close();
		}

	#endregion
	}

	#endregion
	
	#region Beamset

	public class PABeamsetZonal : PABeamset, IDisposable
	{
	#region Private Fields && Constructors

		/// <summary>
		/// Replaced by a new solver on every Solve call, built around this beamset.
		/// </summary>
		private ZonalSolver _solver;
		private frmBSZonal _form;

		private WeldZone.ZoneSides _side = WeldZone.ZoneSides.Left;
		
		/// <summary>
		/// Order matters: MoveBeamUp and MoveBeamDown change it, and a full Solve clears and
		/// refills it.
		/// </summary>
		internal List<PABeamZonal> _beams = new List<PABeamZonal>();
		
		private bool _autoSolve = true;

		public event EventHandler BeamsChanged;

		public PABeamsetZonal(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe)
		{
			this.ApertureElements = 8;
			this.NumBeams = 1;
			// These handlers keep this beamset reacting to edits until Dispose removes them.
			Controller.WeldEditor.ZonesChanged += this.objWeldEditor_ZonesChanged;
			theProbe.ValueChanged += this.theProbe_ValueChanged;
		}

		public void Dispose()
		{
			Controller.WeldEditor.ZonesChanged -= this.objWeldEditor_ZonesChanged;
			Probe.ValueChanged -= this.theProbe_ValueChanged;
			if (_form != null) { _form.Dispose(); }
		}

		public override SubjectPiece SubjectPiece
		{
			get
			{
				return base.SubjectPiece;
			}
			set
			{
				base.SubjectPiece = value;
				foreach (PABeamZonal b in _beams)
					b.SubjectPiece = value;
			}
		}

		public override PAProbe Probe
		{
			get
			{
				return base.Probe;
			}
			set
			{
				// When a probe was already set, the change handler moves from the old probe to the
				// new one before the base setter stores it.
				if (base.Probe != null) { base.Probe.ValueChanged -= this.theProbe_ValueChanged; value.ValueChanged += this.theProbe_ValueChanged; }
				base.Probe = value;
				foreach (PABeamZonal b in _beams)
					b.Probe = value;
			}
		}

		#endregion
	
	#region Public Properties
	
		public bool AutoSolve
		{
			get
			{
				return _autoSolve;
			}
			set
			{
				_autoSolve = value;
			}
		}

		public List<PABeamZonal> Beams
		{
			get
			{
				return _beams;
			}
		}

		public WeldZone.ZoneSides Side
		{
			get
			{
				return _side;
			}
			set
			{
				// Setting the same side again is a no-op, so RenderToLayer can assign it on every
				// draw without touching beams.
				if (value == _side) { return; }
				List<PABeamZonal> removeBeams = new List<PABeamZonal>();
				foreach (PABeamZonal b in _beams)
				{
					WeldZone aZone = Document.SubjectPiece.AdvancedWeldBevel.GetZoneByName(b.ZoneName);
					// A beam added by hand has no zone yet and keeps its aim.
					if (aZone == null) continue;
					// For example, a beam on a Left zone is removed when the side becomes Right. A
					// Symmetric zone with target (3, 10) and angle 45 keeps that aim for Left but
					// becomes (-3, 10) and -45 for Right.
					if (aZone.Side == WeldZone.ZoneSides.Left && value == WeldZone.ZoneSides.Right)
					{
						removeBeams.Add(b);
					}
					if (aZone.Side == WeldZone.ZoneSides.Right && value == WeldZone.ZoneSides.Left)
					{
						removeBeams.Add(b);
					}
					if (aZone.Side == WeldZone.ZoneSides.Symmetric && value == WeldZone.ZoneSides.Left)
					{
						b.Target = aZone.Target;
						b.TargetAngle = aZone.Angle;
						b.TargetSide = aZone.Side;
					}
					if (aZone.Side == WeldZone.ZoneSides.Symmetric && value == WeldZone.ZoneSides.Right)
					{
						esgPoint n = new esgPoint(-aZone.TargetX, aZone.TargetY);
						b.Target = n;
						b.TargetAngle = -aZone.Angle;
						b.TargetSide = aZone.Side;
					}
				}
				// Removal waits until after the loop because changing a List during foreach
				// throws.
				foreach (PABeamZonal aBeam in removeBeams)
					_beams.Remove(aBeam);
				if (removeBeams.Count > 0) { RaiseBeamsChanged(); }
				_side = value;
			}
		}

		public void Solve(PABeamZonal solveBeam = null)
		{
			// Without reflective geometries, the beams stay as they are and no event is raised.
			if (Controller.ReflectiveGeometries == null) { return; }
			// Rotary positions are keyed by label and restored after solving, so a regenerated
			// beam with the same label keeps its position. If two beams share a label, the later
			// one's value wins.
			Dictionary<string, double> oldRotary = new Dictionary<string, double>();
			foreach (PABeamZonal beam in _beams)
				oldRotary[beam.Label] = beam.RotaryPosition;
			if (solveBeam == null)
			{	// Solve all beams
				_beams.Clear();
				this._solver = new ZonalSolver(this);
				this._solver.SolveBeams();
			}
			else
			{	// Solve one beam for user modification
				// solveBeam must be in Beams. Otherwise IndexOf gives -1 and RemoveAt throws. The
				// solver receives the beam and its former index.
				int i = _beams.IndexOf(solveBeam);
				_beams.RemoveAt(i);
				this._solver = new ZonalSolver(this);
				this._solver.SolveBeams(solveBeam, i);
			}
			foreach (PABeamZonal b in _beams)
			{
				if (oldRotary.ContainsKey(b.Label))
					b.RotaryPosition = oldRotary[b.Label];
			}
			this.RaiseBeamsChanged();
			Controller.RequestRender();
		}

		public PABeamZonal AddBeam()
		{
			return AddBeam(_beams.Count);
		}

		public PABeamZonal AddBeam(int insertAt)
		{
			// New beams start as a 55 degree VL beam on 12 elements with half-path focus and a
			// visible gate.
			PABeamZonal b = new PABeamZonal(this.SubjectPiece, Probe);
			b.VelocityMode = VelocityModes.VL;
			b.RefractedAngle = 55;
			b.ApertureElements = 12;
			b.FocusType = FocusTypes.HalfPath;
			b.GateShow = true;
			b.GateReflect = false;
			// insertAt must lie from 0 to Count; AddBeam() passes Count to append.
			_beams.Insert(insertAt, b);
			return b;
		}

		/// <summary>
		/// Allows specification of pre-built beam, such as may be created by a beam wizard.
		/// </summary>
		public void AddBeam(PABeamZonal newBeam)
		{
			AddBeam(newBeam, _beams.Count);
		}

		/// <summary>
		/// Allows specification of pre-built beam, such as may be created by a beam wizard.
		/// </summary>
		public void AddBeam(PABeamZonal newBeam, int insertAt)
		{
			_beams.Insert(insertAt, newBeam);
		}

		public void MoveBeamUp(PABeamZonal selectedBeam)
		{
			int i = _beams.IndexOf(selectedBeam);
			// Example: a beam at index 3 is removed and reinserted at 2. A beam at index 0, or one
			// not in the list (-1 becomes -2), leaves the list unchanged.
			--i;
			if (i < 0) { return; }
			_beams.Remove(selectedBeam);
			_beams.Insert(i, selectedBeam);
		}

		public void MoveBeamDown(PABeamZonal selectedBeam)
		{
			int i = _beams.IndexOf(selectedBeam);
			++i;
			// A beam already last gives an index equal to Count and is left in place.
			if (i >= _beams.Count) { return; }
			_beams.Remove(selectedBeam);
			_beams.Insert(i, selectedBeam);
		}

	#endregion
	
	#region Beam Overrides

		public override Bitmap Glyph
		{
			get
			{
				return Resources.beamZonal;
			}
		}

		/// <summary>
		/// Creates and returns a duplicate of this object. When implemented in
		/// a derived class, the function creates an object of the appropriate
		/// type. Note that the new object's properties will be set by the
		/// Copy function, called internally after the object has been created.
		/// </summary>
		public override PABeamset Clone()
		{
			PABeamsetZonal newObj;
			// The constructor subscribes the copy to zone and probe changes of its own; setting its
			// Probe later moves the probe subscription to the new probe.
			newObj = new PABeamsetZonal(this.SubjectPiece, Probe);
			newObj.Copy(this);
			return newObj;
		}

		/// <summary>
		/// Copies only the properties of <see cref="PABeamsetZonal"/>.
		/// Do not use this. Use Clone.
		/// </summary>
		public void Copy(PABeamsetZonal source)
		{
			// Each source beam is cloned and appended, so the copy shares no beam objects with the
			// source. Clone starts from an empty list, so the result matches the source's order.
			base.Copy(source);
			_autoSolve = source._autoSolve;
			foreach (PABeamZonal b in source.Beams)
			{
				PABeamZonal aBeam = (PABeamZonal)b.Clone();
				this.AddBeam(aBeam);
			}
		}

		public override bool IsValid()
		{
			foreach (PABeamZonal b in this.Beams)
				if (!b.IsValid() || !b.ValidateElements(false)) { return false; }
			return true;
		}

		public override void FitToTransducer()
		{
			foreach (PABeamZonal b in _beams)
			{
				b.FitToTransducer();
			}
		}

		public override void ResetShowElementsSelection()
		{
			this.ShowElements = false;
			foreach (PABeamZonal b in _beams)
			{
				b.ShowElements = false;
			}
		}

		public override string AutoLabel()
		{
			return string.Format("Zonal");
		}

		public override void RenderToLayer(esgLayer Layer)
		{
			// The wedge flip correction is updated even when the beamset is hidden.
			this.SetWedgeFlipCorrection(Probe.Flip);
			if (!this.DisplayOnDrawing && !Controller.IgnoreRenderVisibility) { return; }
			// A front position of exactly zero leaves Side unchanged. A sign change can remove
			// beams and raise BeamsChanged during rendering.
			if (Probe.FrontPosition < 0) { Side = WeldZone.ZoneSides.Left; }
			else if (Probe.FrontPosition > 0) { Side = WeldZone.ZoneSides.Right; }
			foreach (PABeamZonal b in _beams) { b.RenderToLayer(Layer); }
		}

		private void RaiseBeamsChanged()
		{
			// Listeners get a null EventArgs.
			if (this.BeamsChanged != null) { BeamsChanged(this, null); }
		}

		public override void UpdateCalculatedBeams()
		{
			if (_autoSolve)
			{
				Solve();
			}
			else { RaiseBeamsChanged(); }
		}

		#endregion

		#region IBeamset Members

		internal override IBeamForm NewBeamsetPropertiesForm()
		{
			_form = new frmBSZonal();
			return _form;
		}

		private void objWeldEditor_ZonesChanged(object sender, EventArgs e)
		{
			if (_autoSolve)
			{
				Solve();
			}
			else
			{
				// In manual mode, beams whose zone name no longer resolves are dropped, including
				// hand-added beams that never had a zone.
				List<PABeamZonal> removeBeams = new List<PABeamZonal>();
				foreach (PABeamZonal b in _beams)
				{
					WeldZone aZone = Document.SubjectPiece.AdvancedWeldBevel.GetZoneByName(b.ZoneName);
					if (aZone == null)
					{
						removeBeams.Add(b);
					}
				}
				foreach (PABeamZonal aBeam in removeBeams)
					_beams.Remove(aBeam);
				if (removeBeams.Count > 0) { RaiseBeamsChanged(); }
			}
		}

		private void theProbe_ValueChanged()
		{
			if (_autoSolve)
			{
				Solve();
			}
			else { RaiseBeamsChanged(); }
		}
		#endregion

		#region Serialization

		public override XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node;

			// The BeamsetType attribute is added first among the attributes so ParseXMLNode can
			// check it before reading anything else.
			node = BuildXMLBaseNode(doc);
			node.AddAttribute("AutoSolve", _autoSolve);

			XmlElement beamsSection = doc.CreateElement("Beams");
			node.AppendChild(beamsSection);
			foreach (PABeamZonal b in _beams)
			{
				XmlElement beamNode = b.BuildXMLNode(doc);
				beamsSection.AppendChild(beamNode);
			}
			node.AddFirstAttribute("BeamsetType", "utBeamsetZonal");

			return node;
		}

		public override void ParseXMLNode(XmlElement Node)
		{
			this.NumBeams = 1;

			// A node of another beamset type is ignored apart from the NumBeams reset above.
			if (string.Compare(Node.GetAttribute("BeamsetType"), "utBeamsetZonal") != 0) { return; }
			this.ParseXMLBaseNode(Node);
			// Beams are read only when the AutoSolve attribute is present. They are appended to
			// the existing list rather than replacing it.
			if (Node.AttributeExists("AutoSolve"))
			{
				_autoSolve = Node.GetAttributeBool("AutoSolve", true);

				XmlElement beamsSection = Node.FindNode("Beams");
				if (beamsSection == null) { return; }
				foreach (XmlElement b in beamsSection.ChildNodes)
				{
					// Each child element of Beams becomes a beam built on the document's subject
					// piece and this beamset's probe.
					PABeamZonal newBeam = new PABeamZonal(Document.SubjectPiece, Probe);
					newBeam.ParseXMLNode(b);
					this.Beams.Add(newBeam);
				}
			}
		}

		#endregion
	}
	#endregion
}
