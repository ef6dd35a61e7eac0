/*
 * Describes a weld face as a line segment with weld settings attached: a name prefix, a maximum
 * zone length, a target point, a manual flag, a combinable flag, a zone type and a zone side. One
 * constructor takes the target explicitly, and the other places it at the segment's centre. After
 * construction, every setting is a plain read/write property with no validation or side effects.
 */
using System;

using MiraRa;

namespace ZennoRia.UTObjects.Weld
{
    public class WeldFace : esgLine
    {
        string _name;
        double _maxZoneLength;
        esgPoint _target;
        bool _manual;
        WeldZone.ZoneTypes _type;
        WeldZone.ZoneSides _side;
        /// <summary>
        /// New faces count as combinable until a caller clears the flag, unlike Manual, which
        /// starts false.
        /// </summary>
        bool _combinable = true;

        public WeldFace(esgPoint start, esgPoint end, string prefix, double maxZoneLength, esgPoint target, WeldZone.ZoneTypes type, WeldZone.ZoneSides side = WeldZone.ZoneSides.Symmetric)
            : base(start, end)
        {
            _name = prefix;
            _maxZoneLength = maxZoneLength;
            _target = target;
            _type = type;
            _side = side;
        }

        /// <summary>
        /// Use this overload when no target is given. The target is computed as the centre of a
        /// temporary start–end line.
        /// </summary>
        public WeldFace(esgPoint start, esgPoint end, string prefix, double maxZoneLength, WeldZone.ZoneTypes type, WeldZone.ZoneSides side = WeldZone.ZoneSides.Symmetric)
            : base(start, end)
        {
            _name = prefix;
            _maxZoneLength = maxZoneLength;
            _type = type;
            _side = side;

            // A separate esgLine is built here, probably because the base part of this object may
            // not be ready to query for Center inside the constructor.
            esgLine ln = new esgLine(start, end);
            _target = ln.Center;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public esgPoint Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public double MaxZoneLength
        {
            get { return _maxZoneLength; }
            set { _maxZoneLength = value; }
        }

        public bool Combinable
        {
            get { return _combinable; }
            set { _combinable = value; }
        }

        public bool Manual
        {
            get { return _manual; }
            set { _manual = value; }
        }

        public WeldZone.ZoneTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public WeldZone.ZoneSides Side
        {
            get { return _side; }
            set { _side = value; }
        }
    }
}
