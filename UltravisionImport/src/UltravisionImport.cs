/*
 * Imports a workspace file (.ebwk, XML) into the active acquisition document as a specimen, a
 * probe and wedge, and one ultrasound channel per beamset. A menu and toolbar command opens a file
 * dialog, and ImportWorkspace then runs ReadWorkspace, SetSpecimen, SetProbes and SetBeamsets in
 * that order. ReadWorkspace flattens the XML attributes into a static string dictionary under
 * dotted keys. Every later step reads only that dictionary, through GetWorkspaceValue. SetProbes
 * fills instance fields: hardware, the transmit and receive probe and wedge parameters, the probe
 * indices and the pitch-catch flag. SetBeamsets reads those fields, so it must run after
 * SetProbes.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.Generic;

using Zetec.Core;
using Zetec.Core.Licensing;
using Zetec.Core.MathUtilities;
using Zetec.Core.Units;
using Zetec.Core.SpecimenManager;
using Zetec.MaterialManager;
using Zetec.Ultrasound;
using Zetec.Ultrasound.DAL;
using Zetec.HAL.Ultrasound;
using Zetec.FocalLawCalculatorEngine;

namespace UltravisionImport
{
	/// <summary>
	/// Host component that plugs the import command into the main frame. IComponent supplies the
	/// lifecycle calls, IMenuToolbarProvider the bar items, and IActionProvider the action that
	/// ShowForm handles.
	/// </summary>
	public class UltravisionImport : IUltravisionImport, IComponent, IMenuToolbarProvider, IActionProvider
	{
		#region IComponent Members

        /// <summary>
        /// Flat store of the parsed workspace, with keys such as "Piece.Thickness",
        /// "Probe.1.Wedge.Angle" or "Probe.1.Beamset.2.NumBeams". It is static, so every instance
        /// shares it. ReadWorkspace clears it at the start of each import. Keys compare
        /// case-insensitively, so "probe.1.type" finds "Probe.1.Type".
        /// </summary>
        private static Dictionary<string, string> _ZennoRiaWorkspaceParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// SetProbes matches this against each probe's Type attribute, and the first probe that
        /// matches becomes the transmit probe.
        /// </summary>
        private const string PhasedArray = "PA";
        private const string ConventionalUT = "UT";
        private const string TOFD = "TOFD";

		#region Fields

		/// <summary>
		/// The component-level container set in Create. SetSpecimen and SetBeamsets fetch the
		/// specimen, material, focal-law and ultrasound services from the active child frame's own
		/// container, while the settings UI, option manager and focal-law generators use this one.
		/// </summary>
		private Zetec.Core.IPublicContainer _PublicContainer;
		private Zetec.Core.Token _ContainerToken;
		private Zetec.Core.IMainFrame _MainFrame;
		private Zetec.Core.IMenuToolbarManager _MenuToolBarManager;
		private Zetec.Core.IBarManager _BarManager;			
		private Zetec.Core.IBarItemManager _BarItemManager;
		private Zetec.Core.IActionManagerControl _ActionManagerControl;
		private Zetec.Core.Token _MenuManagerToken;
		private Zetec.Core.Token _ActionManagerToken;
		/// <summary>
		/// Built in SetProbes from the transmit probe's element count, then handed to every
		/// channel's UT application in SetBeamsets.
		/// </summary>
		private Hardware _Hardware;
		/// <summary>
		/// Template for the transmit probe, filled by SetProbes. SetBeamsets gives each channel its
		/// own copy through GetProbeMatrixParametersClone rather than this instance.
		/// </summary>
		private ProbeMatrixParameters _transmitProbeMatrixParameters;
		private WedgeMatrixParameters _transmitWedgeMatrixParameters;
		/// <summary>
		/// SetProbes fills these receive-side values only when _pitchCatch is true; otherwise they
		/// stay as freshly constructed and SetBeamsets does not pass them on.
		/// </summary>
		private ProbeMatrixParameters _receiveProbeMatrixParameters;
		private WedgeMatrixParameters _receiveWedgeMatrixParameters;

		/// <summary>
		/// One-based probe numbers that match the N in the "Probe.N." dictionary keys. Without
		/// pitch-catch both hold the same probe.
		/// </summary>
		private int _transmitProbeIndex;
		private int _receiveProbeIndex;

		/// <summary>
		/// Set by SetProbes when the transmit probe names a catch probe and catch elements. It
		/// decides whether SetBeamsets uses separate transmitter and receiver probes.
		/// </summary>
		private bool _pitchCatch = false;

		#endregion Fields

		#region Methods

		/// <summary>
		/// Stores the component container and publishes this object under the import interface.
		/// Load depends on _PublicContainer being set here first.
		/// </summary>
		public void Create(Zetec.Core.IComponentManager componentManager )
		{
			_PublicContainer = componentManager.PublicContainerInstance;
			
			//Register yourself on the container and store the token
			_ContainerToken = _PublicContainer.RegisterObject("UltravisionImportInterface","", typeof(IUltravisionImport), this);
		}

		/// <summary>
		/// Removes the registration made in Create, using the token that Create stored.
		/// </summary>
		public void Destroy( )
		{
			_PublicContainer.UnregisterObject( _ContainerToken );
		}

		/// <summary>
		/// Connects to the main-frame services and registers this object as both action and menu
		/// provider. It then binds the "Show" action name to ShowForm, which is how the bar item
		/// added in OnRequestBarInfo reaches the import.
		/// </summary>
		public void Load( )
		{
			_PublicContainer.ConnectToObject<IUltravisionImport>();
			
			_MainFrame				= _PublicContainer.ConnectToObject<IMainFrame>();
			_MenuToolBarManager		= _PublicContainer.ConnectToObject<IMenuToolbarManager>();
			_BarManager				= _PublicContainer.ConnectToObject<IBarManager>();
			_BarItemManager			= _PublicContainer.ConnectToObject<IBarItemManager>();
			_ActionManagerControl	= _PublicContainer.ConnectToObject<IActionManagerControl>();

			//register your action provider.
			_ActionManagerToken = _ActionManagerControl.RegisterProvider(this);

			//register yourself as a menu provider, as we provide menu item with main frame
			_MenuManagerToken = _MenuToolBarManager.RegisterProvider(this, false);

			// This action name must match the item ID used in OnRequestBarInfo, so that clicking
			// the item runs ShowForm.
			_ActionManagerControl.AddAction("UltravisionImport.Show",new ExecuteActionDelegate(ShowForm),_ActionManagerToken, false);
		}

		/// <summary>
		/// Reverses Load's registrations with the stored tokens and drops the service references.
		/// The action-manager token is unregistered before _ActionManagerControl is nulled, so this
		/// order must be kept.
		/// </summary>
		public void Unload( )
		{
			_MenuToolBarManager.UnregisterProvider(_MenuManagerToken);
			_ActionManagerControl.UnregisterProvider(_ActionManagerToken);

			_MainFrame = null;
			_MenuToolBarManager = null;
			_BarManager = null;
			_BarItemManager = null;
			_ActionManagerControl = null;
		}

		#endregion Methods

		#endregion IComponent Members

		#region IMenuToolbarProvider

		#region Methods

		/// <summary>
		/// Adds the import command, with icon and Ctrl+E shortcut, to the File menu next to the
		/// existing File Open entry. It also creates a separate toolbar docked at the bottom that
		/// holds the same item.
		/// </summary>
		public void OnRequestBarInfo( )
		{
            _BarItemManager.Add("UltravisionImport.Show", "Import ZennoRia Workspace", "Custom Component", "Import ZennoRia Workspace", UltravisionImportResource.ZennoRiaImportIcon, Shortcut.CtrlE, "Ctrl+E");

			// The item ID and the anchor "MainFrame.File.Open" must both exist. The item was added
			// on the previous line, so that line must come first.
			_BarManager.AssignItemBeforeOrAfterID("UltravisionImport.Show", "MainFrame.File.Open", "Menu File", true);

            // Creates a new bottom-docked bar and then puts the same command item on it, so the
            // command appears in both the menu and the toolbar.
            _BarManager.AddBar("EclipseScientific", "Brightfield Instruments", DockingState.DockBottom);
            _BarManager.AssignItem("UltravisionImport.Show", "EclipseScientific");
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Name the menu and toolbar manager uses to tell this provider apart from others.
		/// </summary>
		public string ProviderName
		{
			get{return "UltravisionImport";}
		}

		#endregion Properties
		
		#endregion IMenuToolbarProvider

        #region ImportProperties and Formats

        /// <summary>
        /// Runs the import only when there is an active child frame whose processing unit is named
        /// "Acquisition", and silently does nothing otherwise. It lets the user pick a .ebwk file,
        /// starting in the last folder used, remembers the chosen folder and hands the file to
        /// ImportWorkspace.
        /// </summary>
        private void ShowForm(object sender, ExecuteActionEventArgs e)
        {
            IChildFrame childFrame = _MainFrame.ActiveChild;
            if (childFrame == null) return;
            // Only acquisition documents receive the import, because the later steps write their
            // specimen, focal laws and channels.
            if (childFrame.ProcessingUnit.Name != "Acquisition") return;

			//
			// Get Workspace Files
			//
			OpenFileDialogForm OpenFileForm = new OpenFileDialogForm();
			OpenFileForm.StartLocation = OpenFileDialog.AddonWindowLocation.Right;
			OpenFileForm.DefaultViewMode = FolderViewMode.Thumbnails;
			string workspace_directory_location = String.Empty;

			try
			{
				// GetValue returns null when "LastWorkspaceFolder" has never been saved, and
				// calling ToString then throws. The empty catch keeps the string empty, so the
				// fallback folder is chosen below.
				workspace_directory_location = Application.UserAppDataRegistry.GetValue("LastWorkspaceFolder").ToString();
			}
			catch
			{
			}

			if (workspace_directory_location.Length > 0)
			{
				OpenFileForm.OpenDialog.InitialDirectory = workspace_directory_location;
			}
			else
			{
				// Fallback start folder when no previous folder is stored: a subfolder of the
				// user's Personal (Documents) folder.
				OpenFileForm.OpenDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\ZennoRia";
			}
			OpenFileForm.OpenDialog.AddExtension = false;
			OpenFileForm.OpenDialog.Filter = "ZennoRia Workspace Files(*.ebwk)|*.ebwk";

			// The dialog is disposed right after this call; only the returned path string is used
			// from here on.
			string ResultFilename = OpenFileForm.ShowDialog();
			OpenFileForm.Dispose();

			// A cancelled dialog gives an empty name, which GetDirectoryName would throw on.
			if (ResultFilename.Length == 0)
			{
				return;
			}

			workspace_directory_location = Path.GetDirectoryName(ResultFilename);
			// Saved only after a file has been picked, so a cancelled dialog never overwrites the
			// remembered folder.
			Application.UserAppDataRegistry.SetValue("LastWorkspaceFolder", workspace_directory_location);

			//
			// Import Workspace
			//
			ImportWorkspace(ResultFilename);
        }

		/// <summary>
		/// Runs the four import steps in their required order. Each Set method reads the dictionary
		/// filled by ReadWorkspace, and SetBeamsets uses fields written by SetProbes. Any exception
		/// from any step ends the import at that point and appears as a message box, so nothing
		/// propagates back to the action handler. Steps that already finished stay applied.
		/// </summary>
		private void ImportWorkspace(string workspaceFileName)
		{
			try
			{
				ReadWorkspace(workspaceFileName);

				SetSpecimen();
				SetProbes();
				SetBeamsets();
			}
			catch (Exception ex)
			{
				MessageBox.Show("An error occurred while attempting to import the selected workspace: \r\n" + ex.Message);
			}
		}

		#endregion ImportProperties and Formats

		#region Import Methods

		/// <summary>
		/// Loads the XML and copies the attributes of the first Piece, WeldGeometry and
		/// WeldTopCapGeometry elements, then of every Probe with its wedge, transducer and beamset
		/// children, into the dictionary. Because it uses Dictionary.Add, a repeated key throws and
		/// ends the import, for example a probe with both Wedge and UTWedge children that share an
		/// attribute name.
		/// </summary>
		public void ReadWorkspace(string workspaceFileName)
		{
			// Prevents keys left from a previous import from colliding with this file's keys or
			// being read as if they came from it.
			_ZennoRiaWorkspaceParameters.Clear();

			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// while loading.
			doc.XmlResolver = null;
			try
			{
				doc.Load(workspaceFileName);
			}
			catch (Exception ex)
			{
				throw ex;
			}

			XmlNode node;

			//
			// Piece
			//
			node = doc.SelectSingleNode("//Piece");
			// SelectSingleNode returns null when the file has no Piece element, and reading
			// Attributes then throws. The same holds for WeldGeometry and WeldTopCapGeometry, so
			// all three elements are required.
			foreach (XmlAttribute attribute in node.Attributes)
			{
				// For example, the attribute Thickness="12.5" on Piece becomes the key
				// "Piece.Thickness" with the value "12.5".
				_ZennoRiaWorkspaceParameters.Add(String.Format("{0}{1}", "Piece.", attribute.Name), attribute.Value);
			}

			//
			// Weld Geometry
			//
			node = doc.SelectSingleNode("//WeldGeometry");
			foreach (XmlAttribute attribute in node.Attributes)
			{
				_ZennoRiaWorkspaceParameters.Add(String.Format("{0}{1}", "WeldGeometry.", attribute.Name), attribute.Value);
			}

			//
			// Weld Top Cap
			//
			node = doc.SelectSingleNode("//WeldTopCapGeometry");
			foreach (XmlAttribute attribute in node.Attributes)
			{
				_ZennoRiaWorkspaceParameters.Add(String.Format("{0}{1}", "WeldTopCapGeometry.", attribute.Name), attribute.Value);
			}

			//
			// Probe(s)
			//
			int ProbeCount = 0;
			XmlNode beamset;
			int BeamsetCount;
			XmlNodeList BeamsetList;

			// "//Probe" matches Probe elements at any depth, in document order. That order fixes
			// the probe numbers used in every later key.
			XmlNodeList probeNodes = doc.SelectNodes("//Probe");
			_ZennoRiaWorkspaceParameters.Add("NumberOfProbes", probeNodes.Count.ToString());

			foreach (XmlNode probeNode in probeNodes )
			{
				// Probe numbers start at 1, so the first Probe element writes keys beginning with
				// "Probe.1.".
				ProbeCount++;

				foreach (XmlAttribute attribute in probeNode.Attributes)
				{
					_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.{1}",ProbeCount.ToString(),attribute.Name), attribute.Value);
				}

				// The phased-array Wedge/Transducer pair and the UTWedge/UTTransducer pair below
				// write under the same "Wedge." and "Transducer." prefixes. Later code reads one
				// key set whichever pair the file used.
				XmlNode wedgeNode = probeNode.SelectSingleNode("./Wedge");
				if (wedgeNode != null)
				{
					foreach (XmlAttribute attribute in wedgeNode.Attributes)
					{
						_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Wedge.{1}",ProbeCount.ToString(),attribute.Name), attribute.Value);
					}
				}

				XmlNode transducerNode = probeNode.SelectSingleNode("./Transducer");
				if (transducerNode != null)
				{
					foreach (XmlAttribute attribute in transducerNode.Attributes)
					{
						_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Transducer.{1}",ProbeCount.ToString(),attribute.Name), attribute.Value);
					}
				}

				XmlNode wedgeNodeUT = probeNode.SelectSingleNode("./UTWedge");
				if (wedgeNodeUT != null)
				{
					foreach (XmlAttribute attribute in wedgeNodeUT.Attributes)
					{
						_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Wedge.{1}", ProbeCount.ToString(), attribute.Name), attribute.Value);
					}
				}

				XmlNode transducerNodeUT = probeNode.SelectSingleNode("./UTTransducer");
				if (transducerNodeUT != null)
				{
					foreach (XmlAttribute attribute in transducerNodeUT.Attributes)
					{
						_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Transducer.{1}", ProbeCount.ToString(), attribute.Name), attribute.Value);
					}
				}

				//
				// Beamset(s)
				//
				BeamsetCount = 0;
				// Only direct Beamset children of this probe are taken.
				BeamsetList = probeNode.SelectNodes("./Beamset");
				// A probe without beamsets gets one synthesized conventional beamset: a single
				// beam, start element 1, a one-element aperture, and a refracted angle equal to
				// the wedge angle. The wedge attributes were added above, so the angle lookup
				// below finds them.
				if (BeamsetList.Count == 0)
				{
					double angle;

					// Populate an entry for 'BeamsetType'
					_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Beamset.1.BeamsetType", ProbeCount.ToString()), "utConventional");
					// Populate an entry for 'RefractedAngle'
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Angle", ProbeCount)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out angle);
					// An unparsable or missing Wedge.Angle leaves angle at 0, so the stored
					// RefractedAngle is "0". The value is written with the invariant culture so it
					// parses back the same way in SetBeamsets.
					_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Beamset.1.RefractedAngle", ProbeCount.ToString()), angle.ToString(CultureInfo.InvariantCulture));
					// Populate an entry for 'StartElement'
					_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Beamset.1.StartElement", ProbeCount.ToString()), "1");
					// Populate an entry for 'NumBeams'
					_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Beamset.1.NumBeams", ProbeCount.ToString()), "1");
					// Populate an entry for 'ApertureElements'
					_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Beamset.1.ApertureElements", ProbeCount.ToString()), "1");
				}

				foreach (XmlNode item in BeamsetList)
				{
					// Beamsets of type "utBeamsetReference" are skipped and get no number. An
					// element without a BeamsetType attribute makes the indexer return null, and
					// reading Value then throws.
					if (item.Attributes["BeamsetType"].Value != "utBeamsetReference")
					{
						// Numbering counts only the beamsets that are kept. For example, types
						// Linear, Reference, Sectorial become Beamset.1 and Beamset.2, with no
						// gap.
						BeamsetCount++;
						beamset = item;
						if (beamset != null)
						{
							foreach (XmlAttribute attribute in beamset.Attributes)
							{
								// Every attribute of the beamset is stored, including its catch
								// attributes, under keys such as
								// "Probe.1.Beamset.2.CatchElementStart". SetBeamsets reads those
								// per-beamset keys for the receiver aperture.
								_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.Beamset.{1}.{2}", ProbeCount.ToString(), BeamsetCount, attribute.Name), attribute.Value);
								// Only the first non-empty catch probe and non-zero catch bound across a
								// probe's beamsets is kept, which avoids duplicate-key errors.
								if (attribute.Name == "CatchProbeID" && attribute.Value.Length > 0 && _ZennoRiaWorkspaceParameters.ContainsKey(String.Format("Probe.{0}.CatchProbeID", ProbeCount.ToString())) == false) _ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.CatchProbeID", ProbeCount.ToString()), attribute.Value);
								// A value of "0" is treated like an empty value here, so a later
								// beamset with a real catch start can still supply the probe-level
								// key.
								if (attribute.Name == "CatchElementStart" && attribute.Value.Length > 0 && attribute.Value != "0" && _ZennoRiaWorkspaceParameters.ContainsKey(String.Format("Probe.{0}.CatchElementStart", ProbeCount.ToString())) == false) _ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.CatchElementStart", ProbeCount.ToString()), attribute.Value);
								if (attribute.Name == "CatchElementEnd" && attribute.Value.Length > 0 && attribute.Value != "0" && _ZennoRiaWorkspaceParameters.ContainsKey(String.Format("Probe.{0}.CatchElementEnd", ProbeCount.ToString())) == false) _ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.CatchElementEnd", ProbeCount.ToString()), attribute.Value);
							}
						}
					}
				}
				// Ensures at least one beamset is recorded. If every beamset was a reference, this
				// reports 1 even though no "Beamset.1" keys exist, and SetBeamsets then reads
				// empty values for that channel.
				if (BeamsetCount == 0) BeamsetCount = 1;
				_ZennoRiaWorkspaceParameters.Add(String.Format("Probe.{0}.NumberOfBeamsets", ProbeCount.ToString()), BeamsetCount.ToString());
			}
		}

		/// <summary>
		/// Builds the specimen of the active child frame from the Piece and weld entries. It sets
		/// the name and two materials (plate and weld) from the material manager plus workspace
		/// velocities. It then picks a flat plate or a V-groove butt-weld plate by Piece.PieceMode,
		/// centers it along Y and sets the inspection surface to Rear. It does nothing when there
		/// is no active child or no material manager.
		/// </summary>
		public void SetSpecimen()
		{
			double velocity;
			double velocityShear;
			double velocityWelding;
			double velocityShearWelding;
			double thickness;
			double width;
			double length;
			double Offset;
			double CapHeight;

			try
			{
				// With no active child frame the method returns without touching any specimen, and
				// ImportWorkspace still goes on to SetProbes.
				IChildFrame childFrame = _MainFrame.ActiveChild;
				if (childFrame != null)
				{
					// Get specimen
					IPublicContainer publiccontainer = childFrame.ProcessingUnit.ComponentManagerInstance.PublicContainerInstance;
					ISpecimen specimen = publiccontainer.ConnectToObject<ISpecimen>();
					// The specimen is renamed from Piece.ID before the material manager is
					// checked, so the rename stays even if the method returns early below.
					specimen.Name = GetWorkspaceValue("Piece.ID");
					// Get material manager
					IMaterialManager materialManager = publiccontainer.ConnectToObject<IMaterialManager>("MaterialManager", "");
					// Returning here leaves the specimen renamed but with its old shape and
					// materials.
					if (materialManager == null)
					{
						return;
					}
					Zetec.Core.SpecimenManager.Material material = new Zetec.Core.SpecimenManager.Material();
					Zetec.Core.SpecimenManager.Material WeldSpecimenPieceTwo = new Zetec.Core.SpecimenManager.Material();
					Zetec.MaterialManager.Material materialCheck = new Zetec.MaterialManager.Material();
					// Density, name and state come from the material library entry named in the
					// workspace. The sound velocities come from the workspace itself, so they can
					// differ from the library's values for that material.
					materialCheck = materialManager.GetMaterial(GetWorkspaceValue("Piece.MaterialName"));
					material.MaterialDensity = materialCheck.MaterialDensity;
					WeldSpecimenPieceTwo.MaterialDensity = materialCheck.MaterialDensity;
					material.Name = materialCheck.Name;
					WeldSpecimenPieceTwo.Name = materialCheck.Name;
					double.TryParse(GetWorkspaceValue("Piece.Velocity2"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out velocity);
					// Piece.Velocity2 is in millimetres per microsecond, so scaled by 1000 it is metres per second.
					Velocity tempVelocity = Velocity.CreateFrom((velocity*1000),Velocity.MeterPerSecond);
					material.SoundVelocityLongitudinal = tempVelocity;
					WeldSpecimenPieceTwo.SoundVelocityLongitudinal = tempVelocity;
					double.TryParse(GetWorkspaceValue("Piece.VelocityShear"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out velocityShear);
					tempVelocity.Value = velocityShear*1000;
					material.SoundVelocityTransversal = tempVelocity;
					WeldSpecimenPieceTwo.SoundVelocityTransversal = tempVelocity;
					// Only Fluid and Solid are mapped; any other state leaves the new Material's
					// default state. Only the first plate's state is set here;
					// WeldSpecimenPieceTwo's state is never assigned.
					switch (materialCheck.State)
					{
						case MaterialState.Fluid:
							material.State = Zetec.Core.SpecimenManager.Material.MaterialState.Fluid;
							break;
						case MaterialState.Solid:
							material.State = Zetec.Core.SpecimenManager.Material.MaterialState.Solid;
							break;
					}

					materialCheck = new Zetec.MaterialManager.Material();
					// The weld material is looked up separately from WeldGeometry.MaterialName and
					// takes its velocities from WeldGeometry.VelocityLong and
					// WeldGeometry.VelocityShear, each scaled by 1000 as above.
					materialCheck = materialManager.GetMaterial(GetWorkspaceValue("WeldGeometry.MaterialName"));
					Zetec.Core.SpecimenManager.Material WeldingMaterial = new Zetec.Core.SpecimenManager.Material();
					WeldingMaterial.MaterialDensity = materialCheck.MaterialDensity;
					WeldingMaterial.Name = materialCheck.Name;
					double.TryParse(GetWorkspaceValue("WeldGeometry.VelocityLong"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out velocityWelding);
					tempVelocity.Value = velocityWelding * 1000;
					WeldingMaterial.SoundVelocityLongitudinal = tempVelocity;
					double.TryParse(GetWorkspaceValue("WeldGeometry.VelocityShear"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out velocityShearWelding);
					tempVelocity.Value = velocityShearWelding*1000;
					WeldingMaterial.SoundVelocityTransversal = tempVelocity;
					switch (materialCheck.State)
					{
						case MaterialState.Fluid:
							WeldingMaterial.State = Zetec.Core.SpecimenManager.Material.MaterialState.Fluid;
							break;
						case MaterialState.Solid:
							WeldingMaterial.State = Zetec.Core.SpecimenManager.Material.MaterialState.Solid;
							break;
					}

					// Only the exact string "1" selects the flat plate. A missing PieceMode gives
					// "" and falls to the butt-weld branch.
					if (GetWorkspaceValue("Piece.PieceMode") == "1")
					{
						//Get the specimen dimensions
						SpecimenShapeFlat flatSpecimen = new SpecimenShapeFlat();
						double.TryParse(GetWorkspaceValue("Piece.Thickness"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out thickness);
						flatSpecimen.Height = Distance.CreateFrom(thickness, Distance.Millimeter);
						// Piece.Width is read into the variable length and feeds the shape's
						// Length, while Piece.Length feeds its Width. The same mapping is used in
						// the weld branch for WeldLength and the plate widths.
						double.TryParse(GetWorkspaceValue("Piece.Width"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out length);
						flatSpecimen.Length = Distance.CreateFrom(length, Distance.Millimeter);

						// Get the scan length required for this dimension to determine the component frontlength. 
						double.TryParse(GetWorkspaceValue("Piece.Length"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out width);
						flatSpecimen.Width = Distance.CreateFrom(width, Distance.Millimeter);
						flatSpecimen.PlateMaterial = material;
						// The shape is shifted by half of Piece.Width in the negative Y direction,
						// in millimetres divided by 1000. For example, a Piece.Width of 200 gives
						// an offset of -0.1, centering the part on Y = 0.
						Offset = -length / 2 / 1000;
						flatSpecimen.SetTranslation(new Point3D(0, Offset,0));
						specimen.SpecimenShapeParameters = flatSpecimen;

						IInspectionSurfaceInterpreter specimenDescription = publiccontainer.ConnectToObject<Zetec.Ultrasound.DAL.IInspectionSurfaceInterpreter>("UltrasoundService.InspectionSurfaceInterpreter", "");
						// Both branches set the Rear inspection surface through the same service
						// after assigning the shape.
						specimenDescription.InspectionSurface = EInspectionSurface.Rear;
					}
					else /* Butt Weld Plate Specimen (Hash Plate) */
					{
						// Two plates of equal width and thickness with a V-groove weld between
						// them. The first plate uses the piece material; the second uses an
						// identical copy that lacks only the state.
						SpecimenShapePlateButtWeld WeldPlateSpecimen = new SpecimenShapePlateButtWeld();
						WeldPlateSpecimen.Plate1Material = material;
						// Both plates take their width from Piece.Length.
						double.TryParse(GetWorkspaceValue("Piece.Length"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out width);
						WeldPlateSpecimen.Plate1Width = Distance.CreateFrom(width, Distance.Millimeter);
						WeldPlateSpecimen.Plate2Material = WeldSpecimenPieceTwo;
						WeldPlateSpecimen.Plate2Width = Distance.CreateFrom(width, Distance.Millimeter);
						double.TryParse(GetWorkspaceValue("Piece.Thickness"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out thickness);
						WeldPlateSpecimen.PlatesThickness = Distance.CreateFrom(thickness, Distance.Millimeter);

						//Get weld geometry 
						WeldVShape weldedPlateVShape = new WeldVShape();
						// The plates are butted with no root gap; only the bevel angle and cap
						// height come from the workspace.
						weldedPlateVShape.GapBetweenComponents = Distance.CreateFrom(0, Distance.Millimeter);
						// Derived from the first weld point and the plate thickness; see
						// GetWeldAngle. It falls back to 20 degrees.
						double angle = GetWeldAngle();
						weldedPlateVShape.UpperWeldAngle = Angle.CreateFrom(angle,Angle.Degree);
						double.TryParse(GetWorkspaceValue("WeldTopCapGeometry.Height"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out CapHeight);
						weldedPlateVShape.WeldCapHeight = Distance.CreateFrom(CapHeight, Distance.Millimeter);
						// Weld length and the centering offset below both come from Piece.Width,
						// matching the flat-plate branch.
						double.TryParse(GetWorkspaceValue("Piece.Width"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out length);
						WeldPlateSpecimen.WeldLength = Distance.CreateFrom(length, Distance.Millimeter);
						WeldPlateSpecimen.WeldParameter = weldedPlateVShape;
						WeldPlateSpecimen.WeldMaterial = WeldingMaterial;

						Offset = -length / 2 / 1000;
						WeldPlateSpecimen.SetTranslation(new Point3D(0, Offset, 0));

						specimen.SpecimenShapeParameters = WeldPlateSpecimen;

						IInspectionSurfaceInterpreter specimenDescription = publiccontainer.ConnectToObject<Zetec.Ultrasound.DAL.IInspectionSurfaceInterpreter>("UltrasoundService.InspectionSurfaceInterpreter", "");
						specimenDescription.InspectionSurface = EInspectionSurface.Rear;

					}

				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Chooses the transmit probe (the first phased-array probe) and, for pitch-catch, the
		/// receive probe. It fills _Hardware and the transmit/receive probe and wedge parameter
		/// fields from the workspace. Wedge material velocities are scaled from the workspace's
		/// units by 1000. It throws when no phased-array probe exists, and it stops before the
		/// wedges when the material manager is missing.
		/// </summary>
		public void SetProbes()
		{
			bool probeFlag = false;
			uint numElement = 0;
			double probeFreq;
			double qwPitch;
			double qwWidth;
			double wedgeWidth;
			double wedgeHeight;
			double xPos;
			double xt;
			double wedgeAngle;
			double tempFrontPos;
			double offset;
			double SidePos;
			double firstElementHeight;
			double VsWedge;

			try
			{
				int totalProbesInWorkspace = 0;
				// A missing NumberOfProbes parses to 0, so both search loops are skipped and the
				// no-probe exception below is thrown.
				int.TryParse(GetWorkspaceValue("NumberOfProbes"), out totalProbesInWorkspace);

				// Reset on every import because the field outlives a single call.
				_pitchCatch = false;

				/* Get Transmit Probe Index */
				for (int probeIndex = 1; probeIndex <= totalProbesInWorkspace; ++probeIndex)
				{
					// The first probe whose Type is "PA" wins, and the loop breaks after it. Later
					// phased-array probes are reached only as the catch probe.
					if (GetWorkspaceValue(String.Format("Probe.{0}.Type", probeIndex.ToString())) == PhasedArray)
					{
						probeFlag = true;
						_transmitProbeIndex = probeIndex;
						_receiveProbeIndex = probeIndex;
						if (_ZennoRiaWorkspaceParameters.ContainsKey(String.Format("Probe.{0}.CatchProbeID", probeIndex)) == true)
						{
							if (GetWorkspaceValue(String.Format("Probe.{0}.CatchProbeID", probeIndex)).Length > 0)
							{
								_transmitProbeIndex = probeIndex;
								// Pitch-catch needs a non-empty CatchProbeID plus at least one
								// probe-level catch element bound. ReadWorkspace stored those
								// bounds only when a beamset had a non-zero value.
								if ((GetWorkspaceValue(String.Format("Probe.{0}.CatchElementStart", probeIndex)).Length > 0) || (GetWorkspaceValue(String.Format("Probe.{0}.CatchElementEnd", probeIndex)).Length > 0))
								{
									_pitchCatch = true;
								}
							}
						}
						break;
					}
				}

				/* Get Receive Probe Index */
				if (_pitchCatch == true)
				{
					for (int probeIndex = 1; probeIndex <= totalProbesInWorkspace; ++probeIndex)
					{
						// The receive probe is the one whose ID equals the transmit probe's
						// CatchProbeID. If none matches, _receiveProbeIndex keeps the transmit
						// index while _pitchCatch stays true, so the receive side is filled from
						// the transmit probe's own entries.
						if (GetWorkspaceValue(String.Format("Probe.{0}.ID", probeIndex)) == GetWorkspaceValue(String.Format("Probe.{0}.CatchProbeID", _transmitProbeIndex)))
						{
							_receiveProbeIndex = probeIndex;
							break;
						}
					}
				}

				if (probeFlag == false)
				{
					// Raised after both searches, so any workspace without a "PA" probe ends the
					// import here; the message box in ImportWorkspace shows the text.
					throw new Exception("The selected ZennoRia workspace did not contain a valid probe for import.");
				}

				/* If we have a valid probe in the workspace import it, else return */
				_Hardware = new Hardware();
				_PublicContainer.ConnectToObject<IOptionManager>("OptionManager", string.Empty);

				// New instances on every import, so a previous import's values never leak into
				// this one. The receive pair is created even without pitch-catch.
				_transmitProbeMatrixParameters = new ProbeMatrixParameters(_PublicContainer);
				_transmitWedgeMatrixParameters = new WedgeMatrixParameters();
				_receiveProbeMatrixParameters = new ProbeMatrixParameters(_PublicContainer);
				_receiveWedgeMatrixParameters = new WedgeMatrixParameters();

				/*****************************************************/
				/* Transmit Probe                                    */
				/*****************************************************/

				if (GetWorkspaceValue(String.Format("Probe.{0}.Transducer.TotalElements", _transmitProbeIndex)).Length > 0)
				{
					// A present but non-numeric TotalElements makes TryParse write 0, while an
					// absent value gives 1 in the else branch.
					uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.TotalElements", _transmitProbeIndex)), out numElement);
				}
				else
				{
					numElement = 1;
				}

				/* Transmit Probe Hardware */
				_Hardware.AvailableElements = numElement;
				// Pulser and receiver counts equal the transmit probe's element count; the receive
				// probe's count does not change the hardware.
				_Hardware.Pulsers = numElement;
				_Hardware.Receivers = numElement;

				/* Transmit Probe Parameters */
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.Frequency", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out probeFreq);
				_transmitProbeMatrixParameters.Frequency = Frequency.CreateFrom(probeFreq, Frequency.Megahertz);

				_transmitProbeMatrixParameters.NumberElementPrimaryAxis = numElement;
				_transmitProbeMatrixParameters.NumberElementSecondaryAxis = 1;
				_transmitProbeMatrixParameters.SkewAngle = Angle.CreateFrom(0, Angle.Degree);
				_transmitProbeMatrixParameters.Name = GetWorkspaceValue(String.Format("Probe.{0}.Transducer.PartNumber", _transmitProbeIndex));
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.ElementPitch", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out qwPitch);
				// A zero or unparsable pitch leaves the pitch at the constructor's default.
				if (qwPitch > 0.0)
				{
					_transmitProbeMatrixParameters.PrimaryAxisElementPitch = Distance.CreateFrom(qwPitch, Distance.Millimeter);
				}
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.ElementWidth", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out qwWidth);
				// A missing element width is replaced with 1 mm so the element size is never zero.
				if (qwWidth == 0)
				{
					qwWidth = 1;
				}
				_transmitProbeMatrixParameters.PrimaryAxisSize = Distance.CreateFrom(qwWidth, Distance.Millimeter);

				_transmitProbeMatrixParameters.ElementSymmetry = true;

				/*****************************************************/
				/* Receive Probe                                     */
				/*****************************************************/
				if (_pitchCatch == true)
				{
					// Same fields as the transmit probe, read from the receive probe's entries and
					// reusing the same local variables. The pitch guard and width fallback used
					// above are not applied here.
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.Frequency", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out probeFreq);
					_receiveProbeMatrixParameters.Frequency = Frequency.CreateFrom(probeFreq, Frequency.Megahertz);

					uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.TotalElements", _receiveProbeIndex)), out numElement);
					_receiveProbeMatrixParameters.NumberElementPrimaryAxis = numElement;
					_receiveProbeMatrixParameters.NumberElementSecondaryAxis = 1;
					_receiveProbeMatrixParameters.SkewAngle = Angle.CreateFrom(0, Angle.Degree);
					_receiveProbeMatrixParameters.Name = GetWorkspaceValue(String.Format("Probe.{0}.Transducer.PartNumber", _receiveProbeIndex));
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.ElementPitch", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out qwPitch);
					_receiveProbeMatrixParameters.PrimaryAxisElementPitch = Distance.CreateFrom(qwPitch, Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Transducer.ElementWidth", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out qwWidth);
					_receiveProbeMatrixParameters.PrimaryAxisSize = Distance.CreateFrom(qwWidth, Distance.Millimeter);

					_receiveProbeMatrixParameters.ReversePrimaryAxis = false;

					_receiveProbeMatrixParameters.ElementSymmetry = true;
				}

				/*****************************************************/
				/* Transmit Wedge                                    */
				/*****************************************************/

				IMaterialManager materialManager = _PublicContainer.ConnectToObject<IMaterialManager>("MaterialManager", "");
				// Returning here leaves both wedge parameter sets as freshly constructed, while
				// the probe parameters above are already filled; SetBeamsets still runs
				// afterwards.
				if (materialManager == null)
				{
					return;
				}

				Zetec.Core.SpecimenManager.Material material = new Zetec.Core.SpecimenManager.Material();
				Zetec.MaterialManager.Material materialCheck = new Zetec.MaterialManager.Material();
				materialCheck = materialManager.GetMaterial(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.MaterialName", _transmitProbeIndex)));
				material.MaterialDensity = materialCheck.MaterialDensity;
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Velocity", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out VsWedge);
				// The wedge velocity is scaled by 1000 to metres per second, as the specimen
				// velocities in SetSpecimen are. Both longitudinal and transversal are given the
				// same value.
				material.SoundVelocityLongitudinal = Velocity.CreateFrom((VsWedge * 1000), Velocity.MeterPerSecond);
				material.SoundVelocityTransversal = Velocity.CreateFrom((VsWedge * 1000), Velocity.MeterPerSecond);
				/* Should wedge material be fluid or solid ? Fluid = zero angle, solid = angle */
				material.State = Zetec.Core.SpecimenManager.Material.MaterialState.Fluid;
				material.Name = materialCheck.Name;

				/* Transmitter Wedge */
				_transmitWedgeMatrixParameters.Name = GetWorkspaceValue(String.Format("Probe.{0}.Wedge.PartNumber", _transmitProbeIndex));
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Width", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out wedgeWidth);
				// Wedge.Width becomes the wedge's front length, and half of it is used below for
				// the secondary-axis reference and first-element offset.
				_transmitWedgeMatrixParameters.FrontLength = Distance.CreateFrom(wedgeWidth, Distance.Millimeter);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Height", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out wedgeHeight);
				_transmitWedgeMatrixParameters.Height = Distance.CreateFrom(wedgeHeight, Distance.Millimeter);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.X", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xPos);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Xt", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xt);
				// For example, Wedge.X 10 and Wedge.Xt 5 give a side length of 15 mm.
				_transmitWedgeMatrixParameters.SideLength = Distance.CreateFrom((xPos + xt), Distance.Millimeter);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Angle", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out wedgeAngle);
				_transmitWedgeMatrixParameters.WedgeAngle = Angle.CreateFrom(wedgeAngle, Degree.Instance);
				_transmitWedgeMatrixParameters.ExtendBy = Distance.CreateFrom(0.0, Distance.Millimeter);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.FrontPosition", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempFrontPos);
				// Front position minus the same X + Xt sum. With FrontPosition 50 and the values
				// above this is 50 - 15 = 35 mm; Xt alone becomes the wedge and first-element
				// primary offsets.
				_transmitWedgeMatrixParameters.PrimaryAxisWedgeReference = Distance.CreateFrom(tempFrontPos - (xPos + xt), Distance.Millimeter);
				_transmitWedgeMatrixParameters.PrimaryAxisWedgeOffset = Distance.CreateFrom(xt, Distance.Millimeter);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.SidePosition", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out SidePos);
				// For example, a wedge width of 30 and SidePosition 2 give -15 - 2 = -17 mm.
				offset = -(wedgeWidth / 2) - SidePos;
				_transmitWedgeMatrixParameters.SecondaryAxisWedgeReference = Distance.CreateFrom(offset, Distance.Millimeter);
				double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Z", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out firstElementHeight);
				_transmitWedgeMatrixParameters.FirstElementHeight = Distance.CreateFrom(firstElementHeight, Distance.Millimeter);
				_transmitWedgeMatrixParameters.FirstElementPrimaryAxisOffset = Distance.CreateFrom(xt, Distance.Millimeter);
				// The first element sits on the wedge's centreline across its width, half the
				// front length in from the edge (15 mm for a 30 mm wedge).
				_transmitWedgeMatrixParameters.FirstElementSecondaryAxisOffset = Distance.CreateFrom((wedgeWidth / 2), Distance.Millimeter);
				_transmitWedgeMatrixParameters.Material = material;

				/* Receive Wedge 
				*
				*/
				if (_pitchCatch == true)
				{
					/* Receiver Wedge */
					_receiveWedgeMatrixParameters.Name = GetWorkspaceValue(String.Format("Probe.{0}.Wedge.PartNumber", _receiveProbeIndex));
					// The receive wedge is derived the same way as the transmit wedge, from the
					// receive probe's entries.
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Width", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out wedgeWidth);
					_receiveWedgeMatrixParameters.FrontLength = Distance.CreateFrom(wedgeWidth, Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Height", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out wedgeHeight);
					_receiveWedgeMatrixParameters.Height = Distance.CreateFrom(wedgeHeight, Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.X", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xPos);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Xt", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xt);
					_receiveWedgeMatrixParameters.SideLength = Distance.CreateFrom((xPos + xt), Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Angle", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out wedgeAngle);
					_receiveWedgeMatrixParameters.WedgeAngle = Angle.CreateFrom(wedgeAngle, Degree.Instance);
					_receiveWedgeMatrixParameters.ExtendBy = Distance.CreateFrom(0.0, Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.FrontPosition", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempFrontPos);
					_receiveWedgeMatrixParameters.PrimaryAxisWedgeReference = Distance.CreateFrom(tempFrontPos - (xPos + xt), Distance.Millimeter);
					_receiveWedgeMatrixParameters.PrimaryAxisWedgeOffset = Distance.CreateFrom(xt, Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.SidePosition", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out SidePos);
					offset = -(wedgeWidth / 2) - SidePos;
					_receiveWedgeMatrixParameters.SecondaryAxisWedgeReference = Distance.CreateFrom(offset, Distance.Millimeter);
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Z", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out firstElementHeight);
					_receiveWedgeMatrixParameters.FirstElementHeight = Distance.CreateFrom(firstElementHeight, Distance.Millimeter);
					_receiveWedgeMatrixParameters.FirstElementPrimaryAxisOffset = Distance.CreateFrom(xt, Distance.Millimeter);
					_receiveWedgeMatrixParameters.FirstElementSecondaryAxisOffset = Distance.CreateFrom((wedgeWidth / 2), Distance.Millimeter);
					materialCheck = new Zetec.MaterialManager.Material();
					// The receive wedge gets its own Material instance, from its own material name
					// and velocity, so it does not share the transmit wedge's material object.
					materialCheck = materialManager.GetMaterial(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.MaterialName", _receiveProbeIndex)));
					material = new Zetec.Core.SpecimenManager.Material();
					material.MaterialDensity = materialCheck.MaterialDensity;
					double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Wedge.Velocity", _receiveProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out VsWedge);
					material.SoundVelocityLongitudinal = Velocity.CreateFrom((VsWedge * 1000), Velocity.MeterPerSecond);
					material.SoundVelocityTransversal = Velocity.CreateFrom((VsWedge * 1000), Velocity.MeterPerSecond);
					/* Should wedge material be fluid or solid ? Fluid = zero angle, solid = angle */
					material.State = Zetec.Core.SpecimenManager.Material.MaterialState.Fluid;
					material.Name = materialCheck.Name;
					_receiveWedgeMatrixParameters.Material = material;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Replaces all channels of the first ultrasound setup with one channel per transmit-probe
		/// beamset. It first creates and commits the channels in a transaction, then for each one
		/// sets the wave type, probe, wedge and a linear or azimuthal focal-law generator, and runs
		/// the Compute Delay action. After all delays are computed it sets each beam's first gate
		/// from the workspace and shows the beam layout.
		/// </summary>
		public void SetBeamsets()
		{
			/* Get Needed Tools */
			IChildFrame childFrame = _MainFrame.ActiveChild;
			if (childFrame == null)return;
			IComponentManager componentManager = childFrame.ProcessingUnit.ComponentManagerInstance;
			IPublicContainer publicContainer = componentManager.PublicContainerInstance;
			IFocalLawCalculatorManager focalLawManager = publicContainer.ConnectToObject<IFocalLawCalculatorManager>("FocalLawCalculator.Manager", "");
			// Both early returns happen before the transaction is opened, so the existing channels
			// remain unchanged.
			if (focalLawManager == null)return;
			_PublicContainer.ConnectToObject<IOptionManager>("OptionManager", string.Empty);
			IUltrasoundService ultrasoundService = publicContainer.ConnectToObject<IUltrasoundService>("UltrasoundService.UltrasoundService", "");

			UltrasoundManager ultrasoundManager = ultrasoundService.Repository.UltrasoundManager;
			// Channel creation happens on the transaction's manager, and Commit below publishes it
			// before the channels are configured through the UI services.
			ultrasoundManager = ultrasoundManager.BeginTransaction<UltrasoundManager>();
			try
			{
				/* Create a Setup */
				UltrasoundSetup ultrasoundSetup = ultrasoundManager.UltrasoundSetups[0];
				// Every existing channel is removed, so the new channels are the setup's only
				// channels. The gate loop depends on this when it maps beamset i to Channels[i -
				// 1].
				ultrasoundSetup.RemoveAllChannels();

				/* Create Channels */
				IUltrasoundSettingsUI ultrasoundSettingsUI = _PublicContainer.ConnectToObject<IUltrasoundSettingsUI>();
				IActionManager actionManager = _ActionManagerControl as IActionManager;

				int BeamsetCount = 0;
				int.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.NumberOfBeamsets", _transmitProbeIndex)), out BeamsetCount);
				// Sized one larger so that index i matches the one-based beamset number; slot 0 is
				// never used.
				Channel[] channels = new Channel[(BeamsetCount + 1)];
				ProbeMatrixParameters[] probematrix = new ProbeMatrixParameters[(BeamsetCount + 1)];
				WedgeMatrixParameters[] wedgematrix = new WedgeMatrixParameters[(BeamsetCount + 1)];

				for (int i = 1; i <= BeamsetCount; i++)
				{
					// Each channel starts with linear digitization, no synchronization, A-scan
					// collection and one beam named "Default Beam". The gate loop later reads that
					// beam's first gate.
					Channel channel = new Channel(ultrasoundSetup);
					channel.Digitalization = new LinearDigitalization(channel);
					channel.SynchronizationMode = ESynchronizationMode.None;
					// Active collection of all Ascan
					channel.ProduceAscan = true;

					// Create a default echodynamic beam
					Beam beam = new Beam(channel);
					beam.Name = "Default Beam";
					channel.AddBeam(beam);

					// For example, a probe label "PA1", a beamset label "S40-70" and i = 2 give
					// the channel name "PA1.S40-70 2".
					channel.Name = GetWorkspaceValue(String.Format("Probe.{0}.Label", _transmitProbeIndex)) + "." + GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.Label", _transmitProbeIndex, i)) + " " + i;
					channels[i] = channel;
					ultrasoundSetup.AddChannel(channel);

					// Each channel gets its own copy of the transmit probe and wedge, because
					// wedgematrix[i] is changed per channel below.
					ProbeMatrixParameters probe = GetProbeMatrixParametersClone();
					WedgeMatrixParameters wedge = GetWedgeMatrixParametersClone();

					probematrix[i] = probe;
					wedgematrix[i] = wedge;
				}

				// Everything after this point works on the committed channels rather than on the
				// transaction copy.
				ultrasoundManager.Commit();
 
				/********************************************************************************/
				/* Configure Channels                                                           */
				/********************************************************************************/

				ultrasoundManager = ultrasoundService.Repository.UltrasoundManager;

				IUTApplication channelOptions = null;
				
				for (int i = 1; i <= BeamsetCount; i++)
				{
					// The setup and channel are selected on the settings UI before
					// CurrentUTApplication is read, and the hardware and every later setting go to
					// that application.
					ultrasoundSettingsUI.CurrentSetup = ultrasoundManager.UltrasoundSetups[0];
					ultrasoundSettingsUI.CurrentChannel = channels[i];
					channelOptions = focalLawManager.CurrentUTApplication;
					channelOptions.Hardware = _Hardware;

					List<SoundWaveType> mode = new List<SoundWaveType>();
					// "1" selects shear waves; any other value, including a missing one, selects
					// longitudinal. One list instance is assigned to both transmitter and
					// receiver.
					if (GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.VelocityMode", _transmitProbeIndex, i)) == "1")
					{
						mode.Add(SoundWaveType.Shear);
					}
					else
					{
						mode.Add(SoundWaveType.Longitudinal);
					}

					channelOptions.Specimen.TransmitterWaveType = mode;
					channelOptions.Specimen.ReceiverWaveType = mode;

					// The receiver probe and wedge are set only for pitch-catch; otherwise the
					// transmitter probe and wedge are the only ones set.
					channelOptions.ProbeUsage.PitchAndCatch = _pitchCatch;

					if (_pitchCatch == true)
					{
						channelOptions.SetReceiverProbe(_receiveProbeMatrixParameters);
						channelOptions.SetReceiverWedge(_receiveWedgeMatrixParameters);
					}

					channelOptions.ProbeUsage.ProbeType = ProbeType.MatrixProbe;
					channelOptions.SetTransmitterProbe(probematrix[i]);
					channelOptions.SetTransmitterWedge(wedgematrix[i]);

					/* FIX for force generation of a2dgain waypoints !!! */
					wedgematrix[i].Height = (wedgematrix[i].Height + 0.00001);
					wedgematrix[i].Height = (wedgematrix[i].Height - 0.00001);

					//
					// If beamsetType = One Beam, then use linear focal law.
					// Otherwise use one focal law per Beam (Default Beam is Projected One Beam).
					//
					FocalLawGeneratorAzimuthal generator = new FocalLawGeneratorAzimuthal(_PublicContainer);
					FocalLawGeneratorLinear linearGenerator = new FocalLawGeneratorLinear(_PublicContainer);

					//
					// Generic Focal Law generator properties , some will be override by ZennoRia settings
					//

					string BeamsetType = GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.BeamsetType", _transmitProbeIndex, i));

					// Linear, single and conventional beamsets use the linear generator with one
					// refracted angle. Every other type, sectorial or spread for example, uses the
					// azimuthal generator with an angle range.
					if (BeamsetType == "utBeamsetLinear" || BeamsetType == "utBeamsetSingle" || BeamsetType == "utConventional")
					{
						//Export Linear
						linearGenerator.TransmitterElementConnection.Connection = 1;
						linearGenerator.ReceiverElementConnection.Connection = 1;

						//Angulation - Fix angle to 1 beam only.
						double startRefAngle;
						// The single refracted angle comes from the beamset's RefractedAngle.
						// ReadWorkspace synthesized it from the wedge angle for probes without
						// beamsets.
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.RefractedAngle", _transmitProbeIndex, i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out startRefAngle);
						linearGenerator.BeamAngleSelection.RefractedAngleStart = Angle.CreateFrom(startRefAngle, Degree.Instance);

						//Transmit and Receive Element settings
						uint startE;
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.StartElement", _transmitProbeIndex, i)), out startE);
						linearGenerator.TransmitterElementConnection.PrimaryAxisStartIndex = startE;
						linearGenerator.ReceiverElementConnection.PrimaryAxisStartIndex = startE;

						//Reconstruct a2dScan when: scanbyProbeMove
						uint numBeams;
						// NumBeams goes to the transmitter's stop index only; this cast requires
						// the transmitter connection to be an ElementConnectionLinear.
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.NumBeams", _transmitProbeIndex, i)), out numBeams);
						((ElementConnectionLinear)linearGenerator.TransmitterElementConnection).PrimaryAxisStopIndex = numBeams;
						linearGenerator.TransmitterElementConnection.SecondaryAxisAperture = 1;
						linearGenerator.ReceiverElementConnection.SecondaryAxisAperture = 1;

						//Aperture
						uint ApertureElements;
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.ApertureElements", _transmitProbeIndex, i)), out ApertureElements);
						// Transmitter and receiver share the same aperture taken from
						// ApertureElements.
						uint WidthStep = uint.Parse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.ApertureElements", _transmitProbeIndex, i)));
						linearGenerator.TransmitterElementConnection.PrimaryAxisAperture = WidthStep;
						linearGenerator.ReceiverElementConnection.PrimaryAxisAperture = WidthStep;

						//Forcing focusing type to "Emission Focus"
						linearGenerator.FocalPointSelection.FocusingType = FocusingType.EmissionDepthFocus;

						//Focus depth
						double FocusLen;
						// Emission focus at the beamset's FocusLength in millimetres; a missing
						// value gives 0.
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.FocusLength", _transmitProbeIndex, i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out FocusLen);
						linearGenerator.FocalPointSelection.StartEmissionFocus = Distance.CreateFrom(FocusLen, Distance.Millimeter);

						//Pitch-and-Catch Setting through Focal Law
						ProbeMatrix probMatrixTransmitter;
						ProbeMatrix probMatrixReceiver;
						// With pitch-catch the transmitter and receiver are different probes, the
						// receiver being the shared receive parameters. Otherwise both entries
						// wrap this channel's copy as transmitter-and-receiver.
						if (_pitchCatch == true)
						{
							probMatrixTransmitter = new ProbeMatrix(probematrix[i], ProbeDirection.Transmitter, 0);
							probMatrixReceiver = new ProbeMatrix(_receiveProbeMatrixParameters, ProbeDirection.Receiver, 0);
						}
						else
						{
							probMatrixTransmitter = new ProbeMatrix(probematrix[i], ProbeDirection.TransmitterAndReceiver, 0);
							probMatrixReceiver = new ProbeMatrix(probematrix[i], ProbeDirection.TransmitterAndReceiver, 0);
						}

						//Setting pitch and catch values for Transmitter and Receiver
						linearGenerator.ReceiverProbe = probMatrixReceiver;
						linearGenerator.TransmitterProbe = probMatrixTransmitter;

						//
						// Pass Workspace values for FL relative to BeamAngleSelection, ApertureElements, TxRxElementConnection, and Flaw Focusing
						//
						channelOptions.UseFocalLawsForProjectedSequence = true;

						// The generator is set last, after all of its properties, and the Compute
						// Delay action after this branch builds the laws from it.
						channelOptions.SetLawGenerator(linearGenerator);
					}
					else
					{
						//
						// Setup a Azimuthal Focal Law for Each Available Scan Beamsets
						//
						generator.BeamAngleSelection.BeamDuoSelection = BeamDuoSelection.RefractedAngle;
						// Skew is fixed at zero, so only the refracted angle varies across the
						// beams.
						generator.BeamAngleSelection.SkewAngleStart = Angle.CreateFrom(0, Angle.Degree);
						generator.BeamAngleSelection.SkewAngleStop = Angle.CreateFrom(0, Angle.Degree);
						generator.BeamAngleSelection.SkewAngleResolution = Angle.CreateFrom(1, Degree.Instance);

						//Angulation
						double startRefAngle;
						double stopRefAngle;
						// A spread beamset writes its angles as AngleStart and AngleEnd.
						bool spread = BeamsetType == "utBeamsetSpread";
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.{2}", _transmitProbeIndex, i, spread ? "AngleStart" : "AngleMin")), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out startRefAngle);
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.{2}", _transmitProbeIndex, i, spread ? "AngleEnd" : "AngleMax")), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out stopRefAngle);

						uint numBeams;
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.NumBeams", _transmitProbeIndex, i)), out numBeams);
						generator.BeamAngleSelection.RefractedAngleStart = Angle.CreateFrom(startRefAngle, Degree.Instance);
						generator.BeamAngleSelection.RefractedAngleStop = Angle.CreateFrom(stopRefAngle, Degree.Instance);

						//Transmit and Receive Element settings
						uint startE;
						uint ApertureElements;
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.StartElement", _transmitProbeIndex, i)), out startE);
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.ApertureElements", _transmitProbeIndex, i)), out ApertureElements);

						// Raising one beam to two keeps the step divisor at least 1, and the step
						// then covers the whole start-to-stop span.
						if (numBeams == 1)
						{
							numBeams = 2;
						}

						// For example, angles 40 to 70 with NumBeams 31 give a 1-degree
						// resolution; a single beam from 40 to 70 gives a 30-degree step.
						double angleStep = (stopRefAngle - startRefAngle) / (numBeams - 1);
						generator.BeamAngleSelection.RefractedAngleResolution = Angle.CreateFrom(angleStep, Degree.Instance);

						generator.TransmitterElementConnection.Connection = 1;
						generator.TransmitterElementConnection.PrimaryAxisStartIndex = startE;
						generator.TransmitterElementConnection.PrimaryAxisAperture = ApertureElements;

						uint startE1;
						uint ApertureElements1;
						// Without pitch-catch the receiver start element and aperture are the
						// transmit probe's own; with it, the beamset's catch elements on the
						// receive probe.
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.StartElement", _receiveProbeIndex, i)), out startE1);
						uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.ApertureElements", _receiveProbeIndex, i)), out ApertureElements1);
						if (_pitchCatch == true)
						{
							uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.CatchElementStart", _transmitProbeIndex, i)), out startE1);
							uint.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.CatchElementEnd", _transmitProbeIndex, i)), out ApertureElements1);
							// The catch end is inclusive, so elements 33 to 64 give an aperture of
							// 64 - 33 + 1 = 32 starting at element 33.
							ApertureElements1 = ApertureElements1 - startE1 + 1;
						}

						generator.ReceiverElementConnection.Connection = 1;
						generator.ReceiverElementConnection.PrimaryAxisStartIndex = startE1;
						generator.ReceiverElementConnection.PrimaryAxisAperture = ApertureElements1;

						//Setting Focusing technique per beamset
						double FocusLen;
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.FocusLength", _transmitProbeIndex, i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out FocusLen);

						//Setting Focusing technique per beamset
						int FocusingTechnique;
						// A missing or non-numeric FocusType parses to 0, so such beamsets take
						// case 0, not the default case.
						int.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.FocusType", _transmitProbeIndex, i)), out FocusingTechnique);
						switch (FocusingTechnique)
						{
							case 0:
								generator.FocalPointSelection.FocusingType = FocusingType.EmissionDepthFocus;
								// Case 0 ignores FocusLength and always focuses at 20 mm.
								generator.FocalPointSelection.StartEmissionFocus = Distance.CreateFrom(20, Distance.Millimeter);
								break;
							case 1:
								generator.FocalPointSelection.FocusingType = FocusingType.DepthFocus;
								generator.FocalPointSelection.StartEmissionFocus = Distance.CreateFrom(FocusLen, Distance.Millimeter);
								break;
							case 2:
								generator.FocalPointSelection.FocusingType = FocusingType.FocalPlane;
								double frontPosition = 0.0;
								double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.FrontPosition", _transmitProbeIndex)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out frontPosition);
								// The focal plane offset adds the probe's front position to the
								// focus length. For example, FrontPosition 50 and FocusLength 25
								// give 75 mm.
								FocusLen = frontPosition + FocusLen;
								generator.FocalPointSelection.FocalPlaneStartOffset = Distance.CreateFrom(FocusLen, Distance.Millimeter);
								break;
							case 3:
								generator.FocalPointSelection.FocusingType = FocusingType.EmissionDepthFocus;
								generator.FocalPointSelection.StartEmissionFocus = Distance.CreateFrom(FocusLen, Distance.Millimeter);
								break;
							case 4:
								generator.FocalPointSelection.FocusingType = FocusingType.TOFD;
								break;
							// Any FocusType above 4, or negative, turns focusing off.
							default:
								generator.FocalPointSelection.FocusingType = FocusingType.NoFocusing;
								break;
						}

						//Pitch-and Catch Setting through Focal Law
						ProbeMatrix probMatrixTransmitter;
						ProbeMatrix probMatrixReceiver;
						if (_pitchCatch == true)
						{
							probMatrixTransmitter = new ProbeMatrix(probematrix[i], ProbeDirection.Transmitter, 0);
							probMatrixReceiver = new ProbeMatrix(_receiveProbeMatrixParameters, ProbeDirection.Receiver, 0);
						}
						else
						{
							probMatrixTransmitter = new ProbeMatrix(probematrix[i], ProbeDirection.TransmitterAndReceiver, 0);
							probMatrixReceiver = new ProbeMatrix(probematrix[i], ProbeDirection.TransmitterAndReceiver, 0);
						}

						//Setting pitch and catch values for Transmitter and Receiver
						generator.ReceiverProbe = probMatrixReceiver;
						generator.TransmitterProbe = probMatrixTransmitter;

						//
						// Pass Workspace values for FL relative to BeamAngleSelection, ApertureElements, TxRxElementConnection, and Flaw Focusing
						//
						channelOptions.UseFocalLawsForProjectedSequence = true;

						//
						// Set Focal Law Generator for the current device being configured
						//
						channelOptions.SetLawGenerator(generator);
					} //end else
					
					/* Click ComputeDelay, the same function as the toolbar "Compute Delay" button, it searchs */
					/* for a registered function eg: "FocalLawCalculator.ComputeDelay. */
					if (actionManager.Exist("FocalLawCalculatorUI.ComputeDelay"))
					{
						// Runs only if the focal-law UI registered this action. It runs once per
						// channel while that channel is still the current one.
						actionManager.DoAction("FocalLawCalculatorUI.ComputeDelay", null, true);
					}
				} //end for

				//Need reset gate depths after computing delays
				for (int i = 1; i <= BeamsetCount; ++i)
				{
					// The gates are set only after every channel has its delays computed. Beamset
					// i maps to the (i-1)th channel because the setup holds only the channels
					// created above, in the same order.
					foreach (Beam myBeam in ultrasoundSetup.Channels[i - 1].Beams)
					{
						// Only the first gate of each beam is set; the cast requires that gate to
						// be a UTGate.
						UTGate gate = (UTGate)myBeam.Gates[0];
						double GateStart;
						double GateWidth;
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.GateStart",_transmitProbeIndex,i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out GateStart);
						double.TryParse(GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.GateLength", _transmitProbeIndex, i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out GateWidth);
						string velocityMode = GetWorkspaceValue(String.Format("Probe.{0}.Beamset.{1}.VelocityMode", _transmitProbeIndex, i));
						// GateStart and GateLength are distances converted to round-trip times
						// with the beamset's own VelocityMode.
						AcousticTime acousticStart = CalculateGateTime(GateStart, velocityMode);
						AcousticTime acousticWidth = CalculateGateTime(GateWidth, velocityMode);
						gate.TimeGate.Start = acousticStart;
						gate.TimeGate.Width = acousticWidth;
					}
				}

				if (actionManager.Exist("FocalLawCalculatorUI.ShowBeamLayout"))
				{
					// Runs once after every channel is configured, only if that action is
					// registered.
					actionManager.DoAction("FocalLawCalculatorUI.ShowBeamLayout", null, true);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion Methods

		#region Utility Functions

		/// <summary>
		/// Returns an empty string for any key that is not in the dictionary, so callers never see
		/// a missing-key exception. Numeric callers then get 0 from TryParse, and string
		/// comparisons simply fail to match.
		/// </summary>
		private string GetWorkspaceValue(string key)
		{
			try
			{
			    return _ZennoRiaWorkspaceParameters[key];
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Returns the upper weld bevel angle in degrees. It falls back to 20 when the weld points
		/// cannot be read or the first point's X exceeds the thickness.
		/// </summary>
		private double GetWeldAngle()
		{
			double weldAngle = 20;
			try
			{
				double thickness;
				double.TryParse(GetWorkspaceValue("Piece.Thickness"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out thickness);
				// A zero or missing thickness becomes 1 so the division below cannot be by zero.
				// The asin ratio is then just the point's X value.
				if (thickness == 0)
				{
					thickness += 1;
				}
				string Points = GetWorkspaceValue("WeldGeometry.Points");
				string[] pointsList = Points.Split(';');
				string[] half1 = pointsList[0].Split(',');
				// Math.Abs makes the sign of X irrelevant, so -5 and 5 give the same angle. A
				// non-numeric X makes double.Parse throw, and the catch keeps 20 degrees.
				double half1Height = Math.Abs(double.Parse(half1[0], CultureInfo.InvariantCulture));
				// The asin ratio must lie within [-1, 1]; a first X of WeldGeometry.Points larger
				// than the thickness gives NaN, and the 20 degree default is kept. For example, a
				// point X of 5 on a 10 mm plate gives asin(0.5) = 30 degrees.
				double asin = Math.Asin(half1Height / thickness);
				if (!double.IsNaN(asin)) weldAngle = RadianToDegree(asin);
			}
			catch
			{
			}
			return weldAngle;
		}

		/// <summary>
		/// For example, Math.PI / 6 gives 30 degrees.
		/// </summary>
		private double RadianToDegree(double angle)
		{
			return angle * (180.0 / Math.PI);
		}

        /// <summary>
        /// Builds a new probe parameter object from the transmit template's frequency, element
        /// counts, skew, name, pitch, size and symmetry. These are the fields SetProbes set on the
        /// transmit side. It needs SetProbes to have run first.
        /// </summary>
        private ProbeMatrixParameters GetProbeMatrixParametersClone()
		{
			_PublicContainer.ConnectToObject<IOptionManager>("OptionManager", string.Empty);
			ProbeMatrixParameters clone = new ProbeMatrixParameters(_PublicContainer);
			clone.Frequency = _transmitProbeMatrixParameters.Frequency;
			clone.NumberElementPrimaryAxis = _transmitProbeMatrixParameters.NumberElementPrimaryAxis;
			clone.NumberElementSecondaryAxis = _transmitProbeMatrixParameters.NumberElementSecondaryAxis;
			clone.SkewAngle = _transmitProbeMatrixParameters.SkewAngle;
			clone.Name = _transmitProbeMatrixParameters.Name;
			clone.PrimaryAxisElementPitch = _transmitProbeMatrixParameters.PrimaryAxisElementPitch;
			clone.PrimaryAxisSize = _transmitProbeMatrixParameters.PrimaryAxisSize;
			clone.ElementSymmetry = _transmitProbeMatrixParameters.ElementSymmetry;
			return clone;
		}

        /// <summary>
        /// Copies every transmit wedge field that SetProbes sets, including the material, into a
        /// new wedge parameter object for one channel.
        /// </summary>
        private WedgeMatrixParameters GetWedgeMatrixParametersClone()
		{
			WedgeMatrixParameters clone = new WedgeMatrixParameters();
			clone.Name = _transmitWedgeMatrixParameters.Name;
			clone.FrontLength = _transmitWedgeMatrixParameters.FrontLength;
			clone.Height = _transmitWedgeMatrixParameters.Height;
			clone.SideLength = _transmitWedgeMatrixParameters.SideLength;
			clone.WedgeAngle = _transmitWedgeMatrixParameters.WedgeAngle;
			clone.ExtendBy = _transmitWedgeMatrixParameters.ExtendBy;
			clone.PrimaryAxisWedgeReference = _transmitWedgeMatrixParameters.PrimaryAxisWedgeReference;
			clone.PrimaryAxisWedgeOffset = _transmitWedgeMatrixParameters.PrimaryAxisWedgeOffset;
			clone.SecondaryAxisWedgeReference = _transmitWedgeMatrixParameters.SecondaryAxisWedgeReference;
			clone.FirstElementHeight = _transmitWedgeMatrixParameters.FirstElementHeight;
			clone.FirstElementPrimaryAxisOffset = _transmitWedgeMatrixParameters.FirstElementPrimaryAxisOffset;
			clone.FirstElementSecondaryAxisOffset = _transmitWedgeMatrixParameters.FirstElementSecondaryAxisOffset;
			clone.Material = _transmitWedgeMatrixParameters.Material;
			return clone;
		}

		/// <summary>
		/// Converts a one-way distance in millimetres to a round-trip acoustic time. It uses the
		/// piece's shear velocity when velocityMode is "1", or else Piece.Velocity, which differs
		/// from the Piece.Velocity2 key used for the specimen material.
		/// </summary>
		private AcousticTime CalculateGateTime(double Distance, string velocityMode)
		{
			AcousticTime result;

			//ZennoRia P/V Velocity
			double TestVelocity;
			// The gate time uses the beamset's own VelocityMode, as the wave type chosen in
			// SetBeamsets does.
			if (velocityMode == "1")
			{
				double.TryParse(GetWorkspaceValue("Piece.VelocityShear"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out TestVelocity);
			}
			else
			{
				double.TryParse(GetWorkspaceValue("Piece.Velocity"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out TestVelocity);
			}
			// Multiplying millimetres per microsecond by 10^6 gives millimetres per second, so a
			// distance in millimetres divided by it is in seconds.
			TestVelocity = TestVelocity * Math.Pow(10, 6);

			//Calculate the time gate value for the UT system
			double Secs = Distance / TestVelocity;
			// Doubled for the out-and-back path. For example, 10 mm at 5.9 mm/µs gives 10 / 5.9e6
			// ≈ 1.69e-6 s, so the gate gets about 3.39 µs.
			result = AcousticTime.CreateFrom(2 * Secs, AcousticTime.Second);
			return result;
		}

		#endregion Utility Functions
	}
}
