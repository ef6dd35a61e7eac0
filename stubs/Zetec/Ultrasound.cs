// A stand-in for the outside host program (its ultrasound setups, channels, beams and gates),
// written from the plug-in's calls. It keeps the setup it is given so that it can be read back.
using System.Collections.Generic;
using Zetec.Core.Units;
using Zetec.Ultrasound.DAL;

namespace Zetec.Ultrasound.DAL
{
	public enum ESynchronizationMode { None }

	public enum EInspectionSurface { Rear }

	public interface IInspectionSurfaceInterpreter
	{
		EInspectionSurface InspectionSurface { get; set; }
	}

	public class InspectionSurfaceInterpreter : IInspectionSurfaceInterpreter
	{
		public EInspectionSurface InspectionSurface { get; set; }
	}

	public class TimeGate
	{
		public AcousticTime Start { get; set; }
		public AcousticTime Width { get; set; }
	}

	public class UTGate
	{
		public TimeGate TimeGate { get; } = new TimeGate();
	}

	// A new beam carries one UTGate in Gates[0].
	public class Beam
	{
		public Beam(Channel channel) { Gates.Add(new UTGate()); }
		public string Name { get; set; }
		public List<object> Gates { get; } = new List<object>();
	}

	public class LinearDigitalization
	{
		public LinearDigitalization(Channel channel) { }
	}

	public class Channel
	{
		public Channel(UltrasoundSetup setup) { }
		public string Name { get; set; }
		public LinearDigitalization Digitalization { get; set; }
		public ESynchronizationMode SynchronizationMode { get; set; }
		public bool ProduceAscan { get; set; }
		public List<Beam> Beams { get; } = new List<Beam>();
		public void AddBeam(Beam beam) { Beams.Add(beam); }
	}

	public class UltrasoundSetup
	{
		public List<Channel> Channels { get; } = new List<Channel>();
		public void AddChannel(Channel channel) { Channels.Add(channel); }
		public void RemoveAllChannels() { Channels.Clear(); }
	}

	// Holds one setup. The stand-in writes straight through: a transaction is the manager itself.
	public class UltrasoundManager
	{
		public List<UltrasoundSetup> UltrasoundSetups { get; } = new List<UltrasoundSetup> { new UltrasoundSetup() };
		public T BeginTransaction<T>() where T : UltrasoundManager { return (T)this; }
		public void Commit() { }
	}
}

namespace Zetec.Ultrasound
{
	public class UltrasoundRepository
	{
		public UltrasoundManager UltrasoundManager { get; } = new UltrasoundManager();
	}

	public interface IUltrasoundService
	{
		UltrasoundRepository Repository { get; }
	}

	public class UltrasoundService : IUltrasoundService
	{
		public UltrasoundRepository Repository { get; } = new UltrasoundRepository();
	}

	public interface IUltrasoundSettingsUI
	{
		UltrasoundSetup CurrentSetup { get; set; }
		Channel CurrentChannel { get; set; }
	}

	public class UltrasoundSettingsUI : IUltrasoundSettingsUI
	{
		public UltrasoundSetup CurrentSetup { get; set; }
		public Channel CurrentChannel { get; set; }
	}
}

namespace Zetec.HAL.Ultrasound
{
	public class Hardware
	{
		public uint AvailableElements { get; set; }
		public uint Pulsers { get; set; }
		public uint Receivers { get; set; }
	}
}
