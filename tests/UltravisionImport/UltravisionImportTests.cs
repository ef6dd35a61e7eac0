using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using Zetec.Core;
using Zetec.Core.SpecimenManager;
using Zetec.FocalLawCalculatorEngine;
using Zetec.Ultrasound.DAL;

namespace Tests.UltravisionImport
{
	public class UltravisionImportTests
	{
		[Fact]
		public void LoadRegistersTheShowActionAndItsMenuItem()
		{
			Host host = new Host();
			global::UltravisionImport.UltravisionImport plugin = new global::UltravisionImport.UltravisionImport();
			plugin.Create(host.ComponentManager);
			plugin.Load();
			plugin.OnRequestBarInfo();

			Assert.Same(plugin, host.ComponentManager.PublicContainerInstance.ConnectToObject<global::UltravisionImport.IUltravisionImport>());
			Assert.True(host.ActionManager.Exist("UltravisionImport.Show"));
			Assert.Equal("Import ZennoRia Workspace", host.BarItemManager.Items["UltravisionImport.Show"].Text);
			Assert.NotNull(host.BarItemManager.Items["UltravisionImport.Show"].Image);
			Assert.Equal(new[] { "UltravisionImport.Show", "MainFrame.File.Open" }, host.BarManager.Bars["Menu File"].Items);
			Assert.Contains("UltravisionImport.Show", host.BarManager.Bars["EclipseScientific"].Items);
		}

		[Fact]
		public void ImportBuildsButtWeldSpecimenAndOneChannelPerBeamset()
		{
			Host host = new Host();
			global::UltravisionImport.UltravisionImport plugin = new global::UltravisionImport.UltravisionImport();
			plugin.Create(host.ComponentManager);
			plugin.Load();
			string workspace = Path.Combine(Path.GetDirectoryName(typeof(UltravisionImportTests).Assembly.Location), "..", "UltravisionImport", "PAWeld.ebwk");

			// The steps and order of the plug-in's import.
			plugin.ReadWorkspace(workspace);
			plugin.SetSpecimen();
			plugin.SetProbes();
			plugin.SetBeamsets();

			// The first weld point's X of 10 on a 20 mm plate gives asin(0.5) = 30 degrees.
			SpecimenShapePlateButtWeld weld = Assert.IsType<SpecimenShapePlateButtWeld>(host.Specimen.SpecimenShapeParameters);
			Assert.Equal(30, weld.WeldParameter.UpperWeldAngle.Value, 6);
			Assert.Equal(20, weld.PlatesThickness.Value);

			// The reference beamset is skipped, so the sectorial one is beamset 2.
			var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
			Assert.Equal(new[] { "PA1.L60 1", "PA1.S40-70 2" }, channels.ConvertAll(c => c.Name));
			FocalLawGeneratorLinear linear = Assert.IsType<FocalLawGeneratorLinear>(host.FocalLawCalculator.Applications[channels[0]].LawGenerator);
			Assert.Equal(60, linear.BeamAngleSelection.RefractedAngleStart.Value);
			Assert.Equal(16u, linear.TransmitterElementConnection.PrimaryAxisAperture);
			FocalLawGeneratorAzimuthal sectorial = Assert.IsType<FocalLawGeneratorAzimuthal>(host.FocalLawCalculator.Applications[channels[1]].LawGenerator);
			Assert.Equal(FocusingType.DepthFocus, sectorial.FocalPointSelection.FocusingType);
			Assert.Equal(1, sectorial.BeamAngleSelection.RefractedAngleResolution.Value, 6);

			// Gates are round-trip times at the shear velocity of 3.24 mm/us: 10 mm gives 2 * 10 / 3.24e6 s.
			TimeGate gate = ((UTGate)channels[0].Beams[0].Gates[0]).TimeGate;
			Assert.Equal(2 * 10 / 3.24e6, gate.Start.Value, 12);
			Assert.Equal(2 * 5 / 3.24e6, ((UTGate)channels[1].Beams[0].Gates[0]).TimeGate.Start.Value, 12);
			Assert.Equal(new[] { "FocalLawCalculatorUI.ComputeDelay", "FocalLawCalculatorUI.ComputeDelay", "FocalLawCalculatorUI.ShowBeamLayout" }, host.ActionManager.Done);
		}

