/*
 * Defines two gray fill regions of a weld bevel, each with a Mirror flag. The offset fill is
 * described by a contact angle, a fill angle and a fill height, and the K-fill by an upper and a
 * lower angle-height pair. Each class gives its heights in inches too, returns its parameter
 * panel, and writes and reads its values as attributes of its own XML element, "OffsetFill" or
 * "KFill". Both use the "F" prefix set by their parameterless constructor.
 */
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionOffsetFill : WeldBevelRegion
    {
        /// <summary>
        /// Defaults to false, which is also the fallback XMLNodeLoad uses when the attribute is
        /// absent.
        /// </summary>
        private bool _mirror;
        private float _contactAngle = 45.0f;
        private float _fillAngle = 45.0f;
        private float _fillHeight = 5.0f;

        #region Constructors 

        public WeldBevelRegionOffsetFill()
        {
            _name = StaticLocalization.GetLocalizedString( "$1550 Offset Fill" );
            _prefix = "F";
        }
        /// <summary>
        /// Chains to the parameterless constructor for the localized name and "F" prefix, then
        /// writes the fields directly instead of going through the property setters.
        /// </summary>
        public WeldBevelRegionOffsetFill(float contactAngle, float fillAngle, float fillHeight, bool mirror)
            : this()
        {
            _contactAngle = contactAngle;
            _fillAngle    = fillAngle;
            _fillHeight   = fillHeight;
            _mirror       = mirror;
        }

        #endregion

        #region Properties

        public float ContactAngle
        {
            get { return _contactAngle; }
            set { _contactAngle = value; }
        }
        public float FillAngle
        {
            get { return _fillAngle; }
            set { _fillAngle = value; }
        }
        public float FillHeight
        {
            get { return _fillHeight; }
            set { _fillHeight = value; }
        }
        public float FillHeightIN
        {
            // Takes the height as millimetres, so the default 5.0 divided by 25.4 gives about
            // 0.197 inches.
            get { return _fillHeight/25.4f; }
        }
        public bool Mirror {
            get { return _mirror; }
            set { _mirror = value; }
        }
        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
        {
            return new WeldBevelRegionParamsOffsetFill( this );
        }

        public override Color GetColor()
        {
            return Color.Gray;
        }

        public System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlElement Root = doc.CreateElement("OffsetFill");

            Root.AddAttribute("ContactAngle", _contactAngle);
            Root.AddAttribute("FillAngle", _fillAngle);
            Root.AddAttribute("FillHeight", _fillHeight);
            // The bool is written the same way as the floats, and XMLNodeLoad reads it back with
            // GetAttributeBool.
            Root.AddAttribute("Mirror", _mirror);
            Root.AddAttribute("Name", _name);

            return Root;
        }

        public void XMLNodeLoad(System.Xml.XmlElement Node)
        {

            // Reads the same attribute names BuildXMLNode writes, and an absent attribute
            // overwrites the field with the fallback given here instead of keeping the current
            // value.
            _contactAngle = Node.GetAttributeFloat("ContactAngle", 45.0f);
            _fillAngle = Node.GetAttributeFloat("FillAngle", 5.0f);
            _fillHeight = Node.GetAttributeFloat("FillHeight", 45.0f);
            _mirror = Node.GetAttributeBool("Mirror", false);
            // The prefix is not stored in XML, so it stays "F" from the constructor.
            _name = Node.GetAttributeString("Name", "Offset Fill" );
        }

        #endregion
    }

    /// <summary>
    /// A fill made of an upper and a lower part, each with its own angle and height, and each field
    /// maps to one XML attribute of the same name.
    /// </summary>
    public class WeldBevelRegionKFill : WeldBevelRegion
    {
        private bool _mirror;
        private float _upperAngle = 45.0f;
        private float _upperHeight = 5.0f;
        private float _lowerAngle = 45.0f;
        private float _lowerHeight = 5.0f;

        #region Constructors 

        public WeldBevelRegionKFill()
        {
            _name = StaticLocalization.GetLocalizedString( "$1544 K-Fill" );
            _prefix = "F";
        }
        /// <summary>
        /// Sets the fields after the chained constructor has run, so the localized name and "F"
        /// prefix are already in place.
        /// </summary>
        public WeldBevelRegionKFill(float upperAngle, float upperHeight, float lowerAngle, float lowerHeight, bool mirror)
            : this()
        {
            _upperAngle = upperAngle;
            _upperHeight = upperHeight;
            _lowerAngle = lowerAngle;
            _lowerHeight = lowerHeight;
            _mirror = mirror;
        }

        #endregion

        #region Properties

        public float UpperAngle
        {
            get { return _upperAngle; }
            set { _upperAngle = value; }
        }
        public float UpperHeight
        {
            get { return _upperHeight; }
            set { _upperHeight = value; }
        }
        public float UpperHeightIN
        {
            get { return _upperHeight / 25.4f; }
        }
        public float LowerAngle
        {
            get { return _lowerAngle; }
            set { _lowerAngle = value; }
        }
        public float LowerHeight
        {
            get { return _lowerHeight; }
            set { _lowerHeight = value; }
        }
        public float LowerHeightIN
        {
            // The default lower height 5.0 divided by 25.4 gives about 0.197 inches.
            get { return _lowerHeight / 25.4f; }
        }
        public bool Mirror
        {
            get { return _mirror; }
            set { _mirror = value; }
        }
        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
        {
            return new WeldBevelRegionParamsKFill(this);
        }

        public override Color GetColor()
        {
            return Color.Gray;
        }

        public System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlElement Root = doc.CreateElement("KFill");

            Root.AddAttribute("UpperAngle", _upperAngle);
            Root.AddAttribute("UpperHeight", _upperHeight);
            Root.AddAttribute("LowerAngle", _lowerAngle);
            Root.AddAttribute("LowerHeight", _lowerHeight);
            Root.AddAttribute("Mirror", _mirror);
            Root.AddAttribute("Name", _name);

            return Root;
        }

        public void XMLNodeLoad(System.Xml.XmlElement Node)
        {

            // Each fallback equals its field initializer, so loading an element without attributes
            // restores the defaults, except Name, which becomes fixed English text instead of the
            // localized name.
            _upperAngle = Node.GetAttributeFloat("UpperAngle", 45.0f);
            _upperHeight = Node.GetAttributeFloat("UpperHeight", 5.0f);
            _lowerAngle = Node.GetAttributeFloat("LowerAngle", 45.0f);
            _lowerHeight = Node.GetAttributeFloat("LowerHeight", 5.0f);
            _mirror = Node.GetAttributeBool("Mirror", false);
            _name = Node.GetAttributeString("Name", "K Fill" );
        }

        #endregion
    }
}
