/*
 * Models one weld zone as a face line tied to a target point, and keeps the two consistent.
 * Setting Target, TargetX, TargetY, Angle, Length or Type calls UpdateFaceFromTarget. That method
 * rebuilds the face's endpoints around the target according to the zone type, keeping the current
 * angle and length. The label properties format measurements to two decimals and switch length,
 * height and depth to inches when the application prefers IN units. XML routines write the stored
 * fields plus derived measurements, but loading reads back only the stored fields.
 */
using System;
using System.Xml;

using MiraRa;

using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld
{
    public class WeldZone
    {
        private string _name;
        private esgLine _face;
        private esgPoint _target;
        private ZoneTypes _type;
        private ZoneSides _side;
        private bool _manual;

        public enum ZoneSides
        {
            Left,
            Right,
            Symmetric
        }

        public enum ZoneTypes
        {
            Root,
            HotPass,
            Fill,
            RootFill,
            UpperFill,
            Volumetric,
            VolumetricRoot
        }

        #region Constructor
        public WeldZone()
        {
            _name = "";
            _face = new esgLine();
            _target = new esgPoint();
            _type = ZoneTypes.Fill;
            _side = ZoneSides.Symmetric;
        }

        public WeldZone(string name, esgLine face, ZoneTypes type, esgPoint target, ZoneSides side = ZoneSides.Symmetric)
        {
            _name = name;
            _face = face;
            _type = type;
            _target = target;
            _side = side;
        }

        public WeldZone(string name, esgLine face, ZoneTypes type, esgPoint target, ZoneSides side, bool manual)
        {
            _name = name;
            _face = face;
            _type = type;
            _target = target;
            _side = side;
            _manual = manual;
        }
        #endregion

        #region Properties
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public esgLine Face
        {
            get { return _face; }
            set { _face = value; }
        }

        public esgPoint Target
        {
            get { return _target; }
            set { _target = value; UpdateFaceFromTarget(); }
        }

        public double TargetX
        {
            get { return _target.X; }
            set { _target.X = value; UpdateFaceFromTarget(); }
        }

        public double TargetY
        {
            get { return _target.Y; }
            set { _target.Y = value; UpdateFaceFromTarget(); }
        }

        public double Angle
        {
            // The zone angle is measured 90 degrees from the face line's own angle. So a face at
            // 90 degrees reports a zone angle of 0.
            get { return _face.Angle - 90; }
            set {
                // The rotation amount is the current angle minus the requested one. For example,
                // current 10 and requested 25 gives -15, applied clockwise about the target. The
                // face is then re-anchored.
                double ang = Angle - value;
                this.Face.Rotate(_target, ang, ArcDirections.Clockwise);
                UpdateFaceFromTarget();
            }
        }

        public double Length
        {
            get { return _face.Length; }
            // Only the face's own length changes here. The re-anchor that follows places the face
            // back relative to the target for its zone type.
            set { _face.Length = value; UpdateFaceFromTarget(); }
        }

        public double LengthIN
        {
            // Converts millimetres to inches. For example, 50.8 gives 2.0.
            get { return Length / 25.4f; }
        }

        public float Height
        {
            // Height is signed. It is negative when the face end lies below its start in Y.
            get { return (float)(_face.End.Y - _face.Start.Y); }
        }

        public float HeightIN
        {
            get { return Height / 25.4f; }
        }

        public float Depth
        {
            // Depth is the absolute Y of the face start. It does not depend on the end point or
            // the target.
            get { return (float)Math.Abs(_face.Start.Y); }
        }

        public float DepthIN
        {
            get { return Depth / 25.4f; }
        }

        public string AngleLabel
        {
            get { return String.Format("{0:F2}", Math.Abs(Angle)); }
        }

        public string LengthLabel
        {
            get {
                double val = Length;
                // Reads the unit preference on every call, so labels follow a change of preference
                // without rebuilding the zone.
                if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN) val = LengthIN;
                return String.Format("{0:F2}", val);
            }
        }

        public string HeightLabel
        {
            get {
                float val = Height;
                if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN) val = HeightIN;
                return String.Format("{0:F2}", val);
            }
        }

        public string DepthLabel
        {
            get {
                float val = Depth;
                if (Controller.Options.PreferedUnits() == ValueScaleUnit.IN) val = DepthIN;
                return String.Format("{0:F2}", val);
            }
        }

        public string TargetXLabel
        {
            get { return String.Format("{0:F2}", Math.Abs(_target.X)); }
        }

        public string TargetYLabel
        {
            get { return String.Format("{0:F2}", _target.Y); }
        }

        public bool Manual
        {
            get { return _manual; }
            set { _manual = value; }
        }

        public ZoneTypes Type
        {
            get { return _type; }
            // Changing the type moves the face. For example, switching to Root makes the face
            // start at the target.
            set { _type = value; UpdateFaceFromTarget(); }
        }

        public ZoneSides Side
        {
            get { return _side; }
            set { _side = value; }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Only Side and Manual leave the face where it is, because their setters do not call this
        /// method.
        /// </summary>
        private void UpdateFaceFromTarget()
        {
            // Angle and Length are read from the old face before its endpoints are overwritten.
            // Reading them afterwards would give values from a half-updated line.
            double angle = Angle;
            double length = Length;

            // UpperFill faces end at the target, Root faces start at it, and all other types are
            // centred on it.
            if (_type == ZoneTypes.UpperFill)
            {
                _face.Start = _target.Project(length, angle - 90);
                _face.End = _target;
            }
            else if (_type == ZoneTypes.Root)
            {
                _face.Start = _target;
                _face.End = _target.Project(length, angle + 90);
            }
            else
            {
                // For centred types, each endpoint is projected half the length from the target.
                // For example, length 10 puts each end 5 away, on opposite sides of the target.
                _face.Start = _target.Project(length / 2, angle - 90);
                _face.End = _target.Project(length / 2, angle + 90);
            }
        }
        #endregion

        #region XML Routines
        public XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement Node = doc.CreateElement("Zone");
            sytarexXML.AddAttribute(Node, "Name", _name);
            sytarexXML.AddAttribute(Node, "Face", _face.XMLString);
            sytarexXML.AddAttribute(Node, "Target", _target.XMLString);
            sytarexXML.AddAttribute(Node, "Type", _type.ToString());
            sytarexXML.AddAttribute(Node, "Side", _side.ToString());
            sytarexXML.AddAttribute(Node, "Manual", _manual);
            // Angle, Length, Height and Depth are written for readers of the file only.
            // XMLNodeLoad derives them again from Face and does not read these attributes.
            sytarexXML.AddAttribute(Node, "Angle", this.Angle);
            sytarexXML.AddAttribute(Node, "Length", this.Length);
            sytarexXML.AddAttribute(Node, "Height", this.Height);
            sytarexXML.AddAttribute(Node, "Depth", this.Depth);
            return Node;
        }

        /// <summary>
        /// Fills the existing face and target objects instead of creating new ones. Nothing here
        /// calls UpdateFaceFromTarget, so the loaded face is kept exactly as stored.
        /// </summary>
        public void XMLNodeLoad(XmlElement Node)
        {
            _name = Node.GetAttribute("Name");
            _manual = Node.GetAttributeBool("Manual", false);
            _face.XMLString = Node.GetAttribute("Face");
            _target.XMLString = Node.GetAttribute("Target");
            // If parsing fails, TryParse sets the value to the enum default. That is Root for the
            // type and Left for the side.
            Enum.TryParse<ZoneTypes>(Node.GetAttribute("Type"), out _type);
            Enum.TryParse<ZoneSides>(Node.GetAttribute("Side"), out _side);
        }
        #endregion
    }
}
