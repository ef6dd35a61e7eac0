/*
 * Runs a plug-in the way a host would: it loads the plug-in assembly from beside the executable,
 * drives it against a Host object, and prints what it built. The plug-in gets Host's component
 * manager and registers its menus in Host's bar manager. Its show action is then run through
 * Host's action manager. Print then reads the specimen and the ultrasound setup back from Host, so
 * output appears only for what the action stored there, and the plug-in is unloaded last.
 */
using System;
using System.IO;
using System.Reflection;
using Zetec.Core;
using Zetec.Core.SpecimenManager;
using Zetec.FocalLawCalculatorEngine;
using Zetec.Ultrasound.DAL;

namespace UltravisionImportExample
{
	// Does the host's part: loads the plug-in, starts it, runs its action in the acquisition frame
	// (its dialog asks for a workspace) and prints the setup it built in the host stand-in.
	static class Program
	{
		/// <summary>
		/// The plug-in's dialog runs on this thread, and Windows Forms dialogs need a
		/// single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Host host = new Host();

			// The DLL is expected in the same folder as this executable.
			string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UltravisionImport.dll");
			// CreateInstance needs a public parameterless constructor; the calls that follow run
			// in the host's order of Create, Load and then the bar request.
			object plugin = Activator.CreateInstance(Assembly.LoadFrom(file).GetType("UltravisionImport.UltravisionImport"));
			((IComponent)plugin).Create(host.ComponentManager);
			((IComponent)plugin).Load();
			((IMenuToolbarProvider)plugin).OnRequestBarInfo();

			// Lists the items the bar request put on the "Menu File" bar.
			Console.WriteLine("Menu File: " + string.Join(", ", host.BarManager.Bars["Menu File"].Items));
			((IActionManager)host.ActionManager).DoAction("UltravisionImport.Show", null, true);
			Console.WriteLine("Actions run: " + string.Join(", ", host.ActionManager.Done));

			Print(host);
			((IComponent)plugin).Unload();
		}

		static void Print(Host host)
		{
			Console.WriteLine("Specimen: " + host.Specimen.Name);
			// Each as-cast gives null for other shapes, so only the matching description is
			// printed.
			SpecimenShapeFlat flat = host.Specimen.SpecimenShapeParameters as SpecimenShapeFlat;
			SpecimenShapePlateButtWeld weld = host.Specimen.SpecimenShapeParameters as SpecimenShapePlateButtWeld;
			if (flat != null)
				Console.WriteLine("  flat plate {0} x {1} x {2}, {3} at {4}", flat.Length, flat.Width, flat.Height, flat.PlateMaterial.Name, flat.Translation);
			if (weld != null)
				Console.WriteLine("  butt-weld plates {0} + {1}, thickness {2}, weld length {3}, V weld angle {4}, cap {5}, at {6}",
					weld.Plate1Width, weld.Plate2Width, weld.PlatesThickness, weld.WeldLength, weld.WeldParameter.UpperWeldAngle, weld.WeldParameter.WeldCapHeight, weld.Translation);

			// Only the first ultrasound setup is printed.
			foreach (Channel channel in host.UltrasoundService.Repository.UltrasoundManager.UltrasoundSetups[0].Channels)
			{
				Console.WriteLine("Channel: " + channel.Name);
				UTApplication application;
				// A channel with no application in the calculator is printed by name only.
				if (!host.FocalLawCalculator.Applications.TryGetValue(channel, out application)) continue;
				ProbeMatrixParameters probe = application.TransmitterProbe;
				WedgeMatrixParameters wedge = application.TransmitterWedge;
				Console.WriteLine("  probe {0}: {1} elements, pitch {2}, {3}; pitch-catch {4}", probe.Name, probe.NumberElementPrimaryAxis, probe.PrimaryAxisElementPitch, probe.Frequency, application.ProbeUsage.PitchAndCatch);
				Console.WriteLine("  wedge {0}: angle {1}, height {2}, reference {3}", wedge.Name, wedge.WedgeAngle, wedge.Height, wedge.PrimaryAxisWedgeReference);
				FocalLawGenerator law = application.LawGenerator;
				Console.WriteLine("  {0}: refracted {1} to {2} step {3}, {4} {5}, elements from {6} aperture {7}",
					law.GetType().Name, law.BeamAngleSelection.RefractedAngleStart, law.BeamAngleSelection.RefractedAngleStop, law.BeamAngleSelection.RefractedAngleResolution,
					law.FocalPointSelection.FocusingType, law.FocalPointSelection.StartEmissionFocus, law.TransmitterElementConnection.PrimaryAxisStartIndex, law.TransmitterElementConnection.PrimaryAxisAperture);
				foreach (Beam beam in channel.Beams)
				{
					// Only the first gate of each beam is printed, read as a UTGate for its time
					// gate.
					TimeGate gate = ((UTGate)beam.Gates[0]).TimeGate;
					Console.WriteLine("  {0}: gate 0 from {1} width {2}", beam.Name, gate.Start, gate.Width);
				}
			}
		}
	}
}
