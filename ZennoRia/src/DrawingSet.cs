using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;

namespace ZennoRia
{
	/// <summary>
	/// The workspace's drawings; CurrentDrawing is null while the workspace itself is shown.
	/// </summary>
	public class DrawingSet : List<Drawing>
	{
		public Drawing CurrentDrawing;

		public Drawing GetByKey(string Key)
		{
			return Find(d => d._ID == Key);
		}

		/// <summary>
		/// With Unique set, an existing drawing of that key is handed back for reuse once the user
		/// agrees, and null when not. Otherwise a new drawing is added, keyed by Key when one is given.
		/// </summary>
		public Drawing NewDrawing(string Name, string Description, bool ShowGrid, bool ShowRulers, bool ShowGridAxis, bool Unique, string Key)
		{
			Drawing old = Unique ? GetByKey(Key) : null;
			if (old != null)
			{
				if (MessageBox.Show(string.Format("The drawing \"{0}\" already exists. Replace it?", old.Name), "Drawings",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return null;
				return old;
			}
			var d = new Drawing(Name, Description, ShowGrid, ShowRulers, ShowGridAxis);
			if (!string.IsNullOrEmpty(Key)) d._ID = Key;
			Add(d);
			return d;
		}

		public void XmlSave(XmlElement WorkspaceNode)
		{
			var node = WorkspaceNode.AddElement("DrawingSet");
			foreach (Drawing d in this) d.XmlSave(node);
		}

		public void XmlLoad(XmlElement node)
		{
			Clear();
			CurrentDrawing = null;
			foreach (XmlNode child in node.ChildNodes)
				if (child is XmlElement el && el.Name == "Drawing") Add(Drawing.XmlLoad(el));
		}
	}
}
