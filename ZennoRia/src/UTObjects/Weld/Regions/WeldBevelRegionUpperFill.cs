/*
 * Models an upper fill region of a weld bevel by a single angle, drawn in its own fixed colour and
 * given the "F" prefix. It writes that angle and its name to an "UpperFill" element and reads them
 * back from one.
 */
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionUpperFill : WeldBevelRegion
    {
        #region Variables 

            /// <summary>
            /// A shared static colour that GetColor returns for every instance.
            /// </summary>
            public static readonly Color Color = Color.LemonChiffon;

            private float _angle   = 10.0f;
        
        #endregion

        #region Constructors 

            public WeldBevelRegionUpperFill()
		    { 
                _name = StaticLocalization.GetLocalizedString( "$1557 Upper Fill" );
                _prefix = "F";
            }

            /// <summary>
            /// Assigns through the Angle property after the chained constructor has set the
            /// localized name and prefix.
            /// </summary>
            public WeldBevelRegionUpperFill(float angle) : this()
                {
                Angle = angle;
                }

        #endregion

        #region Properties
                                          
            public float Angle
            {
                get { return _angle; }
                set { _angle = value; }
            }
        #endregion

        #region Methods

        public override WeldBevelRegionParams GetParamUI()
            {
                return new WeldBevelRegionParamsUpperFill( this );
            }            
            
            public override Color GetColor()
            {
                return Color;
            }

            public System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
            {
                System.Xml.XmlElement Root = doc.CreateElement("UpperFill");

                // Unlike the other fill regions, this one stores no height, so only the angle and
                // the name are written.
                Root.AddAttribute("Angle", _angle);
                Root.AddAttribute("Name", _name);

                return Root;
            }

            public void XMLNodeLoad(System.Xml.XmlElement Node)
            {
                // The 10.0 fallback equals the field initializer.
                _angle = Node.GetAttributeFloat("Angle", 10.0f);
                _name = Node.GetAttributeString("Name", "Upper Fill");
            }

        #endregion
    }

}
