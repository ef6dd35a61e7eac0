/*
 * Models the root region of a weld bevel as a height and a gap width, each also in inches, drawn
 * in a fixed colour. It is written to and read from a "Root" element. On load, a name of "LCP"
 * switches the prefix from "R" to "LCP".
 */
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionRoot : WeldBevelRegion
    {

        #region Variables 

            public static readonly Color Color = Color.Honeydew;

            private float _height   = 2.0f;
            /// <summary>
            /// Has no initializer, so the gap width starts at 0, matching both the optional
            /// constructor argument and the load fallback.
            /// </summary>
            private float _gapWidth;

        #endregion

        #region Constructors 

            public WeldBevelRegionRoot()
		        { 
                    _name = StaticLocalization.GetLocalizedString( "$1554 Root" );
                    _prefix = "R"; 
                }

            /// <summary>
            /// gapWidth is optional, so new WeldBevelRegionRoot(2.5) gives a height of 2.5 and a
            /// gap of 0.
            /// </summary>
            public WeldBevelRegionRoot(float height, float gapWidth = 0) : this() 
                {
                    Height = height;
                    GapWidth = gapWidth;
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
			    get { return _height/25.4f; }
            }

            public float GapWidth
            {
			    get { return _gapWidth; }
                set 
                { 
                    _gapWidth = value;
                }
            }
            public float GapWidthIN
            {
			    get { return _gapWidth/25.4f; }
            }
        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
            {
                return new WeldBevelRegionParamsRoot( this );
            }            
            
            public override Color GetColor()
            {
                return Color;
            }

            public System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
            {
                XmlElement Root = doc.CreateElement("Root");

                Root.AddAttribute("Height", _height);
                Root.AddAttribute("GapWidth", _gapWidth);
                Root.AddAttribute("Name", _name);

                return Root;
            }

            public void XMLNodeLoad(System.Xml.XmlElement Node)
            {
                // These fallbacks match the field initializers.
                _height = Node.GetAttributeFloat("Height", 2.0f);
                _gapWidth = Node.GetAttributeFloat("GapWidth", 0.0f);
                _name = Node.GetAttributeString("Name", "Root");
                // Only this load path changes the prefix, and the name must equal "LCP" exactly,
                // case included. Any other name leaves the prefix as it was, which is "R" on a
                // fresh object, so loading a different name into an object already prefixed "LCP"
                // keeps "LCP".
                if ( _name == "LCP")
                    _prefix = "LCP";
            }
        #endregion
    }
}
