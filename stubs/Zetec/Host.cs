// A stand-in for the outside host program (its start-up), written from the plug-in's calls: it
// registers the services that the plug-in connects to and opens an acquisition child frame.
using Zetec.FocalLawCalculatorEngine;
using Zetec.MaterialManager;
using Zetec.Core.SpecimenManager;
using Zetec.Ultrasound;
using Zetec.Ultrasound.DAL;

namespace Zetec.Core
{
	public class Host
	{
		public readonly ComponentManager ComponentManager = new ComponentManager();
		public readonly MainFrame MainFrame = new MainFrame();
		public readonly MenuToolbarManager MenuToolbarManager = new MenuToolbarManager();
		public readonly BarManager BarManager = new BarManager();
		public readonly BarItemManager BarItemManager = new BarItemManager();
		public readonly ActionManager ActionManager = new ActionManager();
		public readonly UltrasoundSettingsUI UltrasoundSettingsUI = new UltrasoundSettingsUI();
		public readonly ProcessingUnit Acquisition = new ProcessingUnit("Acquisition");
		public readonly Specimen Specimen = new Specimen();
		public readonly UltrasoundService UltrasoundService = new UltrasoundService();
		public readonly InspectionSurfaceInterpreter InspectionSurfaceInterpreter = new InspectionSurfaceInterpreter();
		public readonly FocalLawCalculatorManager FocalLawCalculator;

		public Host()
		{
			IMaterialManager materials = new MaterialLibrary();
			FocalLawCalculator = new FocalLawCalculatorManager(UltrasoundSettingsUI);

			IPublicContainer main = ComponentManager.PublicContainerInstance;
			main.RegisterObject("MainFrame", "", typeof(IMainFrame), MainFrame);
			main.RegisterObject("MenuToolbarManager", "", typeof(IMenuToolbarManager), MenuToolbarManager);
			main.RegisterObject("BarManager", "", typeof(IBarManager), BarManager);
			main.RegisterObject("BarItemManager", "", typeof(IBarItemManager), BarItemManager);
			main.RegisterObject("ActionManager", "", typeof(IActionManagerControl), ActionManager);
			main.RegisterObject("MaterialManager", "", typeof(IMaterialManager), materials);
			main.RegisterObject("UltrasoundSettingsUI", "", typeof(IUltrasoundSettingsUI), UltrasoundSettingsUI);

			IPublicContainer unit = Acquisition.ComponentManagerInstance.PublicContainerInstance;
			unit.RegisterObject("Specimen", "", typeof(ISpecimen), Specimen);
			unit.RegisterObject("MaterialManager", "", typeof(IMaterialManager), materials);
			unit.RegisterObject("FocalLawCalculator.Manager", "", typeof(IFocalLawCalculatorManager), FocalLawCalculator);
			unit.RegisterObject("UltrasoundService.UltrasoundService", "", typeof(IUltrasoundService), UltrasoundService);
			unit.RegisterObject("UltrasoundService.InspectionSurfaceInterpreter", "", typeof(IInspectionSurfaceInterpreter), InspectionSurfaceInterpreter);

			// The host's own actions and menu that the plug-in uses; the stand-in's actions do nothing.
			Token own = ActionManager.RegisterProvider(null);
			ActionManager.AddAction("FocalLawCalculatorUI.ComputeDelay", delegate { }, own, false);
			ActionManager.AddAction("FocalLawCalculatorUI.ShowBeamLayout", delegate { }, own, false);
			BarManager.AddBar("Menu File", "File", DockingState.DockTop);
			BarManager.AssignItem("MainFrame.File.Open", "Menu File");

			MainFrame.ActiveChild = new ChildFrame(Acquisition);
		}
	}
}
