/*
 * Holds a fill region of a weld bevel as an angle and a height, with the height also in inches. It
 * supplies its parameter panel and colour. It writes itself to a "Fill" XML element and reads
 * itself back from one, and BuildXMLNode and XMLNodeLoad use the same attribute names.
 */
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionFill : WeldBevelRegion
    {

        #region Variables 

            /// <summary>
            /// Shared by every instance, and GetColor returns it, so all fill regions draw in the
            /// same colour.
            /// </summary>
            public static readonly Color Color = Color.Azure;

            private float _angle  = 10.0f;
            private float _height = 5.0f;
        
        #endregion

        #region Constructors 

            public WeldBevelRegionFill()
		    { 
                // The display name is localized here, while XMLNodeLoad falls back to the fixed
                // text "Fill" when the attribute is missing.
                _name = StaticLocalization.GetLocalizedString( "$1537 Fill" );
                _prefix = "F";
            }

            public WeldBevelRegionFill(float angle, float height) : this()
                {
                    _angle = angle;
                    _height = height;
                }

        #endregion

        #region Properties
                                          
            public float Angle
            {
                get { return _angle; }
                set { _angle = value; }
            }
            public float Height
            {
                get { return _height; }
                set { _height = value; }
            }
            public float HeightIN
            {
			    // Treats the stored height as millimetres and divides by 25.4, so the default 5.0
			    // gives about 0.197 inches.
			    get { return _height/25.4f; }
            }
        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
            {
                return new WeldBevelRegionParamsFill( this );
            }            
            
            public override Color GetColor()
            {
                return Color;
            }

            public System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
            {
                System.Xml.XmlElement Root = doc.CreateElement("Fill");

                Root.AddAttribute("Angle", _angle);
                Root.AddAttribute("Height", _height);
                Root.AddAttribute("Name", _name);

                return Root;
            }

            public void XMLNodeLoad(System.Xml.XmlElement Node)
            {
                // Missing attributes fall back to the same values as the field initializers, so an
                // element without attributes gives the default angle and height.
                _angle = Node.GetAttributeFloat("Angle", 10.0f);
                _height = Node.GetAttributeFloat("Height", 5.0f);
                _name = Node.GetAttributeString("Name", "Fill");
            }
        #endregion
    }
}
