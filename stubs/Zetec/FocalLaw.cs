// A stand-in for the outside host program (its focal law calculator), written from the plug-in's
// calls. It computes no delays: it keeps each channel's probes, wedges and law generator so that
// they can be read back.
using System.Collections.Generic;
using Zetec.Core;
using Zetec.Core.Units;
using Zetec.HAL.Ultrasound;
using Zetec.Ultrasound;
using Zetec.Ultrasound.DAL;

namespace Zetec.FocalLawCalculatorEngine
{
	public enum SoundWaveType { Longitudinal, Shear }
	public enum ProbeType { MatrixProbe }
	public enum ProbeDirection { Transmitter, Receiver, TransmitterAndReceiver }
	public enum BeamDuoSelection { RefractedAngle }
	public enum FocusingType { NoFocusing, EmissionDepthFocus, DepthFocus, FocalPlane, TOFD }

	public class ProbeMatrixParameters
	{
		public ProbeMatrixParameters(IPublicContainer container) { }
		public string Name { get; set; }
		public Frequency Frequency { get; set; }
		public uint NumberElementPrimaryAxis { get; set; }
		public uint NumberElementSecondaryAxis { get; set; }
		public Angle SkewAngle { get; set; }
		public Distance PrimaryAxisElementPitch { get; set; }
		public Distance PrimaryAxisSize { get; set; }
		public bool ElementSymmetry { get; set; }
		public bool ReversePrimaryAxis { get; set; }
	}

	public class WedgeMatrixParameters
	{
		public string Name { get; set; }
		public Distance FrontLength { get; set; }
		public Distance Height { get; set; }
		public Distance SideLength { get; set; }
		public Angle WedgeAngle { get; set; }
		public Distance ExtendBy { get; set; }
		public Distance PrimaryAxisWedgeReference { get; set; }
		public Distance PrimaryAxisWedgeOffset { get; set; }
		public Distance SecondaryAxisWedgeReference { get; set; }
		public Distance FirstElementHeight { get; set; }
		public Distance FirstElementPrimaryAxisOffset { get; set; }
		public Distance FirstElementSecondaryAxisOffset { get; set; }
		public Zetec.Core.SpecimenManager.Material Material { get; set; }
	}

	public class ProbeMatrix
	{
		public ProbeMatrix(ProbeMatrixParameters parameters, ProbeDirection direction, int index) { Parameters = parameters; Direction = direction; Index = index; }
		public ProbeMatrixParameters Parameters { get; }
		public ProbeDirection Direction { get; }
		public int Index { get; }
	}

	public class ElementConnection
	{
		public int Connection { get; set; }
		public uint PrimaryAxisStartIndex { get; set; }
		public uint PrimaryAxisAperture { get; set; }
		public uint SecondaryAxisAperture { get; set; }
	}

	public class ElementConnectionLinear : ElementConnection
	{
		public uint PrimaryAxisStopIndex { get; set; }
	}

	public class BeamAngleSelection
	{
		public BeamDuoSelection BeamDuoSelection { get; set; }
		public Angle SkewAngleStart { get; set; }
		public Angle SkewAngleStop { get; set; }
		public Angle SkewAngleResolution { get; set; }
		public Angle RefractedAngleStart { get; set; }
		public Angle RefractedAngleStop { get; set; }
		public Angle RefractedAngleResolution { get; set; }
	}

	public class FocalPointSelection
	{
		public FocusingType FocusingType { get; set; }
		public Distance StartEmissionFocus { get; set; }
		public Distance FocalPlaneStartOffset { get; set; }
	}

	public abstract class FocalLawGenerator
	{
		public ElementConnection TransmitterElementConnection { get; protected set; } = new ElementConnection();
		public ElementConnection ReceiverElementConnection { get; protected set; } = new ElementConnection();
		public BeamAngleSelection BeamAngleSelection { get; } = new BeamAngleSelection();
		public FocalPointSelection FocalPointSelection { get; } = new FocalPointSelection();
		public ProbeMatrix TransmitterProbe { get; set; }
		public ProbeMatrix ReceiverProbe { get; set; }
	}

	public class FocalLawGeneratorAzimuthal : FocalLawGenerator
	{
		public FocalLawGeneratorAzimuthal(IPublicContainer container) { }
	}

	// A linear law moves its aperture along the elements, so its connections are linear ones.
	public class FocalLawGeneratorLinear : FocalLawGenerator
	{
		public FocalLawGeneratorLinear(IPublicContainer container)
		{
			TransmitterElementConnection = new ElementConnectionLinear();
			ReceiverElementConnection = new ElementConnectionLinear();
		}
	}

	public class SpecimenWaveTypes
	{
		public List<SoundWaveType> TransmitterWaveType { get; set; }
		public List<SoundWaveType> ReceiverWaveType { get; set; }
	}

	public class ProbeUsage
	{
		public bool PitchAndCatch { get; set; }
		public ProbeType ProbeType { get; set; }
	}

	public interface IUTApplication
	{
		Hardware Hardware { get; set; }
		SpecimenWaveTypes Specimen { get; }
		ProbeUsage ProbeUsage { get; }
		bool UseFocalLawsForProjectedSequence { get; set; }
		void SetTransmitterProbe(ProbeMatrixParameters probe);
		void SetTransmitterWedge(WedgeMatrixParameters wedge);
		void SetReceiverProbe(ProbeMatrixParameters probe);
		void SetReceiverWedge(WedgeMatrixParameters wedge);
		void SetLawGenerator(FocalLawGenerator generator);
	}

	public class UTApplication : IUTApplication
	{
		public Hardware Hardware { get; set; }
		public SpecimenWaveTypes Specimen { get; } = new SpecimenWaveTypes();
		public ProbeUsage ProbeUsage { get; } = new ProbeUsage();
		public bool UseFocalLawsForProjectedSequence { get; set; }
		public ProbeMatrixParameters TransmitterProbe { get; private set; }
		public WedgeMatrixParameters TransmitterWedge { get; private set; }
		public ProbeMatrixParameters ReceiverProbe { get; private set; }
		public WedgeMatrixParameters ReceiverWedge { get; private set; }
		public FocalLawGenerator LawGenerator { get; private set; }
		public void SetTransmitterProbe(ProbeMatrixParameters probe) { TransmitterProbe = probe; }
		public void SetTransmitterWedge(WedgeMatrixParameters wedge) { TransmitterWedge = wedge; }
		public void SetReceiverProbe(ProbeMatrixParameters probe) { ReceiverProbe = probe; }
		public void SetReceiverWedge(WedgeMatrixParameters wedge) { ReceiverWedge = wedge; }
		public void SetLawGenerator(FocalLawGenerator generator) { LawGenerator = generator; }
	}

	public interface IFocalLawCalculatorManager
	{
		IUTApplication CurrentUTApplication { get; }
	}

	// Each channel has its own UT application; the current one is that of the settings' channel.
	public class FocalLawCalculatorManager : IFocalLawCalculatorManager
	{
		private readonly IUltrasoundSettingsUI _Settings;
		public readonly Dictionary<Channel, UTApplication> Applications = new Dictionary<Channel, UTApplication>();

		public FocalLawCalculatorManager(IUltrasoundSettingsUI settings) { _Settings = settings; }

		public IUTApplication CurrentUTApplication
		{
			get
			{
				UTApplication application;
				if (!Applications.TryGetValue(_Settings.CurrentChannel, out application))
					Applications.Add(_Settings.CurrentChannel, application = new UTApplication());
				return application;
			}
		}
	}
}
