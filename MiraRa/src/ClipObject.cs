using System.Collections.Generic; /* List */
using System.ComponentModel; /* TypeConverters etc.*/
using System.Drawing; /*the base namespace for drawing routines*/
using System.Drawing.Drawing2D; /*used for vector drawing*/
using System.Windows.Forms; /* UserControl and other windowing functions*/
using System.Xml; /* For XmlDocument classes*/
using System.IO;
using MiraRa.Tools;

namespace MiraRa
{
	/// <summary>
	/// Summary description for ClipObject.
	/// </summary>
	public class ClipObject 
	{ 
		/// <summary>
		/// Only one of clipPath and clipObject is set by a given constructor; the other stays null,
		/// so readers must check which source is present.
		/// </summary>
		public GraphicsPath clipPath;	// Graphics Path for Clipping 
		public esgGraphic clipObject;		// esgGraphic for clipping
		public CombineMode combineMode;

		// constructors 
		public ClipObject(esgGraphic obj, CombineMode mode)
		{
			clipObject = obj; 
			combineMode = mode; 
		}

		/// <summary>
		/// Builds a clip from a ready-made path instead of a graphic; combineMode says how it
		/// merges with the existing clip region.
		/// </summary>
		public ClipObject(GraphicsPath path, CombineMode mode)
		{
			clipPath = path;
			combineMode = mode;
		}

	}
}
