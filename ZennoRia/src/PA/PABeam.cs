/*
 * Holds the geometry of one beam: the transmit aperture as a start element plus an element count,
 * a refracted angle, and an optional catch (receive) aperture on a probe given by an ID. It also
 * keeps the focal-law delays and beam trees from the most recent rendering. Only the aperture,
 * angle and catch settings go into the Beam XML element; the delays and beam trees are never
 * written.
 */
using System.Linq;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.PA
{
    // Describes a single beam in the beamset
    public class PABeam
    {
        private int _startElement;
        private int _apertureElements;
        private double _refractedAngle;

        // Catch 
        private double _catchAngle;
        /// <summary>
        /// The catch aperture is stored as an inclusive first and last element, while the transmit
        /// aperture is stored as a start element and a count.
        /// </summary>
        private int _catchElementStart;
        private int _catchElementEnd;
        private string _catchProbeID;
        
        // Stored from our last rendering
        private ZennoRia.Modules.FocalLaw.FocalLawDelays _calculatedDelays;
        private ZennoRia.Modules.FocalLaw.FocalLawDelays _catchCalculatedDelays;

        private MiraRa.BeamTree _lastRenderedBeamTree;
        private MiraRa.BeamTree _lastRenderedCatchBeamTree;

        public PABeam()
	    {
		}

        public ZennoRia.Modules.FocalLaw.FocalLawDelays LastCalculatedDelays { 
            set { _calculatedDelays = value; }
            get { return _calculatedDelays; }
        }

        public ZennoRia.Modules.FocalLaw.FocalLawDelays LastCatchCalculatedDelays {
            set { _catchCalculatedDelays = value; }
            get { return _catchCalculatedDelays; }
        }

        public MiraRa.BeamTree LastRenderedBeamTree {
            set { _lastRenderedBeamTree = value; }
            get { return _lastRenderedBeamTree; }
        }

        public MiraRa.BeamTree LastRenderedCatchBeamTree {
            set { _lastRenderedCatchBeamTree = value; }
            get { return _lastRenderedCatchBeamTree; }
        }

        public int StartElement {
            set { _startElement = value; }
            get { return _startElement; }
        }

        public int ApertureElements {
            set { _apertureElements = value; }
            get { return _apertureElements; }
        }

        /// <summary>
        /// Inclusive last transmit element: a start of 5 with 16 elements gives 5 + 16 - 1 = 20. An
        /// aperture of 0 gives an end one below the start.
        /// </summary>
        public int EndElement {
            get { return _startElement + _apertureElements - 1; }
        }

        public double RefractedAngle {
            set { _refractedAngle = value; }
            get { return _refractedAngle; }
        }

        public double CatchAngle {
            set { _catchAngle = value; }
            get { return _catchAngle; }
        }

        public int CatchElementStart {
            set { _catchElementStart = value; }
            get { return _catchElementStart; }
        }

        public int CatchElementEnd {
            set { _catchElementEnd = value; }
            get { return _catchElementEnd; }
        }

        /// <summary>
        /// Element count of the inclusive catch range: a start of 5 and an end of 20 give 20 - 5 +
        /// 1 = 16.
        /// </summary>
        public int CatchApetureElements {
            get { return _catchElementEnd - _catchElementStart + 1; }
        }

        public string CatchProbeID {
            set { _catchProbeID = value; }
            get { return _catchProbeID; }
        }


        public XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Beam");
            node.AddAttribute("StartElement", StartElement);
            node.AddAttribute("ApertureElements", ApertureElements);
            node.AddAttribute("RefractedAngle", RefractedAngle);
            // Catch attributes are written only when a catch probe ID is set. A beam with a null
            // or empty ID is saved as transmit only, and its catch angle and elements are dropped.
            if (!string.IsNullOrEmpty(CatchProbeID)) {
                node.AddAttribute("CatchProbeID", CatchProbeID);
                node.AddAttribute("CatchAngle", CatchAngle);
                node.AddAttribute("CatchElementStart", CatchElementStart);
                node.AddAttribute("CatchElementEnd", CatchElementEnd);
            }
            return node;
        }

    }
}
