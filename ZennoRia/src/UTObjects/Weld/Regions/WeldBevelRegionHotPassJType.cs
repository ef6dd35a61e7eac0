/*
 * Models a J-type hot-pass region of a weld bevel through a radius, a landing width and a height
 * paired with an AutoHeight flag, with each length also in inches. The constructor chosen decides
 * the flag: it is on when no height is given and off when one is. BuildXMLNode and XMLNodeLoad
 * carry these values through a "HotPass" element, while the two esgPoint properties are held only
 * in memory.
 */
using System;
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    public class WeldBevelRegionHotPassJType : WeldBevelRegionHotPass
    {

        #region Variables 

            private float _radius = 3.0f;
            private bool _autoHeight = true;
            private float _height   = 3.0f;
            /// <summary>
            /// Has no initializer, so the landing width starts at 0, which is also the fallback
            /// XMLNodeLoad uses.
            /// </summary>
            private float _landingWidth;
            /// <summary>
            /// Plain storage for callers: neither BuildXMLNode nor XMLNodeLoad touches these
            /// points, so they are not kept through a save and reload.
            /// </summary>
            private esgPoint _pointCenter;
            private esgPoint _pointRadius;

        #endregion

        #region Constructors 

            public WeldBevelRegionHotPassJType()
		    { 
                _name = StaticLocalization.GetLocalizedString( "$1542 Hot Pass - J-Type" );
                _prefix = "HP"; 
            }

            /// <summary>
            /// Chains to the parameterless constructor first for the localized name and "HP"
            /// prefix, then sets AutoHeight to true, matching its initializer, since no height was
            /// given.
            /// </summary>
            public WeldBevelRegionHotPassJType(float radius, float landingWidth = 0) : this() 
            {
                Radius = radius;
                LandingWidth = landingWidth;
                AutoHeight = true;
            }
            
            /// <summary>
            /// Supplying a height turns AutoHeight off, so the flag records that the height was
            /// given by the caller.
            /// </summary>
            public WeldBevelRegionHotPassJType(float radius, float landingWidth, float height) : this() 
                {
                Radius = radius;
                LandingWidth = landingWidth;
                    Height = height;
                AutoHeight = false;
            }

        #endregion

        #region Properties

            public float Radius
            {
			    get { return _radius; }
                set 
                { 
                    _radius = value;
                }
            }
            public float RadiusIN
            {
			    // Divides by 25.4, as the other inch properties do, so the default radius 3.0
			    // gives about 0.118 inches.
			    get { return _radius/25.4f; }
            }
        
            public bool AutoHeight
            {
			    get { return _autoHeight; }
                set 
                { 
                    _autoHeight = value;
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
			    get { return _height/25.4f; }
            }

            public float LandingWidth
            {
			    get { return _landingWidth; }
                set 
                { 
                    _landingWidth = value;
                }
            }
            public float LandingWidthIN
            {
			    get { return _landingWidth/25.4f; }
            }

        public esgPoint PointCenter
            {
                get { return _pointCenter; }
                set { _pointCenter = value; }
            }

            public esgPoint PointRadius
            {
                get { return _pointRadius; }
                set { _pointRadius = value; }
            }
        #endregion

        #region Methods

            public override WeldBevelRegionParams GetParamUI()
            {
                return new WeldBevelRegionParamsHotPassJType( this );
            }            
            
            public override Color GetColor()
            {
                return WeldBevelRegionHotPass.Color;
            }            
            
            public override System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
            {
                XmlElement Root = doc.CreateElement("HotPass");

                // Both hot-pass types write a "HotPass" element, so this "J" is what sets the
                // element apart from a V-type one; XMLNodeLoad does not read it back.
                Root.AddAttribute("Type", "J");
                Root.AddAttribute("Radius", _radius);
                Root.AddAttribute("AutoHeight", _autoHeight);
                Root.AddAttribute("Height", _height);
                Root.AddAttribute("LandingWidth", _landingWidth);
                Root.AddAttribute("Name", _name);

                return Root;
            }

            public override void XMLNodeLoad(System.Xml.XmlElement Node)
            {
                // Each fallback equals its field initializer, and Name falls back to fixed English
                // text rather than the localized name set by the constructor.
                _radius = Node.GetAttributeFloat("Radius", 3.0f);
                _autoHeight = Node.GetAttributeBool("AutoHeight", true);
                _height = Node.GetAttributeFloat("Height", 3.0f);
                _landingWidth = Node.GetAttributeFloat("LandingWidth", 0.0f);
                _name = Node.GetAttributeString("Name", "Hot Pass - J-Type");
            }

        #endregion
    }

}
