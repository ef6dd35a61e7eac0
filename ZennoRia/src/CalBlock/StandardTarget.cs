using System.Xml;
using MiraRa;
using SYTAREX.Services;
using ZennoRia.Controls.Misc_IU;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// A target of the standard calibration block, placed from one corner of the block (its anchor)
	/// and drilled or cut from one face.
	/// </summary>
	public abstract class StandardTarget
	{
		protected internal TargetAnchorCorners _anchor = TargetAnchorCorners.BL;
		protected internal bool _hilight;
		protected internal CalTargetFaces _TargetFace = CalTargetFaces.Front;
		protected internal bool _visible = true;
		protected internal string _name = "Target";

		public TargetAnchorCorners Anchor { get { return _anchor; } set { _anchor = value; } }
		public CalTargetFaces TargetFace { get { return _TargetFace; } set { _TargetFace = value; } }
		public bool Visible { get { return _visible; } set { _visible = value; } }
		public string Name { get { return _name; } set { _name = value; } }

		// Written back by the drawing overlays (ESGTargets.cs) when a target is dragged.
		public double X { get; set; }
		public double Y { get; set; }
		public double Angle { get; set; }
		public double Length { get; set; }
		public double Position { get; set; }

		public abstract StandardTarget Clone();

		public virtual void Copy(StandardTarget Source)
		{
			_anchor = Source._anchor;
			_TargetFace = Source._TargetFace;
			_visible = Source._visible;
			_name = Source._name;
		}

		public abstract XmlElement BuildXMLNode(XmlDocument doc);

		protected virtual void PopulateXMLNode(XmlElement node)
		{
			node.AddAttribute("Name", _name);
			node.AddAttribute("Anchor", (int)_anchor);
			node.AddAttribute("TargetFace", (int)_TargetFace);
			node.AddAttribute("Visible", _visible);
		}

		public virtual void ParseXMLNode(XmlElement node)
		{
			_name = node.GetAttributeString("Name", _name);
			_anchor = (TargetAnchorCorners)node.GetAttributeInt("Anchor", (int)TargetAnchorCorners.BL);
			_TargetFace = (CalTargetFaces)node.GetAttributeInt("TargetFace", (int)CalTargetFaces.Front);
			_visible = node.GetAttributeBool("Visible", true);
		}

		public abstract void RenderSideView(esgLayer Layer);
		public abstract void RenderTopView(esgLayer Layer);
		public abstract void AppendReflectiveGeometry(esgLayer Layer, esgRegion Block);

		/// <summary>A factor as dimension text, e.g. 0.5 gives "0.5" and 0.25 gives "0.25".</summary>
		protected static string FactorString(float factor)
		{
			return factor.ToString("0.###");
		}
	}
}
