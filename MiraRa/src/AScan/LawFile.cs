using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MiraRa
{
	public enum LawFileVersion
	{
		LX1000,
		LX2000,
		V2
	}

	/// <summary>
	/// Timing of one probe element in a focal law; delays in ns, 65535 marks a disabled element.
	/// </summary>
	public class Delay
	{
		public int Element;
		public int TxDelay;
		public int RxDelay;
		public int ChannelGain;
		public int Voltage;
		public int PulseWidth;
	}

	/// <summary>
	/// One focal law: its settings and the delays of its elements. Lengths in µm, angles in
	/// tenths of a degree, velocity in m/s.
	/// </summary>
	public class FocalLaw : List<Delay>
	{
		public int ExitX;
		public int ExitY;
		public int Filter;
		public int FocalDepth;
		public int Frequency;
		public int Cycles;
		public int GlobalDelay;
		public int Mode;
		public int NumElements;
		public int PieceVelocity;
		public float RAngle;
		public int RXFirstElement;
		public int TXFirstElement;
		public int ProbeSkew;
		public int BeamSkew;
		public int SumGain;
	}

	/// <summary>
	/// A set of focal laws written as a text file: a version line and the law count, then for each
	/// law a settings line and one line per element delay.
	/// </summary>
	public class LawFile : List<FocalLaw>
	{
		public LawFileVersion Version = LawFileVersion.LX1000;

		/// <summary>
		/// Without Overwrite an existing file is kept and an IOException is thrown.
		/// </summary>
		public void SaveLawFile(string FileName, LawFileVersion Version, bool Overwrite)
		{
			using (StreamWriter w = new StreamWriter(new FileStream(FileName, Overwrite ? FileMode.Create : FileMode.CreateNew)))
				Write(w, Version);
		}

		// Every element of a law is written; a disabled one carries 65535 as its delays.
		private void Write(TextWriter w, LawFileVersion Version)
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			w.WriteLine("{0}\t{1}", Version, Count);
			foreach (FocalLaw law in this)
			{
				if (Version == LawFileVersion.V2)
				{
					// V2: one name=value pair per setting, then the delays
					w.WriteLine("Law");
					foreach (var field in typeof(FocalLaw).GetFields())
						w.WriteLine(string.Format(c, "{0}={1}", field.Name, field.GetValue(law)));
					w.WriteLine("Delays={0}", law.Count);
				}
				else
				{
					// LX1000 and LX2000: the settings on one tab separated line
					w.WriteLine(string.Format(c, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\t{15}\t{16}",
						law.Count, law.Frequency, law.Cycles, law.SumGain, law.Mode, law.Filter, law.RAngle, law.ProbeSkew, law.BeamSkew,
						law.PieceVelocity, law.ExitX, law.ExitY, law.FocalDepth, law.GlobalDelay, law.TXFirstElement, law.RXFirstElement, law.NumElements));
				}
				foreach (Delay d in law)
				{
					// LX1000 keeps element and delays only; the later versions add gain, voltage and width
					if (Version == LawFileVersion.LX1000)
						w.WriteLine("{0}\t{1}\t{2}", d.Element, d.TxDelay, d.RxDelay);
					else
						w.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", d.Element, d.TxDelay, d.RxDelay, d.ChannelGain, d.Voltage, d.PulseWidth);
				}
			}
		}
	}
}
