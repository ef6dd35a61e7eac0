/*
 * A tool-strip drop-down that shows a GalleryList inside a ToolStripControlHost and passes list
 * clicks on to its own ItemClicked event after closing itself. Most properties and item methods
 * forward straight to the hosted list. Each time it opens, ResizeContents removes the host and
 * adds it back at the list's height, capped by sytarexScreen.MinScreenHeight(). It then copies the
 * list's Region so no pixels show outside the list border. Disposing the list also disposes the
 * drop-down.
 */
using System;
using SYTAREX.Services;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic.Gallery
{
    public class GalleryDropDown : ToolStripDropDown
    {
        public event ItemClickedHandler ItemClicked;
        private ToolStripControlHost _host;
        public GalleryList List = new GalleryList();
        private int _intItemWidth = 400;

        public GalleryDropDown()
        {
            Init();
        }
        /// <summary>
        /// A null handler is skipped, so this acts like the parameterless constructor.
        /// </summary>
        public GalleryDropDown(ItemClickedHandler ItemClicked)
        {
            Init();
            if (ItemClicked != null) {
                this.ItemClicked += ItemClicked;
            }
        }

        private void Init()
        {
            //set the size and hook up the events
            List.BorderStyle = BorderStyle.FixedSingle;
            List.Size = new Size(400, 400);
            // List clicks go to ListItemClicked, which closes the drop-down before raising
            // ItemClicked.
            List.ItemClicked += ListItemClicked;

            //add the list as a host to the dropdown
            _host = new ToolStripControlHost(List);

            //remove padding around
            Padding = Margin = _host.Padding = _host.Margin = Padding.Empty;
            ResizeContents();

            // When the hosted list is disposed, the drop-down drops its reference and disposes
            // itself too.
            List.Disposed += (sender, e) =>
            {
                List = null;
                Dispose(true);
            };
        }

        private void ListItemClicked(object Sender, string Key)
        {
            Close();
            OnItemClicked(Sender, Key);
        }

        protected virtual void OnItemClicked(object Sender, string Key)
        {
            if (ItemClicked != null) 
                ItemClicked(Sender, Key);
        }        

        /// <summary>
        /// Designer serialization writes out the list's items as content rather than replacing the
        /// collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<GalleryItem> Items => List._colItems;
        public GalleryItem Item(string Key)
        {
            foreach (GalleryItem item in List._colItems)
            {
                // string.Compare here is culture-sensitive and case-sensitive. The first matching
                // key wins, and null comes back when nothing matches.
                if (string.Compare(item.Key, Key) == 0) 
                    return item;
            }
            return null;
        }

        public bool AlternatingBackground
        {
            get { return List._blnAlternatingBackground; }
            set { List._blnAlternatingBackground = value; }
        }

        public int ItemWidth
        {
            get { return _intItemWidth; }
            set
            {
                // Any width change lays the drop-down out again at once.
                _intItemWidth = value;
                ResizeContents();
            }
        }

        public bool ShowScrollBar
        {
            get { return List.ShowScrollBar; }
            set { List.ShowScrollBar = value; }
        }

        public Size ImagePadding
        {
            get { return List.ImagePadding; }
            set { List.ImagePadding = value; }
        }

        public void ResizeContents()
        {
            //resize the host size to fit the items
            //we have to readd the host because the ToolStripDropDownMenu needs to resize
            //base.Opening += alters the Size but doesn't reliably update the display
            base.Items.Remove(_host);

            // Height follows the list's content but never goes above
            // sytarexScreen.MinScreenHeight().
            int maxHeight = List.ListHeight;
            if (maxHeight > sytarexScreen.MinScreenHeight()) 
                maxHeight = sytarexScreen.MinScreenHeight();

            // Setting minimum, maximum and current size to one value fixes the list at exactly
            // this size.
            List.Size = List.MaximumSize = List.MinimumSize = new Size(_intItemWidth, maxHeight);
            _host.Size = List.Size;
            Size = List.Size;
            List.Location = Point.Empty;
            base.Items.Add(_host);
            // The region is copied from the list after the host is added back, and Size is then
            // set again to the list size.
            UpdateRegion();
            Size = List.Size;
        }

        protected void UpdateRegion()
        {
            //Make this dropdown look like the menu (get rid of the pixels outside the border and shadows)
            if (Region != null)
            {
                // The old region is disposed before it is replaced, since the clone below creates
                // a new object.
                Region.Dispose();
                Region = null;
            }
            if (List.Region != null)
            {
                Region = List.Region.Clone();
            }
        }

        public void LayoutList()
        {
            List.LayoutList();
        }

        public void ClearItems()
        {
            List.Clear();
        }

        public virtual GalleryItem AddItem(string Key, string Caption, string Descrtiption, 
            Image Image = null, bool Active = true, EventHandler OnClick = null)
        {
            // Null is passed in the list method's parameter slot between Active and OnClick.
            return List.AddItem(Key, Caption, Descrtiption, Image, Active, null, OnClick);
        }

        public void AddItem(GalleryItem item)
        {
            List.AddItem(item);
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            //force resize the contents
            base.OnOpening(e);
            // Runs after the base handler so each opening uses the current items and width.
            ResizeContents();
        }
    }
}
