/*
 * Keeps one drawing page: its ID, name, description, layers and the grid, ruler and grid-axis
 * flags. It copies the flags to and from a CADSurface and saves everything as a "Drawing" element.
 * XmlLoad rebuilds a page from that element and keeps the stored ID, so keys that refer to the
 * page still match after a reload.
 */
using System;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia
{
	/// <summary>
	/// A page of the workspace's drawing set: its own layers and display flags.
	/// </summary>
	public class Drawing
	{
		/// <summary>
		/// Each new drawing gets a fresh GUID; XmlLoad and DrawingSet.NewDrawing may replace it.
		/// </summary>
		public string _ID = Guid.NewGuid().ToString();
		public string Name;
		public string Description;
		public esgLayers Layers = new esgLayers();
		public bool ShowGrid;
		public bool ShowRulers;
		public bool ShowGridAxis;

		public Drawing(string Name, string Description, bool ShowGrid, bool ShowRulers, bool ShowGridAxis)
		{
			this.Name = Name;
			this.Description = Description;
			this.ShowGrid = ShowGrid;
			this.ShowRulers = ShowRulers;
			this.ShowGridAxis = ShowGridAxis;
		}

		public void ClearDrawing()
		{
			Layers.Clear();
		}

		/// <summary>
		/// Pushes this page's flags onto the surface; SaveDisplaySetting does the reverse.
		/// </summary>
		public void LoadDisplaySettings(CADSurface Surface)
		{
			Surface.ShowGrid = ShowGrid;
			Surface.ShowRulers = ShowRulers;
			Surface.ShowGridAxis = ShowGridAxis;
		}

		public void SaveDisplaySetting(CADSurface Surface)
		{
			ShowGrid = Surface.ShowGrid;
			ShowRulers = Surface.ShowRulers;
			ShowGridAxis = Surface.ShowGridAxis;
		}

		internal void XmlSave(XmlElement Parent)
		{
			var node = Parent.AddElement("Drawing");
			node.AddAttribute("ID", _ID);
			node.AddAttribute("Name", Name);
			node.AddAttribute("Description", Description);
			node.AddAttribute("ShowGrid", ShowGrid);
			node.AddAttribute("ShowRulers", ShowRulers);
			node.AddAttribute("ShowGridAxis", ShowGridAxis);
			Layers.XMLSave(node.AddElement("Layers"));
		}

		internal static Drawing XmlLoad(XmlElement node)
		{
			var d = new Drawing(node.GetAttributeString("Name"), node.GetAttributeString("Description"),
				node.GetAttributeBool("ShowGrid"), node.GetAttributeBool("ShowRulers"), node.GetAttributeBool("ShowGridAxis"));
			// When no ID was stored, the GUID made by the field initializer is kept.
			d._ID = node.GetAttributeString("ID", d._ID);
			var layers = node.SelectSingleNode("Layers");
			// Without a Layers child, the page keeps its empty layer set.
			if (layers != null) d.Layers.XMLLoad(layers);
			return d;
		}
	}
}
