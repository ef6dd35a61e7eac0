// Stand-in for the maker's software activation service (sytarexSoftLicense), written from this project's calls.
// It always refuses: activation gives ActivationLevels.None, no extended trial period is active,
// there is no serial number, deactivation fails and feature keys are not taken.
using System;

namespace sytarexSoftLicense
{
	public class SoftLicense
	{
		public enum ActivationLevels { None, Trial, Full }

		public SoftLicense(string product, string key)
		{
			ProductName = product;
		}

		public string ProductName { get; set; }
		public bool AllowTrial { get; set; }

		public string SerialNumber
		{
			get { return string.Empty; }
		}

		public ActivationLevels Active(bool silent)
		{
			return ActivationLevels.None;
		}

		public bool FullTrialPeriodActive(out DateTime trialEnds, out int daysRemaining)
		{
			trialEnds = DateTime.MinValue;
			daysRemaining = 0;
			return false;
		}

		public bool DeActivate()
		{
			return false;
		}

		public void AddSoftwareFeatureToCache(string featureKey)
		{
		}
	}
}
