using SYTAREX.UI.Plastic.Gallery;

namespace ZennoRia
{
	/// <summary>
	/// The drop-down of the current-drawing button: the workspace and each drawing of the set.
	/// </summary>
	public class DrawingGallery : GalleryDropDown
	{
		public void ConstructDrawingGallery(DrawingSet Drawings)
		{
			ClearItems();
			AddItem("WORKSPACE", "Workspace", "The workspace with its piece and probes.", Properties.Resources.WorkspaceNew);
			foreach (Drawing d in Drawings)
				AddItem(d._ID, d.Name, d.Description, Properties.Resources.Drawing);
			LayoutList();
		}

		protected override void OnItemClicked(object Sender, string Key)
		{
			base.OnItemClicked(Sender, Key);
			Controller.View.ActivateDrawing(Key);
		}
	}
}