		// Imports PAWeld.ebwk, edited by edit, through the plug-in's own steps, and returns the host it set up.
		static Host ImportEdited(Action<XmlDocument> edit)
		{
			Host host = new Host();
			global::UltravisionImport.UltravisionImport plugin = new global::UltravisionImport.UltravisionImport();
			plugin.Create(host.ComponentManager);
			plugin.Load();
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Path.GetDirectoryName(typeof(UltravisionImportTests).Assembly.Location), "..", "UltravisionImport", "PAWeld.ebwk"));
			edit(doc);
			string workspace = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ebwk");
			doc.Save(workspace);
			try
			{
				plugin.ReadWorkspace(workspace);
				plugin.SetSpecimen();
				plugin.SetProbes();
				plugin.SetBeamsets();
			}
			finally { File.Delete(workspace); }
			return host;
		}

		[Fact]
		public void TheSpecimenTakesTheWorkspacesVelocitiesInMetresPerSecond()
		{
			// The program writes the piece's longitudinal velocity, in mm/us, also as Velocity2.
			Host host = ImportEdited(doc => ((XmlElement)doc.SelectSingleNode("//Piece")).SetAttribute("Velocity2", "5.92"));

			// 5.92 mm/us is 5920 m/s, as the wedge's 2.33 mm/us becomes 2330 m/s.
			SpecimenShapePlateButtWeld weld = Assert.IsType<SpecimenShapePlateButtWeld>(host.Specimen.SpecimenShapeParameters);
			Zetec.Core.Units.Velocity[] velocities = { weld.Plate1Material.SoundVelocityLongitudinal, weld.Plate1Material.SoundVelocityTransversal, weld.WeldMaterial.SoundVelocityTransversal };
			Assert.Equal(new[] { "5920 m/s", "3240 m/s", "3240 m/s" }, Array.ConvertAll(velocities, v => Math.Round(v.Value, 6) + " " + v.Unit));
		}

		[Fact]
		public void AWorkspaceImportedUnderACommaDecimalCultureKeepsItsDecimalValues()
		{
			// The program writes its workspace in the invariant culture, so under de-DE the
			// wedge's 2.33 mm/us is still 2330 m/s and not 233000.
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Host host = ImportEdited(doc => { });

				var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
				Assert.Equal(2330, Math.Round(host.FocalLawCalculator.Applications[channels[0]].TransmitterWedge.Material.SoundVelocityLongitudinal.Value, 6));
			}
			finally { CultureInfo.CurrentCulture = culture; }
		}

		[Fact]
		public void AWeldPointWiderThanThePlateGivesTheDefaultWeldAngle()
		{
			// The first weld point's X of 30 on the 20 mm plate has no arcsine.
			Host host = ImportEdited(doc => ((XmlElement)doc.SelectSingleNode("//WeldGeometry")).SetAttribute("Points", "30,20;1,0;-1,0;-30,20"));

			SpecimenShapePlateButtWeld weld = Assert.IsType<SpecimenShapePlateButtWeld>(host.Specimen.SpecimenShapeParameters);
			Assert.Equal(20, weld.WeldParameter.UpperWeldAngle.Value);
		}

		[Fact]
		public void EachGateIsTimedAtTheVelocityOfItsBeamsetsWaveType()
		{
			// The program writes the piece's VelocityMode as 0, as nothing in it sets another; the
			// linear beamset stays shear and the sectorial one is set to longitudinal waves.
			Host host = ImportEdited(doc =>
			{
				((XmlElement)doc.SelectSingleNode("//Piece")).SetAttribute("VelocityMode", "0");
				((XmlElement)doc.SelectSingleNode("//Beamset[@BeamsetType='utBeamsetSectorial']")).SetAttribute("VelocityMode", "0");
			});

			// 10 mm at the shear 3.24 mm/us, 5 mm at the longitudinal 5.92 mm/us, both round trips.
			var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
			Assert.Equal(2 * 10 / 3.24e6, ((UTGate)channels[0].Beams[0].Gates[0]).TimeGate.Start.Value, 12);
			Assert.Equal(2 * 5 / 5.92e6, ((UTGate)channels[1].Beams[0].Gates[0]).TimeGate.Start.Value, 12);
		}

		[Fact]
		public void APitchCatchProbeWithTwoCatchingBeamsetsIsImported()
		{
			// Both scanning beamsets of the first probe catch on a second PA probe, a 5L16, as the
			// program writes them when each shows its catch.
			Host host = ImportEdited(doc =>
			{
				XmlElement probe = (XmlElement)doc.SelectSingleNode("//Probe");
				XmlElement receiver = (XmlElement)probe.ParentNode.AppendChild(probe.CloneNode(true));
				receiver.SetAttribute("ID", "P2");
				((XmlElement)receiver.SelectSingleNode("Transducer")).SetAttribute("PartNumber", "5L16");
				foreach (XmlElement beamset in probe.SelectNodes("Beamset[@BeamsetType!='utBeamsetReference']"))
				{
					beamset.SetAttribute("CatchProbeID", "P2");
					beamset.SetAttribute("CatchElementStart", "17");
					beamset.SetAttribute("CatchElementEnd", "32");
				}
			});

			var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
			Assert.Equal(new[] { "PA1.L60 1", "PA1.S40-70 2" }, channels.ConvertAll(c => c.Name));
			Assert.All(channels, c => Assert.True(host.FocalLawCalculator.Applications[c].ProbeUsage.PitchAndCatch));
			Assert.All(channels, c => Assert.Equal("5L16", host.FocalLawCalculator.Applications[c].LawGenerator.ReceiverProbe.Parameters.Name));
		}

		[Fact]
		public void APitchCatchSectorialReceivesOnItsCatchElementsThroughItsOwnWedge()
		{
			// The sectorial beamset catches on elements 17 to 32 of a second PA probe that has no
			// beamsets of its own and whose wedge runs at 2.4 mm/us.
			Host host = ImportEdited(doc =>
			{
				XmlElement probe = (XmlElement)doc.SelectSingleNode("//Probe");
				XmlElement receiver = (XmlElement)probe.ParentNode.AppendChild(probe.CloneNode(true));
				receiver.SetAttribute("ID", "P2");
				((XmlElement)receiver.SelectSingleNode("Wedge")).SetAttribute("Velocity", "2.4");
				foreach (XmlElement b in receiver.SelectNodes("Beamset")) receiver.RemoveChild(b);
				XmlElement beamset = (XmlElement)probe.SelectSingleNode("Beamset[@BeamsetType='utBeamsetSectorial']");
				beamset.SetAttribute("CatchProbeID", "P2");
				beamset.SetAttribute("CatchElementStart", "17");
				beamset.SetAttribute("CatchElementEnd", "32");
			});

			var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
			UTApplication application = host.FocalLawCalculator.Applications[channels[1]];
			ElementConnection rx = application.LawGenerator.ReceiverElementConnection;
			Assert.Equal(new uint[] { 17, 16 }, new[] { rx.PrimaryAxisStartIndex, rx.PrimaryAxisAperture });
			Assert.Equal(new[] { 2330.0, 2400 }, new[] { application.TransmitterWedge, application.ReceiverWedge }.Select(w => Math.Round(w.Material.SoundVelocityLongitudinal.Value, 6)));
		}

		[Fact]
		public void ASpreadBeamsetSweepsItsOwnAngles()
		{
			// The sectorial beamset becomes a spread from 45 to 70 degrees in 26 beams, with the
			// attributes the program writes for a spread.
			Host host = ImportEdited(doc =>
			{
				XmlElement beamset = (XmlElement)doc.SelectSingleNode("//Beamset[@BeamsetType='utBeamsetSectorial']");
				beamset.SetAttribute("BeamsetType", "utBeamsetSpread");
				beamset.RemoveAttribute("AngleMin");
				beamset.RemoveAttribute("AngleMax");
				beamset.SetAttribute("AngleStart", "45");
				beamset.SetAttribute("AngleEnd", "70");
				beamset.SetAttribute("NumBeams", "26");
			});

			var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
			BeamAngleSelection angles = Assert.IsType<FocalLawGeneratorAzimuthal>(host.FocalLawCalculator.Applications[channels[1]].LawGenerator).BeamAngleSelection;
			Assert.Equal(new[] { 45.0, 70, 1 }, new[] { angles.RefractedAngleStart.Value, angles.RefractedAngleStop.Value, Math.Round(angles.RefractedAngleResolution.Value, 6) });
		}

		[Fact]
		public void EachChannelTakesTheWaveTypeOfItsOwnBeamset()
		{
			// The sectorial beamset is set to longitudinal waves; the linear one stays shear.
			Host host = ImportEdited(doc => ((XmlElement)doc.SelectSingleNode("//Beamset[@BeamsetType='utBeamsetSectorial']")).SetAttribute("VelocityMode", "0"));

			var channels = host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels;
			Assert.Equal(new[] { "Shear", "Longitudinal" }, channels.ConvertAll(c => Assert.Single(host.FocalLawCalculator.Applications[c].Specimen.TransmitterWaveType).ToString()));
		}
	}
}
