/*
 * Groups zone targets into seven separately held lists by kind and merges them on demand into one
 * dictionary keyed by name. Each list can be read or replaced through its property. AllTargets
 * walks the current lists on every read, so any change to a list shows up the next time it is
 * read.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
	public class ZoneTargets
	{
		/// <summary>
		/// Each list starts empty; a list assigned through a setter is stored as given.
		/// </summary>
		private List<ZoneTarget> _capNotches = new List<ZoneTarget>();
		private List<ZoneTarget> _rootNotches = new List<ZoneTarget>();
		private List<ZoneTarget> _volumetrics = new List<ZoneTarget>();
		private List<ZoneTarget> _volumetricRoots = new List<ZoneTarget>();
		private List<ZoneTarget> _hotPasses = new List<ZoneTarget>();
		private List<ZoneTarget> _fills = new List<ZoneTarget>();
		private List<ZoneTarget> _rootFills = new List<ZoneTarget>();

		public List<ZoneTarget> CapNotches
		{
			get { return _capNotches; }
			set { _capNotches = value; }
		}

		public List<ZoneTarget> RootNotches
		{
			get { return _rootNotches; }
			set { _rootNotches = value; }
		}

		public List<ZoneTarget> Volumetrics
		{
			get { return _volumetrics; }
			set { _volumetrics = value; }
		}

		public List<ZoneTarget> VolumetricRoots
		{
			get { return _volumetricRoots; }
			set { _volumetricRoots = value; }
		}

		public List<ZoneTarget> HotPasses
		{
			get { return _hotPasses; }
			set { _hotPasses = value; }
		}

		public List<ZoneTarget> Fills
		{
			get { return _fills; }
			set { _fills = value; }
		}

		public List<ZoneTarget> RootFills
		{
			get { return _rootFills; }
			set { _rootFills = value; }
		}

		/// <summary>
		/// Builds a fresh dictionary on each get, adding cap notches, root notches, volumetrics,
		/// volumetric roots, fills, root fills and then hot passes. Dictionary.Add throws
		/// ArgumentException if two targets in any of the lists share a Name. Every list must be
		/// non-null, since each one is enumerated directly.
		/// </summary>
		public Dictionary<string, ZoneTarget> AllTargets
		{
			get
			{
				Dictionary<string, ZoneTarget> allTargets = new Dictionary<string, ZoneTarget>();

				foreach (ZoneTarget avgTarget in _capNotches)
					allTargets.Add(avgTarget.Name, avgTarget);

				foreach (ZoneTarget avgTarget in _rootNotches)
					allTargets.Add(avgTarget.Name, avgTarget);

				foreach (ZoneTarget zoneTarget in _volumetrics)
					allTargets.Add(zoneTarget.Name, zoneTarget);

				foreach (ZoneTarget zoneTarget in _volumetricRoots)
					allTargets.Add(zoneTarget.Name, zoneTarget);

				foreach (ZoneTarget zoneTarget in _fills)
					allTargets.Add(zoneTarget.Name, zoneTarget);

				foreach (ZoneTarget zoneTarget in _rootFills)
					allTargets.Add(zoneTarget.Name, zoneTarget);

				foreach (ZoneTarget hotPassTarget in _hotPasses)
					allTargets.Add(hotPassTarget.Name, hotPassTarget);

				return allTargets;
			}
		}
	}
}
