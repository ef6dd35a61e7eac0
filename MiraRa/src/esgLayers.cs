/*
 * Holds an ordered list of drawing layers plus three auxiliary layers (system, overlay, viewport)
 * that are created on first use and kept outside the list. It passes edit, selection, filter and
 * persistence operations on to those layers. Per-graphic work such as moving, scaling, flipping
 * and selecting is done by each layer or graphic, while this class decides which layers take part:
 * most bulk edits touch only the listed layers, whereas selection queries also reach some
 * auxiliary ones. Persistence is XML-based: XMLSave writes the listed layers followed by the
 * viewport layer, and XMLAppend reads them back, sending a VIEWPORT layer to its own slot and
 * loose graphic elements to the first layer. The XML property, Clone, file export and import, and
 * clipboard copy and paste are all built on that pair, and SVG output is put together from each
 * layer's own SVG element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// Derives from List&lt;esgLayer&gt;, so list index order matters: TopDown and SelectionTopDown
    /// walk from the last index back to the first. The auxiliary layers live in fields rather than
    /// in the list, so Count, indexing and plain foreach over this collection see only the listed
    /// layers.
    /// </summary>
    public class esgLayers : System.Collections.Generic.List<esgLayer>
    {
        const float SCALE_DIMENSTION = 0.7f;

        #region Attributes & Properties

        /// <summary>
        /// Holds the group built by SelectionGroup; it is replaced on every read of that property,
        /// so it reflects the selection only as of the last read.
        /// </summary>
        private esgGroup _Selection;

        /// <summary>
        /// Written as the Name attribute of the root element by XMLSave.
        /// </summary>
        public string Name = "";

        public bool Visible = true;

        public string AxisXLabel = "X";
            public string AxisYLabel = "Y";

       /// <summary>
       /// Backing value for LockImages; XMLAppend also assigns it while loading layers.
       /// </summary>
       private bool _LockImages = false;

        /// <summary>
        /// Union of the listed layers' extents as of the last RefreshExtents call; nothing else
        /// updates it, so Extents can lag behind graphic edits until it is refreshed.
        /// </summary>
        private esgRegion mrectExtents;
        
        /// <summary>
        /// Public, so callers can assign it directly without the membership check that the
        /// CurrentLayer setter makes; XMLAppend sets it from the saved CurrentLayerID.
        /// </summary>
        public esgLayer _CurrentLayer;
        //
        private esgLayer _layerSystem;
        /// <summary>
        /// Auxiliary layers stay null until their property is first read, which is why the
        /// aggregate members test these fields instead of the properties: testing the property
        /// would create an empty layer as a side effect.
        /// </summary>
        private esgLayer _layerOverlay;
        /// <summary>
        /// Unlike the system and overlay layers, this one is written by XMLSave and restored by
        /// XMLAppend from a Layer element whose LayerName is VIEWPORT.
        /// </summary>
        private esgLayer _layerViewport;

        /// <summary>
        /// Written onto and read from the root element by XMLSave and XMLAppend; Clear does not
        /// reset it.
        /// </summary>
        private MiraRa.Views.LayerStates _layerStates = new MiraRa.Views.LayerStates("esgLayers");

        public esgLayers()
        {
        }

        public esgLayers(esgLayer Layer)
        {
            base.Add(Layer);
        }

        /// <summary>
        /// Layers are appended in argument order, so the first argument ends up at index 0, which
        /// the top-down walks visit last.
        /// </summary>
        public esgLayers(params esgLayer[] Layers)
        {
            foreach (esgLayer layer in Layers)
            {
                base.Add(layer);
            }
        }

        /// <summary>
        /// Adds all layers of supplied collection
        /// </summary>
        public void Add(esgLayers layers)
        {
            // Appends the same layer instances, not copies, so after this call both collections
            // refer to the same layer objects.
            foreach (esgLayer layer in layers)
            {
                base.Add(layer);
            }
        }

        /// <summary>
        /// Reports current layer
        /// </summary>
        public esgLayer CurrentLayer
        {
            get
            {
                // Falls back to FirstLayer, which adds a layer named Layer 1 when the list is
                // empty, so reading this property on an empty collection raises Count from 0 to 1.
                if (_CurrentLayer == null) _CurrentLayer = FirstLayer;

                return _CurrentLayer;
            }
            set
            {
                // A value not already in the list, such as one of the auxiliary layers, is ignored
                // without error and the current layer stays as it was.
                if (Contains(value)) _CurrentLayer = value;
            }
        }
        
        public IEnumerable<esgLayer> AllLayers
        {
            get
            {
                // The three auxiliary fields are yielded as they stand, without being created, so
                // these entries are null when the matching property has not been read since
                // construction or the last Clear; callers must check for null. The listed layers
                // follow in index order.
                yield return _layerSystem;
                yield return _layerOverlay;
                yield return _layerViewport;
                foreach (var item in this)
                {
                    yield return item;
                }
                yield break;
            }
        }

        /// <summary>
        /// Reports Geometry Layer contains all geometry that isn't persistent
        /// </summary>
        public esgLayer SystemLayer
        {
            get
            {
                // Created on first read; Clear nulls the field, so the next read after a Clear
                // starts a fresh empty system layer.
                if (_layerSystem == null) _layerSystem = new esgLayer("SYSTEMLAYER");

                return _layerSystem;
            }
        }

    
        /// <summary>
        /// Reports Overlay Layer contains all overlay geometry that used as an "overlay"
        /// </summary>
        public esgLayer OverlayLayer
        {
            get
            {
                if (_layerOverlay == null) _layerOverlay = new esgLayer("OVERLAYLAYER");
                return _layerOverlay;
            }
        }

        /// <summary>
        /// XMLAppend loads a Layer element into this layer when its LayerName attribute is
        /// VIEWPORT, instead of adding it to the list.
        /// </summary>
        public esgLayer ViewportLayer
        {
            get
            {
                if (_layerViewport == null) _layerViewport = new esgLayer("VIEWPORT");
                return _layerViewport;
            }
        }

    
        public esgRegion Extents
        {
            // Returns the cached union without recomputing it; call RefreshExtents first for
            // current values, as Rotate(double) does.
            get { return this.mrectExtents; }
        }

        public string SelectionXML
        {
            get
            {
                 // Serialises only the selected graphics by passing Selection to XMLSaveGraphics,
                 // one child element per valid graphic under a single root. Selected viewport and
                 // overlay graphics are included, because Selection walks those layers too. With
                 // nothing selected the result is a root element with no children.
                 XmlDocument Doc = new XmlDocument();
                 XmlElement root = Doc.CreateElement("ZennoRia.Selection.XML");
                 this.XMLSaveGraphics(root, this.Selection);
                 Doc.AppendChild(root);
                 return Doc.OuterXml;
            }
        }

        public esgGroup SelectionGroup
        {
            get
            {
                // Returns null for zero or one selected graphic, so a group is produced only when
                // there are at least two items to bundle.
                if (!this.MultipleItemsSelected) return null;

                // A new group is built from the current Selection on each read, so two reads
                // return different group objects.
                this._Selection = new esgGroup(this.Selection);

                this._Selection.SelectionBox = true;

                return this._Selection;
            }
        }
        
        public bool LockImages
        {
            get { return this._LockImages; }
            set
            {
                this._LockImages = value;
                // Passes the flag to each listed layer present at the time of the call; auxiliary
                // layers are not updated, and layers added later keep their own value.
                foreach (esgLayer node in this)
                {
                    node.LockImages  = value;
                }
            }
        }

        /// <summary>
        /// True if at least one geometry item is selected
        /// </summary>
        public bool ItemSelected
        {
     
            get
            {
             
                // Only listed layers are checked; selections held only in the auxiliary layers do
                // not make this true.
                foreach (esgLayer node in this)
                {
                    if (node.FirstSelected != null) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Region occupies selection
        /// </summary>
        public esgRegion SelectionRegion
        {
            get
            {
        
                // Starts empty and widens by each selected graphic, viewport and overlay
                // selections included; with nothing selected the empty region is returned
                // unchanged.
                esgRegion region = esgRegion.Empty;
                foreach (esgGraphic item in this.Selection)
                {
                    region.UpdateExtents(item);
                }
        
                return region;
            }
        }

        public bool MultipleItemsSelected
        {
            // Recounts the whole selection on each read; for example, one graphic selected in a
            // listed layer plus one in the overlay layer gives a count of 2, so this is true.
            get { return this.CountSelected > 1; }
        }

        /// <summary>
        /// Reports number of selected geometries
        /// </summary>
        public int CountSelected
        {
        
            get
            {
         
                // Sums the listed layers, then the system and overlay layers if they exist;
                // selections in the viewport layer are not counted here. Example: two selected in
                // Layer 1 and one in the system layer give 3, so SingleItemSelected is false and
                // MultipleItemsSelected is true.
                int count = 0;
         
                foreach (esgLayer node in this)
                {
                    count += node.CountSelected;
                }
                
                if (_layerSystem != null) count += _layerSystem.CountSelected;
                if (_layerOverlay != null) count += _layerOverlay.CountSelected;
                
                return count;
            }
        }

        public bool SingleItemSelected
        {
            get { return this.CountSelected == 1; }
        }

        /// <summary>
        /// Reports first selected geometry
        /// </summary>
        public esgGraphic FirstSelected
        {
            get
            {
                // Listed layers are searched in index order and the first layer with a selection
                // wins; auxiliary layers are not searched, and null means none of the listed
                // layers has a selection.
                foreach (esgLayer layer in this)
                {
                    if (layer.FirstSelected != null) return layer.FirstSelected;
                }

                return null;
            }
        }

        /// <summary>
        /// Reports layer of first selected graphic
        /// </summary>
        public esgLayer FirstSelectionLayer
        {
            get
            {
                // Uses the same search order as FirstSelected, so the layer returned here is the
                // one that holds the graphic FirstSelected returns.
                foreach (esgLayer node in this)
                {
                    if (node.FirstSelected != null) return node;
                }
                return null;
            }
        }

        #endregion
        #region Methods

        #region Render

        /// <summary>
        /// returns union of extents for  self and sub layers 
        /// </summary>
        /// <returns></returns>
        public esgRegion RefreshExtents()
        {
            // Resets the cache before adding each layer in, so layers removed since the last call
            // no longer count. Each layer refreshes its own extents before being merged, so the
            // union is built from current values. Auxiliary layers are left out, and the returned
            // object is the cached field itself.
            this.mrectExtents = esgRegion.Empty;
            foreach (esgLayer node in this)
            {
                node.RefreshExtents();
                this.mrectExtents.UpdateExtents(node.Extents);
            }

            return this.mrectExtents;

        }


        /// <summary>
        /// draws the extents of the layers within supplied device context
        /// </summary>
        /// <param name="dc">device context</param>
        public void Draw(RenderSurface Surface, Graphics dc)
        {
            // The cast requires the region returned by RefreshExtents to be an esgRectangle at
            // runtime; otherwise it throws InvalidCastException. Because RefreshExtents returns
            // the cached mrectExtents reference, the colour and width set below also change the
            // object that Extents reports.
            esgRectangle extentRectangle = (esgRectangle)RefreshExtents();
            extentRectangle.LineColor = Color.Red;
            extentRectangle.LineWidth = 3;
            extentRectangle.Draw(Surface, dc);
            
        }

        #endregion

        /// <summary>
        /// Clears all layers and their geometry
        /// </summary>
        public void Clear()
        {
            // The current layer is dropped first so that CurrentLayer falls back to FirstLayer
            // afterwards. Each auxiliary layer is read through its property, which creates it if
            // it was null, then cleared, then its field is nulled, so the next access starts from
            // a new empty layer.
            this._CurrentLayer = null;
            this.SystemLayer.Clear();
            this._layerSystem = null;
            this.ViewportLayer.Clear();
            this._layerViewport = null;

            this.OverlayLayer.Clear();
            this._layerOverlay = null;
            
            this.mrectExtents.Clear();
            // base.Clear is needed because this method hides List.Clear; calling Clear here would
            // recurse into this method.
            base.Clear();
        }

        /// <summary>
        /// Unselects All geometry contained in this LYAER
        /// </summary>
        public void UnselectAll()
        {
            
            // Clears selection flags in the listed layers and in all three auxiliary layers, so no
            // graphic anywhere stays selected afterwards.
            foreach (esgLayer layer in this)
            {
                layer.UnselectAll();
            }

            // The null checks avoid creating auxiliary layers only to unselect them.
            if(_layerSystem != null) _layerSystem.UnselectAll();
            if(_layerOverlay != null) _layerOverlay.UnselectAll();
            if(_layerViewport != null) _layerViewport.UnselectAll();

        }

        /// <summary>
        /// Selects all geometry 
        /// </summary>
        public void SelectAll()
        {
            // Hidden layers are skipped, but lock state is not checked here, unlike
            // SelectInRectangle; auxiliary layers are not selected.
            foreach (esgLayer layer in this)
            {
                if (layer.Visible) layer.SelectAll();
            }


        }

        #region Modifiers

        /// <summary>
        /// Moves all geometry contained in this layer by supplied delta x and y
        /// </summary>
        /// <param name="X">x delta</param>
        /// <param name="Y">y delta</param>
        public void Move(double X, double Y, RenderSurface Surface)
        {
            
            // Moves every graphic in every listed layer, whatever its visibility, lock or
            // selection state; auxiliary layers stay where they are. X and Y are deltas passed
            // unchanged to each graphic together with the surface.
            foreach (esgLayer layer in this)
            {
                foreach (esgGraphic node in layer)
                {
                    node.Move(X, Y, Surface);
                }
            }
        }

        /// <summary>
        /// Moves only selected geometry
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public void MoveSelected(double X, double Y, RenderSurface Surface)
        {
            // Selection is an iterator evaluated as it is walked, so the set of moved graphics
            // includes selected viewport and overlay graphics as well as listed ones.
            foreach (esgGraphic node in this.Selection)
            {
                node.Move(X, Y, Surface);
            }
        }


        /// <summary>
        /// Scales all Geometry in this layer about supplied reference point
        /// </summary>
        /// <param name="RefPoint">Reference point</param>
        /// <param name="Scale">Scale</param>
        public void Scale(esgPoint RefPoint , double Scale)
        {
            
            // Applies the same reference point and factor to every graphic in every listed layer,
            // including hidden and locked layers.
            foreach (esgLayer layer in this)
            {
                foreach (esgGraphic node in layer)
                {
                    node.Scale(RefPoint, Scale);
                }
            }
        }

        /// <summary>
        /// Rotates all contents of this layer about reference point
        /// </summary>
        /// <param name="Angle">angle in degree to rotate </param>
        public void Rotate(double Angle)
        {
            // Refreshes first so that the pivot is the centre of the current union of listed-layer
            // extents rather than a stale cached value.
            this.RefreshExtents();
            this.Rotate(this.Extents.Center, Angle);
        }

        /// <summary>
        /// Rotates all contents of this layer about reference point
        /// </summary>
        /// <param name="RefPoint">reference point to rotate about</param>
        /// <param name="Angle">angle in degree to rotate </param>
        public void Rotate(esgPoint RefPoint, double Angle)
        {
            // Unlike Move and Scale, rotation is handed to each layer as a whole instead of being
            // applied per graphic here.
            foreach (esgLayer layer in this)
            {
                layer.Rotate(RefPoint,Angle);
            }
        }
        #endregion

        #region Geometry Methods

        /// <summary>
        /// Deletes all selected geometry
        /// </summary>
        public void DeleteSelected()
        {
            // Deletes from the listed layers, then from the viewport layer if it exists; selected
            // graphics in the system or overlay layer remain.
            foreach (esgLayer layer in this)
            {
                layer.DeleteSelected();
            }

            if (_layerViewport != null) _layerViewport.DeleteSelected();
        }
        
        // Removes the graphic from whichever layer holds it.
        public void RemoveGraphic(esgGraphic Graphic)
        {
            // Stops at the first layer whose Remove reports success, so a graphic present in two
            // layers loses only its first occurrence; auxiliary layers are not searched.
            foreach (esgLayer layer in this)
                if (layer.Remove(Graphic)) return;
        }

        /// <summary>
        /// sets the name of all geometry contained in this layer
        /// </summary>
        /// <param name="Name">label/name to apply to all geometry in this layer</param>
        public void LabelGraphics(string Name)
        {
            
            // Overwrites the Name of every graphic in every listed layer; after this, GetGeometry
            // with that name returns whichever visible graphic comes first in Graphics.
            foreach (esgLayer layer in this)
            {
                foreach (esgGraphic node in layer)
                {
                    node.Name = Name;
                }
            }
        }

        public void MoveSelectionToBack()
        {
            // Reordering is done inside each layer's own list, one layer at a time.
            foreach (esgLayer layer in this)
            {
                layer.MoveSelectionToBack();
            }

        }

        public void MoveSelectedToFront()
        {
            // Works per layer in the same way as MoveSelectionToBack.
            foreach (esgLayer layer in this)
            {
                layer.MoveSelectedToFront();
            }
        }

        /// <summary>
        /// Performs Horizontal Flip on this layer and all sub layers
        /// </summary>
        public void FlipH()
        {

            // Each layer flips on its own without a reference point from this class, whereas
            // FlipSelectedH computes one centre for the whole selection.
            foreach (esgLayer layer in this)
            {
                layer.FlipH();
            }
        }

        /// <summary>
        /// Performs Vertical Flip on this layer and all sub layers
        /// </summary>
        public void FlipV()
        {

            // Works per layer like FlipH, but vertically.
            foreach (esgLayer layer in this)
            {
                layer.FlipV();
            }
        }

        public void FlipSelectedH()
        {
            // The first pass builds the union of all selected graphics, so every graphic is
            // flipped about the same centre and the selection is mirrored as a whole rather than
            // each item in place. With nothing selected, a centre is still computed but no graphic
            // is touched.
            esgRegion rectExtent = esgRegion.Empty;
            
            foreach (esgGraphic node in this.Selection)
            {
                rectExtent.UpdateExtents(node);
            }

            esgPoint RefPoint = rectExtent.Center;

            // The flip pass starts only after the centre is fixed; flipping moves graphics, so
            // computing the extent during this loop would shift the pivot part way through.
            foreach (esgGraphic node in this.Selection)
            {
                node.FlipH(RefPoint);
            }
        }

        public void FlipSelectedV()
        {
            // Uses the same two-pass scheme as FlipSelectedH, but each graphic is flipped
            // vertically about the shared centre.
            esgRegion rectExtent = esgRegion.Empty;

            foreach (esgGraphic node in this.Selection)
            {
                rectExtent.UpdateExtents(node);
            }

            esgPoint RefPoint = rectExtent.Center;

            foreach (esgGraphic node in this.Selection)
            {
                node.FlipV(RefPoint);
            }
        }
        #endregion

        #region SELECTION METHODS ----

        /// <summary>
        /// Unselects everything first, auxiliary layers included, so the result replaces the
        /// selection instead of adding to it. The drag direction chooses the rule: left to right
        /// selects a graphic only when all its handles lie inside the rectangle, while any other
        /// direction selects it when a handle lies inside or the graphic intersects the line's
        /// rectangle.
        /// </summary>
        public void SelectInRectangle(esgLine rectangle, RenderSurface Surface)
        {
            this.UnselectAll();
            // The implicit conversion from esgLine to RectangleF provides the Contains test used
            // by the all-handles rule.
            RectangleF rect = rectangle;

            // Example: a start of (10,5) and an end of (50,40) take the all-handles branch; a
            // start of (50,5) and an end of (10,40) take the touching branch. Equal X values also
            // fall to the touching branch.
            if (rectangle.Start.X < rectangle.End.X)
            {

                foreach (esgLayer layer in this)
                {
                    // Hidden layers are skipped as well as locked ones.
                    if (layer.Locked || !layer.Visible) continue; //--don't select if locked!
                    foreach (esgGraphic element in layer)
                    {
                        // Filtered-out graphics are skipped without touching Selected, which
                        // UnselectAll has already cleared.
                        if (!IncludeInFilter(element,Surface)) continue;

                        bool sel = true;

                        // Handles are fetched 1-based through GetHandle(i + 1), so a graphic with
                        // HandleCount 4 is tested on handles 1 to 4. A graphic with no handles
                        // keeps sel true and is selected.
                        for (int i = 0; i < element.HandleCount; i++)
                        {
                            if (!rect.Contains(element.GetHandle(i + 1)))
                            {
                                sel = false;
                                break;
                            }
                        }

                        element.Selected = sel;

                        // Images are set again afterwards so that LockImages overrides the
                        // containment result: with locking on, an image ends unselected even when
                        // it lies fully inside.
                        if (element is esgImage || element is esgImage2) element.Selected = !this.LockImages && sel;
                    }
                }
            }
            else
            {
                foreach (esgLayer layer in this)
                {
                    if (layer.Locked || !layer.Visible) continue; //--don't select if locked!
                    foreach (esgGraphic element in layer)
                    {
                        // Here the filter is checked after the hit test, but in both branches a
                        // filtered graphic is left unselected.
                        if (element.HandleInRectangle(rectangle) || element.IntersectsWith(rectangle, Surface))
                        {
                            if (!IncludeInFilter(element,Surface)) continue;

                            element.Selected = true;

                            // Same image rule as the all-handles branch: locked images stay
                            // unselected.
                            if (element is esgImage || element is esgImage2) element.Selected = !this.LockImages;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Images are judged only by Surface.ShowImages; any other graphic passes when it is
        /// reflective or when annotations are shown. Example: a non-reflective graphic with
        /// ShowAnnotations false is filtered out, while a reflective one passes. Surface must not
        /// be null, because it is read for every graphic tested.
        /// </summary>
        private bool IncludeInFilter(esgGraphic o ,RenderSurface Surface)
        {

            bool rtn = true;
            
            if(o is esgImage || o is esgImage2)
            {
                if(!Surface.ShowImages) return false;
                return true;
            }

            if (!o.Reflective && !Surface.ShowAnnotations)
            {
                rtn = false;
            }
            


            return rtn;
           
        }
        #endregion

        /// <summary>
        /// Export Graphics in this layer only
        /// </summary>
        /// <param name="FileSpec"></param>
        public void Export(string FileSpec = "")
        {
            // Errors are caught and shown in a message box, and the method returns normally either
            // way.
            try
            {
                // An empty FileSpec opens a dialog for the path; cancelling returns without
                // writing anything.
                if(FileSpec.Length == 0)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.Title = "Save Layers As";
                        
                        dlg.Filter = "ZennoRia Layers (*.btrl)|*.btrl";
                        dlg.DefaultExt = "btrl";

                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
                        FileSpec = dlg.FileName;
                    }
                }

                // Writes the same string the XML property returns, a Layers root holding each
                // listed layer and then the viewport layer, replacing any existing file at that
                // path.
                StreamWriter sw = new StreamWriter(FileSpec);
                sw.WriteLine(this.XML);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export Layers", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Imports Graphics from XML file
        /// </summary>
        /// <param name="FileSpec">File Spec of file to import</param>
        public bool Import(string FileSpec, bool Quiet = false)
        {
            // Returns false on cancel or on any exception and true once the file has loaded; Quiet
            // suppresses the error message box but not the false result.
            try
            {
                // An empty FileSpec opens a file dialog set up in the same way as in Export;
                // cancelling returns false.
                if (FileSpec.Length == 0)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.Title = "Save Layers As";

                        dlg.Filter = "ZennoRia Layers (*.btrl)|*.btrl";
                        dlg.DefaultExt = "btrl";

                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return false;
                        FileSpec = dlg.FileName;
                    }
                }

                XmlDocument inD = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while it loads.
                inD.XmlResolver = null;
                inD.Load(FileSpec);
                // Appends instead of replacing: existing layers stay and the file's content is
                // added after them through XMLAppend on the document's first child.
                this.XMLAppend(inD.FirstChild);

            }
            catch (Exception ex)
            {
                if(!Quiet) MessageBox.Show(ex.Message, "Import Layers", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }

            return true;
        }




        #region Field Methods

        /// <summary>
        /// Retrieves all Tagged Field boxes from an esgLayer
        /// </summary>
        /// <returns>List of esgFieldBox items</returns>
        public System.Collections.Generic.List<esgFieldBox> GetFields()
        {
            // Joins each listed layer's field boxes in index order; entries from different layers
            // are all kept.
            System.Collections.Generic.List<esgFieldBox> fields = new System.Collections.Generic.List<esgFieldBox>();

            foreach (esgLayer layer in this)
            {
                fields.AddRange(layer.GetFields());
            }

            return fields;
        }

        /// <summary>
        /// Retrieves all Field names that are tagged fields
        /// </summary>
        /// <returns>List of string items</returns>
        public System.Collections.Generic.List<string> GetFieldNames()
        {
            // Names are joined without removing duplicates, so a field name used in two layers
            // appears twice.
            System.Collections.Generic.List<string> rtn = new System.Collections.Generic.List<string>();
            foreach (esgLayer layer in this)
            {
                rtn.AddRange(layer.GetFieldNames());
            }

            return rtn;
        }

        /// <summary>
        /// set field value for all fields with key name
        /// </summary>
        /// <param name="keyValuePairs"></param>
        public void SetFields(System.Collections.Generic.Dictionary<string, string> keyValuePairs)
        {
            // Every listed layer receives the whole dictionary; matching keys to fields is left to
            // each layer.
            foreach (esgLayer layer in this)
            {
                layer.SetFields(keyValuePairs);
            }
        }

        /// <summary>
        /// Replaces any esgImageFieldBox with new image
        /// </summary>
        /// <param name="imagePath">path to image to put in image field boxes</param>
        public void SetLogoField(string imagePath)
        {

            // Passes the same image path to each listed layer; auxiliary layers are not included.
            foreach (esgLayer layer in this)
            {

                layer.SetLogoField(imagePath);
            }
        }

        #endregion

        #endregion

        #region Geometry

        /// <summary>
        /// Each enumeration rescans, in order, the viewport layer, the overlay layer and then the
        /// listed layers in index order, yielding graphics whose Selected flag is set. The system
        /// layer is not included, and missing auxiliary layers are skipped without being created.
        /// </summary>
        public IEnumerable<esgGraphic> Selection
        {
            get
            {
               
                
               #region Viewports
            
               if(_layerViewport != null)
               {
                   foreach (esgGraphic node in _layerViewport)
                   {
                       if (node.Selected) yield return node;
                   }
               }

               #endregion

               #region Overlay Layer

               if(_layerOverlay !=null)
               {
                   foreach (esgGraphic node in _layerOverlay)
                   {
                       if (node.Selected) yield return node;
                   }
               }

               #endregion

               #region Layers

               foreach (esgLayer layer in this)
               {
                   foreach (esgGraphic node in layer)
                   {
                       if (node.Selected) yield return node;
                   }
               }

               #endregion
            }
            
         }

        /// <summary>
        /// Viewport graphics are included on their Selected flag, system-layer graphics and
        /// graphics in visible listed layers on their Snappable flag; the overlay layer is not
        /// included.
        /// </summary>
        public IEnumerable<esgGraphic> Snappable
        {
            get
            {

                #region Viewports

                if (_layerViewport != null)
                {
                    foreach (esgGraphic node in _layerViewport)
                    {
                        if (node.Selected) yield return node;
                    }
                }

                #endregion

                #region System Layer

                if (_layerSystem != null)
                {
                    foreach (esgGraphic node in _layerSystem)
                    {
                        if (node.Snappable) yield return node;
                    }
                }

                #endregion

                #region Layers

                foreach (esgLayer layer in this)
                {
                    if (!layer.Visible) continue;

                    foreach (esgGraphic node in layer)
                    {
                        if (node.Snappable) yield return node;
                    }
                }

                #endregion
            }

        }

        #region Graphic Filters

        /// <summary>
        /// Every graphic in visible listed layers, in index order, locked layers included;
        /// GetGeometry and SVG both read from here.
        /// </summary>
        public IEnumerable<esgGraphic> Graphics
        {
            get
            {
                foreach (esgLayer layer in this)
                {
                    if (!layer.Visible) continue;

                    foreach (esgGraphic node in layer)
                    {
                        yield return node;
                    }
                }
            }
        }

        /// <summary>
        /// Reflective and Annotations split the non-image graphics of visible layers by the
        /// Reflective flag, so together with Images they cover Graphics with no overlap.
        /// </summary>
        public IEnumerable<esgGraphic> Reflective
        {
            get
            {
                foreach (esgLayer layer in this)
                {
                    if (!layer.Visible) continue;

                    foreach (esgGraphic node in layer)
                    {
                        if (node.Reflective && !(node is esgImage) && !(node is esgImage2)) yield return node;
                    }
                }
            }
        }
       
        /// <summary>
        /// Non-reflective, non-image graphics of visible layers; the counterpart of Reflective.
        /// </summary>
        public IEnumerable<esgGraphic> Annotations
        {
            get
            {
                foreach (esgLayer layer in this)
                {
                    if (!layer.Visible) continue;

                    foreach (esgGraphic node in layer)
                    {
                        if (!node.Reflective && !(node is esgImage) && !(node is esgImage2)) yield return node;
                    }
                }
            }
        }

        /// <summary>
        /// Both image types from visible layers, whatever their Reflective flag.
        /// </summary>
        public IEnumerable<esgGraphic> Images
        {
            get
            {
                foreach (esgLayer layer in this)
                {
                    if (!layer.Visible) continue;

                    foreach (esgGraphic node in layer)
                    {
                        if ((node is esgImage) || (node is esgImage2)) yield return node;
                    }
                }
            }
        }

        /// <summary>
        /// Every non-image graphic of visible layers, which is Reflective and Annotations together.
        /// </summary>
        public IEnumerable<esgGraphic> Vectors
        {
            get
            {
                foreach (esgLayer layer in this)
                {
                    if (!layer.Visible) continue;

                    foreach (esgGraphic node in layer)
                    {
                        if (!(node is esgImage) && !(node is esgImage2)) yield return node;
                    }
                }
            }
        }
        
        /// <summary>
        /// Orders selected graphics that pass the filter so that the first one a caller meets is
        /// the topmost candidate: viewport graphics first, then non-image graphics from the last
        /// layer to the first and from each layer's last graphic to its first, then the overlay,
        /// and images last in the same reverse order.
        /// </summary>
        public IEnumerable<esgGraphic> SelectionTopDown(RenderSurface Surface)
        {
            
            #region Viewports

            if (_layerViewport != null)
            {
                foreach (esgGraphic node in _layerViewport)
                {
                    if(node.Selected && this.IncludeInFilter(node  ,Surface)) yield return node;
                }
            }

            #endregion

            #region Normal Layers

            // Walks backwards by index: with layers [A, B] holding [a1, a2] and [b1], the
            // non-image order is b1, a2, a1.
            for (int index = this.Count - 1; index >= 0;index--)
            {

                esgLayer layer = this[index];
                if (!layer.Visible) continue;

                for(int i2 = layer.Count -1; i2 >=0; i2--)
                {
                    
                    esgGraphic node = layer[i2];
                    if (!node.Selected || ! this.IncludeInFilter(node,Surface) || node is esgImage2 || node is esgImage) continue;
                    yield return node;
                }          
            }

            #endregion

            #region Overlay Layer

            if (_layerOverlay != null)
            {
                foreach (esgGraphic node in _layerOverlay)
                {
                    if(node.Selected && this.IncludeInFilter(node,Surface)) yield return node;
                }
            }
            #endregion

            #region Image Layers
            // A second reverse pass over the same visible layers picks up only the images skipped
            // above; locked layers are included here, unlike in TopDown.
            for (int index = this.Count - 1; index >= 0; index--)
            {

                esgLayer layer = this[index];
                if (!layer.Visible) continue;

                for (int i2 = layer.Count - 1; i2 >= 0; i2--)
                {
                    esgGraphic node = layer[i2];
                    if (!node.Selected || !this.IncludeInFilter(node, Surface) || !(node is esgImage2 || node is esgImage)) continue;
                    yield return node;
                }
            }

            yield break;

            #endregion
        }
        
        /// <summary>
        /// Uses the same ordering as SelectionTopDown but yields all graphics that pass the filter,
        /// selected or not, and also skips locked listed layers; viewport and overlay graphics are
        /// not checked for lock or visibility.
        /// </summary>
        public IEnumerable<esgGraphic> TopDown(RenderSurface Surface)
        {

            #region Viewports

            if (_layerViewport != null)
            {
                foreach (esgGraphic node in _layerViewport)
                {
                    if (this.IncludeInFilter(node, Surface)) yield return node;
                }
            }

            #endregion

            #region Normal Layers

            for (int index = this.Count - 1; index >= 0; index--)
            {

                esgLayer layer = this[index];
                if (!layer.Visible || layer.Locked) continue;

                for (int i2 = layer.Count - 1; i2 >= 0; i2--)
                {

                    esgGraphic node = layer[i2];
                    if (!this.IncludeInFilter(node, Surface) || node is esgImage2 || node is esgImage) continue;
                    yield return node;
                }
            }

            #endregion

            #region Overlay Layer

            if (_layerOverlay != null)
            {
                foreach (esgGraphic node in _layerOverlay)
                {
                    if (this.IncludeInFilter(node, Surface)) yield return node;
                }
            }
            #endregion

            #region Image Layers
            for (int index = this.Count - 1; index >= 0; index--)
            {

                esgLayer layer = this[index];
                if (!layer.Visible || layer.Locked) continue;

                for (int i2 = layer.Count - 1; i2 >= 0; i2--)
                {
                    esgGraphic node = layer[i2];
                    if (!this.IncludeInFilter(node, Surface) || !(node is esgImage2 || node is esgImage)) continue;
                    yield return node;
                }
            }

            yield break;

            #endregion

        }
        #endregion

        /// <summary>
        /// Reports first layer, creating one if there is none
        /// </summary>
        public esgLayer FirstLayer
        {
            get
            {
                // Reading this on an empty collection adds a layer named Layer 1; XMLAppend relies
                // on this to give loose graphic elements somewhere to go.
                if (this.Count == 0) base.Add(new esgLayer("Layer 1"));

                return this[0];
            }
        }

        /// <summary>
        /// Reports last layer, creating one if there is none
        /// </summary>
        public esgLayer LastLayer
        {
            get
            {
                // Creates Layer 1 in the same way; with a single layer, FirstLayer and LastLayer
                // return the same object.
                if (this.Count == 0) base.Add(new esgLayer("Layer 1"));

                return this[this.Count - 1];
            }
        }

        #endregion

        #region Clipboard Methods

        /// <summary>
        /// Copies all layers to clipboard
        /// </summary>
        public void ClipboardCopy()
        {
            // Puts the full XML string on the clipboard under a custom data format, which
            // ClipboardPaste reads back.
            Clipboard.SetData("ZenroTix.Layers.XML", this.XML);
        }

        /// <summary>
        /// Pastes layers from clipboard
        /// </summary>
        public void ClipboardPaste()
        {
            // Merges by layer name: a pasted layer with a new name is added with the ID, name,
            // visibility and lock state from the clipboard, while one matching an existing name
            // empties that layer and refills it. Any parse or format error is swallowed, leaving
            // in place whatever was merged before the error.
            if (Clipboard.ContainsData("ZenroTix.Layers.XML"))
            {
                try
                {
                    XmlDocument indoc = new XmlDocument();
                    indoc.XmlResolver = null;
                    indoc.LoadXml(Clipboard.GetData("ZenroTix.Layers.XML").ToString());

                    XmlElement Root = (XmlElement) indoc.FirstChild;
                    // Any other root name is ignored, so data in this format that is not a Layers
                    // document pastes nothing.
                    if (Root.Name == "Layers")
                    {
                        foreach (XmlElement node in Root.SelectNodes("Layer"))
                        {
                            string LayerName = node.GetAttribute("LayerName").Trim();
                            // A blank or missing LayerName is matched and created as Clipboard.
                            if (LayerName.Length == 0) LayerName = "Clipboard";

                            esgLayer newLayer;

                            //do we have an existing layer with same name
                            if (!this.ContainsLayerName(LayerName))
                            {
                                newLayer = new esgLayer(LayerName);
                                newLayer.ID = node.GetAttribute("ID");
                                newLayer.Name = node.GetAttribute("LayerName");
                                newLayer.Visible = node.GetAttributeBool("Visible", true);
                                newLayer.Locked = node.GetAttributeBool("Locked", false);
                        
                                // Resolves to List.Add, since this class adds only an overload
                                // that takes esgLayers.
                                this.Add(newLayer);
                            } else {

                                newLayer = this.GetLayerName(LayerName);
                                // In this branch the existing layer's ID, visibility and lock
                                // state are not taken from the clipboard; only its graphics are
                                // replaced.
                                newLayer.Clear();
                              
                            }

                            // Both branches then load the element's graphics into the chosen
                            // layer.
                            newLayer.XMLAppend(node);
                        }

                    }
                }
                catch
                {
                }
            }


        }


        /// <summary>
        /// Copies layers to clip board as XML string
        /// </summary>
        /// <remarks>sets or gets xml for esgLayers</remarks>
        public string XML
        {
            // The root element is named Layers, which is the name ClipboardPaste checks for.
            get
            {
                //return xml string
                XmlDocument doc = new XmlDocument();
                XmlElement parent = doc.CreateElement("Layers");
                doc.AppendChild(parent);
                this.XMLSave(parent);
                return doc.InnerXml;
            }
            set
            {
                // Clears first, so assigning an empty string leaves the collection empty, with
                // fresh auxiliary layers created on next access.
                this.Clear();

                if (value.Length == 0) return;
                                

                XmlDocument indoc = new XmlDocument();
                indoc.XmlResolver = null;
                indoc.LoadXml(value);
                // FirstChild is passed on, so the string is expected to begin with the Layers
                // element itself; XMLLoad then clears again before appending.
                XmlNode Root = indoc.FirstChild;
                
                this.XMLLoad(Root);

            }
        }

        /// <summary>
        /// The instance set here is the one XMLSave writes from and XMLAppend loads into.
        /// </summary>
        public MiraRa.Views.LayerStates LayerStates
        {
            get { return _layerStates; }
            set { _layerStates = value; }
        }

        public void XMLSave(XmlNode ParentNode)
        {
            this.XMLSave(ParentNode, this);
        }
        
        /// <summary>
        /// The Layers argument decides which layers are written, but Name, CurrentLayerID and the
        /// layer states come from this collection, and the viewport layer is added at the end
        /// whatever was passed.
        /// </summary>
        public void XMLSave(XmlNode ParentNode, System.Collections.IEnumerable Layers)
        {

            // CurrentLayerID is written only when a current layer has been set or resolved;
            // reading the field instead of the property avoids creating a layer during a save.
            if(_CurrentLayer != null) SYTAREX.Services.sytarexXML.AddAttribute(ParentNode as XmlElement, "CurrentLayerID", this._CurrentLayer.ID);
            SYTAREX.Services.sytarexXML.AddAttribute(ParentNode as XmlElement, "Name", this.Name);

           this.LayerStates.XMLSave(ParentNode as XmlElement);
            
           XmlElement node; 

           foreach (esgLayer layer in Layers)
            {
                // Each layer builds its element and fills it before it is attached, so element
                // order in the output follows the enumeration order of Layers.
                node = layer.XMLLayerElement(ParentNode);
                layer.XMLSave(node);
                ParentNode.AppendChild(node);
            }

           // Going through the ViewportLayer property creates the layer if needed, which is what
           // makes the field non-null on the next line, so each save includes a viewport element
           // even when it is empty.
           node = this.ViewportLayer.XMLLayerElement(ParentNode);
           _layerViewport.XMLSave(node);
           ParentNode.AppendChild(node);
        
        }

        /// <summary>
        /// Graphics whose IsValid returns false are skipped; every other graphic gets a child
        /// element named by its GeometryTypeName, which the graphic then fills itself.
        /// </summary>
        public void XMLSaveGraphics(XmlNode ParentNode, System.Collections.IEnumerable Graphics )
        {
            XmlElement node;
            foreach(esgGraphic g in Graphics)
            {
                if (!g.IsValid()) continue;

                node = SYTAREX.Services.sytarexXML.AddElement(ParentNode, g.GeometryTypeName);
                g.XMLNodeSave(node);

            }
        }

        

        /// <summary>
        /// Adds to the current contents; XMLLoad is the variant that clears first. Layer states are
        /// read from the parent before anything else.
        /// </summary>
        public void XMLAppend (XmlNode ParentNode)
        {
            this.LayerStates.XMLLoad(ParentNode as XmlElement);
            
            // A Redlines element is read as one flat layer of graphics, which is added under a new
            // GUID as a visible, unlocked Layer 1 only if it holds at least one graphic; nothing
            // else in the element is processed.
            if (ParentNode.Name == "Redlines")
            {
                esgLayer layer = new esgLayer("");
                layer.XMLLoad(ParentNode);
                if (layer.Count > 0)
                {
                    layer.ID = Guid.NewGuid().ToString();
                    layer.Name = "Layer 1";
                    layer.Visible = true;
                    layer.Locked = false;
                    this.Add(layer);
                }
                return;
            }

            // Every child must be an element, because the foreach casts each child node to
            // XmlElement.
            foreach (XmlElement child in ParentNode.ChildNodes)
            {
                string InName = child.Name;

                switch (InName)
                {
                    case "Layer":
                        // The viewport layer is loaded into its own slot instead of the list, so
                        // repeated loads do not add extra VIEWPORT layers to the list.
                        if(child.GetAttribute("LayerName") == "VIEWPORT")
                        {
                            this.ViewportLayer.XMLLoad(child);
                            break;
                        }
                        esgLayer layer = new esgLayer("");
                        layer.XMLLoad(child);
                        this.Add(layer);
                        // Each loaded layer overwrites the collection's image-lock value, so after
                        // a load it holds the value of the last Layer element read.
                        _LockImages = layer.LockImages;
                        break;
                    // Bare graphic elements outside any Layer go into FirstLayer, which is created
                    // if the collection is empty; element names not handled by this switch are
                    // ignored.
                    case "Group":
                        esgGroup group = new esgGroup("");
                        group.XMLNodeLoad(child);
                        this.FirstLayer.Add(group);
                        break;
                    case "Line":
                        esgLine line = new esgLine();
                        line.XMLNodeLoad(child);
                        this.FirstLayer.Add (line);
                        break;
                    case "Rectangle":
                        esgRectangle rectangle = new esgRectangle();
                        rectangle.XMLNodeLoad(child);
                        this.FirstLayer.Add(rectangle);
                        break;
                    case "Rectangle2":
                        esgRectangle2 rectangle2 = new esgRectangle2();
                        rectangle2.XMLNodeLoad(child);
                        this.FirstLayer.Add(rectangle2);
                        break;
                    case "Ellipse":
                        esgEllipse ellipse = new esgEllipse();
                        ellipse.XMLNodeLoad(child);
                        this.FirstLayer.Add(ellipse);
                        break;
                    case "TextBox":
                        esgTextBox textbox = new esgTextBox();
                        textbox.XMLNodeLoad(child);
                        this.FirstLayer.Add(textbox);
                        break;
                    case "Polyline":
                        esgPolyline polyline = new esgPolyline();
                        polyline.XMLNodeLoad(child);
                        this.FirstLayer.Add(polyline);
                        break;
                    case "Polygon":
                        esgPolygon polygon = new esgPolygon();
                        polygon.XMLNodeLoad(child);
                        this.FirstLayer.Add(polygon);
                        break;
                    case "Dimension":
                        esgDimension dimension1 = new esgDimension();
                        dimension1.XMLNodeLoad(child);
                        this.FirstLayer.Add(dimension1);
                        break;
                    case "Symbol":
                        esgSymbol symbol = new esgSymbol();
                        symbol.XMLNodeLoad(child);
                        this.FirstLayer.Add(symbol);
                        break;
                    case "ArcDimension":
                        esgArc3ptDimension arcdimension = new esgArc3ptDimension();
                        arcdimension.XMLNodeLoad(child);
                        this.FirstLayer.Add(arcdimension);
                        break;
                    case "Arc3pt":
                        esgArc3pt arc = new esgArc3pt();
                        arc.XMLNodeLoad(child);
                        this.FirstLayer.Add(arc);
                        break;
                    case "Bitmap":
                        esgImage image = new esgImage();
                        image.XMLNodeLoad(child);
                        this.FirstLayer.Add(image);
                        break;
                    case "Bitmap2":
                        //--Create from Base64 encoded string
                        esgImage2 image2 = new esgImage2();
                        image2.XMLNodeLoad(child);
                        this.FirstLayer.Add(image2);
                        break;
                    case "Angle":
                        esgAngle angle = new esgAngle();
                        angle.XMLNodeLoad(child);
                        this.FirstLayer.Add(angle);
                        break;

                    case "PolyDimension":
                        esgPolyDimension polyDimension = new esgPolyDimension();
                        polyDimension.XMLNodeLoad(child);
                        this.FirstLayer.Add(polyDimension);
                        break;
                    case "CallOut":
                        esgCallOut callout = new esgCallOut();
                        callout.XMLNodeLoad(child);
                        this.FirstLayer.Add(callout);
                        break;
                    // A Circle element is loaded as an esgMarker.
                    case "Circle":
                        esgMarker circle = new esgMarker();
                        circle.XMLNodeLoad(child);
                        this.FirstLayer.Add(circle);
                        break;
                    case "CenterRectangle":
                        esgCenterRectangle centerRectangle = new esgCenterRectangle();
                        centerRectangle.XMLNodeLoad(child);
                        this.FirstLayer.Add(centerRectangle);
                        break;
                }
            }
            
            // The current layer is resolved last, after all layers exist; only a non-empty ID
            // changes it, and an ID matching no listed layer sets it to null, so CurrentLayer then
            // falls back to FirstLayer.
            string id = SYTAREX.Services.sytarexXML.GetAttribute(ParentNode, "CurrentLayerID");
            if(id.Length > 0) this._CurrentLayer = this.GetLayer(id);
        }
        
        #region SVG Methods

        /// <summary>
        /// SVG representation of layers for web or other uses
        /// </summary>
        public XmlElement SVGElement(XmlDocument doc = null)
        {
            // When a document is supplied, the svg element is appended to it directly, so that
            // document must not already have a root element, since XmlDocument allows only one.
            // Only listed layers are emitted, each as its own child element.
            if (doc == null) doc = new XmlDocument();

            System.Xml.XmlElement svgNode = doc.CreateElement("svg");
            this.SVGNodeSave(svgNode);
            doc.AppendChild(svgNode);
            
            foreach (esgLayer node in this)
            {
                svgNode.AppendChild(node.SVGElement(doc));
            }

            return svgNode;
        }

        public XmlDocument SVGDocument()
        {
            // Returns the new document that SVGElement created and attached the svg root to.
            return this.SVGElement(null).OwnerDocument;
        }

        public void SVGNodeSave(XmlElement node)
        {
            // The namespace and version are added as plain attributes through the AddAttribute
            // extension.
            node.AddAttribute("xmlns", "http://www.w3.org/2000/svg");
            node.AddAttribute("version", "1.1");
        }
        
        public void SVGNodeLoad(XmlElement node)
        {
        }


        #endregion

        /// <summary>
        /// Returns the first listed layer whose ID is exactly equal, or null; auxiliary layers are
        /// not searched.
        /// </summary>
        internal esgLayer GetLayer(string ID)
        {
            foreach (esgLayer node in this)
            {
                if (node.ID == ID) return node;
            }

            return null;
        }

        /// <summary>
        /// String.Compare with two arguments is culture-sensitive and case-sensitive; the first
        /// matching listed layer is returned, or null.
        /// </summary>
        internal esgLayer GetLayerName(string Name)
        {
            foreach (esgLayer node in this)
            {
                if (String.Compare(node.Name, Name) == 0) return node;
            }

            return null;
        }
        
        /// <summary>
        /// Uses the same comparison as GetLayerName, so ClipboardPaste's existence check and its
        /// lookup agree.
        /// </summary>
        internal bool ContainsLayerName(string Name)
        {
            foreach (esgLayer node in this)
            {
                if (String.Compare(node.Name, Name) == 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Clear resets the auxiliary layers and empties the list, then XMLAppend rebuilds
        /// everything; layer states are not cleared here, but XMLAppend loads over them.
        /// </summary>
        public void XMLLoad(XmlNode ParentNode)
        {
            this.Clear();

            this.XMLAppend(ParentNode);
          
        }

        
        /// <summary>
        /// SVG representation of graphic
        /// </summary>
        public virtual string SVG (RenderSurface Surface = null)
        {
            // Joins the SVG fragment of each graphic in visible layers, one per line, skipping
            // empty fragments; the builder starts with a single space, so the result is never
            // empty. Unlike SVGElement, the output is not wrapped in an svg element.
            XmlDocument doc = new XmlDocument();
            StringBuilder rtn = new StringBuilder(" ");
            string str;

            foreach (esgGraphic g in Graphics)
            {
                str = g.SVG(doc, Surface);
                if (str.Length > 0) rtn.AppendLine(str);
            }

            return rtn.ToString();
        }

        #endregion

        /// <summary>
        /// Returns the first listed layer that contains the graphic; a graphic held only in an
        /// auxiliary layer gives null.
        /// </summary>
        public esgLayer GetGeometryLayer(esgGraphic geometry)
        {
            foreach (esgLayer node in this)
            {
                if(node.Contains(geometry)) return node;
            }

            return null;
        }

        /// <summary>
        /// Sums the listed layers' counts, hidden and locked layers included, but not the auxiliary
        /// layers.
        /// </summary>
        public int  CountGraphics()
        {
            int count = 0;

            foreach (esgLayer node in this)
            {
                count += node.Count;
            }

            return count;
        }



        /// <summary>
        /// Gets geometry from name
        /// </summary>
        /// <param name="Name">name of geometry</param>
        /// <returns>null if not found</returns>
        public esgGraphic GetGeometry (string Name)
        {
            // The true argument makes the match case-insensitive; only visible layers are searched
            // through Graphics, and the first match in layer and graphic order wins.
            foreach (esgGraphic node in this.Graphics)
            {
                if(String.Compare(Name,node.Name,true) == 0) return node;
            }

            return null;
        }

      

        /// <summary>
        /// Clones layers Collection from XML value
        /// </summary>
        /// <returns></returns>
        public esgLayers Clone()
        {
          
                  // Copies by round trip: this collection is written to a Layers element that is
                  // never attached to the document, and the new collection loads it, so the
                  // clone's graphics are new objects. Only what XMLSave writes is carried over,
                  // namely listed layers, the viewport layer, the current layer ID and layer
                  // states; the clone's system and overlay layers start empty.
                  esgLayers res = new esgLayers();
                XmlDocument doc = new XmlDocument();
                XmlElement parent = doc.CreateElement("Layers");
               this.XMLSave(parent);
               res.XMLLoad(parent);
               return res;
        }

    

    }

}
