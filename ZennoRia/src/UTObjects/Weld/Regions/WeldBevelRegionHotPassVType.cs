/*
 * Models a V-type hot-pass region of a weld bevel as an angle and a height, with the height also
 * in inches. It shares the hot-pass colour with the J-type. It serializes to a "HotPass" element
 * tagged "V" and loads back with fallbacks equal to its field defaults.
 */
using System;
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionHotPassVType : WeldBevelRegionHotPass
    {    

        #region Variables 

            private float _angle  = 45.0f;
            private float _height = 3.0f;

        #endregion

        #region Constructors 

            public WeldBevelRegionHotPassVType()
		        { 
                    _name = StaticLocalization.GetLocalizedString( "$1543 Hot Pass - V-Type" );
                    _prefix = "HP"; 
                }

            /// <summary>
            /// Sets the values through the properties after the chained constructor has set the
            /// localized name and the "HP" prefix.
            /// </summary>
            public WeldBevelRegionHotPassVType(float angle, float height) : this() 
                {
                    Angle = angle;
                    Height = height;
                }

        #endregion

        #region Properties

        public float Angle
            {
                get { return _angle; }
                set 
                { 
                    _angle = value;
                }
            }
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
			    // The default height 3.0 divided by 25.4 gives about 0.118 inches.
			    get { return _height/25.4f; }
            }

        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
            {
                return new WeldBevelRegionParamsHotPassVType( this );
            }            
            
        public override Color GetColor()
            {
                // Returns the base hot-pass colour rather than one of its own, so J-type and
                // V-type regions draw alike.
                return WeldBevelRegionHotPass.Color;
            }            
            
        public override System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
        {
            XmlElement Root = doc.CreateElement("HotPass");

            Root.AddAttribute("Type", "V");
            Root.AddAttribute("Angle", _angle);
            Root.AddAttribute("Height", _height);
            Root.AddAttribute("Name", _name);

            return Root;
        }

        public override void XMLNodeLoad(System.Xml.XmlElement Node)
        {
            // The prefix is not read from XML, so it stays "HP" from the constructor.
            _angle = Node.GetAttributeFloat("Angle", 45.0f);
            _height = Node.GetAttributeFloat("Height", 3.0f);
            _name = Node.GetAttributeString("Name", "Hot Pass - V-Type");
        }

        #endregion
    }
}
