/*
 * Models a root fill region of a weld bevel as an angle and a height, with the height also in
 * inches, drawn in its own fixed colour. It uses the same "R" prefix as the plain root region and
 * is written to and read from a "RootFill" element.
 */
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionRootFill : WeldBevelRegion
    {

        #region Variables 

            public static readonly Color Color = Color.Linen;

            private float _angle    = 45.0f;
            private float _height   = 2.0f;

        #endregion

        #region Constructors 

            public WeldBevelRegionRootFill()
		    { 
                _name = StaticLocalization.GetLocalizedString( "$1556 Root Fill" );
                _prefix = "R"; 
            }

            /// <summary>
            /// Writes the fields directly after the chained constructor has set the localized name
            /// and prefix.
            /// </summary>
            public WeldBevelRegionRootFill(float angle, float height) : this() 
                {
                _angle = angle;
                    _height = height;
                }

        #endregion

        #region Properties

            public float Height
            {
                get { return _height; }
                set 
                { 
                    _height = value;
                }
            }
            public float HeightIN
            {
			    // The default height 2.0 divided by 25.4 gives about 0.079 inches.
			    get { return _height/25.4f; }
            }

            public float Angle
            {
                get { return _angle; }
                set 
                { 
                    _angle = value;
                }
            }

        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
            {
                return new WeldBevelRegionParamsRootFill( this );
            }            
            
            public override Color GetColor()
            {
                return Color;
            }

            public System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
            {
                XmlElement Root = doc.CreateElement("RootFill");

                // Angle is written before Height, but XML attributes are looked up by name on
                // load, so their order does not matter.
                Root.AddAttribute("Angle", _angle);
                Root.AddAttribute("Height", _height);
                Root.AddAttribute("Name", _name);

                return Root;
            }

            public void XMLNodeLoad(System.Xml.XmlElement Node)
            {
                // The fallbacks equal the field initializers, and a missing Name becomes fixed
                // English text rather than the localized constructor name.
                _angle = Node.GetAttributeFloat("Angle", 45.0f);
                _height = Node.GetAttributeFloat("Height", 2.0f);
                _name = Node.GetAttributeString("Name", "Root Fill");
            }

        #endregion
    }

}
