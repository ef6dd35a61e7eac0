/*
 * Builds the entries of a quick-add list of beamset types. Each static property creates a fresh
 * item that pairs a beamset type with a label and a composite icon. ItemList gathers seven of
 * these items in a fixed order. MakeAddGlyph makes each icon by placing the type's image to the
 * right of a small add badge.
 */
using ZennoRia.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace ZennoRia.UTObjects.PhasedArray.Beamsets
{
    class BeamsetListQuickAddItem
    {
        public BeamsetTypes BeamsetType;
        public Bitmap Glyph;
        public string Name;
        /// <summary>
        /// Not set by the constructor, so it stays an empty Rectangle until other code assigns it.
        /// </summary>
        public Rectangle Region;

        public BeamsetListQuickAddItem(BeamsetTypes BeamsetType, Bitmap Glyph, string Name)
        {
            this.BeamsetType = BeamsetType;
            this.Glyph = Glyph;
            this.Name = Name;
        }

        /// <summary>
        /// Every read builds a new list of new items, each with its own newly drawn bitmap, so
        /// repeated reads never share objects; the Add order below is the order callers receive.
        /// </summary>
        public static List<BeamsetListQuickAddItem> ItemList
        {
            get
            {
                List<BeamsetListQuickAddItem> optionList = new List<BeamsetListQuickAddItem>();
                optionList.Add(Reference);
                optionList.Add(FMC);
                optionList.Add(Zonal);
                optionList.Add(Spread);
                optionList.Add(Sectorial);
                optionList.Add(Linear);
                optionList.Add(Single);
                return optionList;
            }
        }


        /// <summary>
        /// Like the other item properties, each access makes a new instance and a new glyph rather
        /// than returning a cached one.
        /// </summary>
        public static BeamsetListQuickAddItem Linear
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.Linear, MakeAddGlyph(Resources.beamLinear), "Linear"); }
        }

        public static BeamsetListQuickAddItem Sectorial
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.Sectorial, MakeAddGlyph(Resources.beamSectorial), "Sectorial"); }
        }

        public static BeamsetListQuickAddItem Single
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.Single, MakeAddGlyph(Resources.beamSingle), "Single"); }
        }

        public static BeamsetListQuickAddItem Spread
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.Spread, MakeAddGlyph(Resources.beamLinearSpread), "Spread"); }
        }

        public static BeamsetListQuickAddItem Reference
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.Reference, MakeAddGlyph(Resources.beamReference), "Reference"); }
        }

        public static BeamsetListQuickAddItem FMC
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.FMC, MakeAddGlyph(Resources.beamFMC), "FMC"); }
        }

        public static BeamsetListQuickAddItem Zonal
        {
            get { return new BeamsetListQuickAddItem(BeamsetTypes.Zonal, MakeAddGlyph(Resources.beamZonal), "Zonal"); }
        }

        private static Bitmap MakeAddGlyph(Bitmap glyph)
        {
            // On the 23 by 16 canvas, the type image is drawn from x = 7, so a 16-pixel-wide image
            // fills columns 7 to 22 and leaves the left strip for the badge.
            Bitmap bitmap = new Bitmap(23, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.DrawImage(glyph, 7, 0);
                // The add badge is drawn second, so it sits on top wherever it overlaps the type
                // image.
                g.DrawImage(Resources.SmallAdd, 0, 0);
            }
            return bitmap;
        }
    }
}
