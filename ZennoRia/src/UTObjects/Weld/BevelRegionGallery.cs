/*
 * Fills a drop-down gallery with six weld bevel region choices, each with a short key, a localized
 * title and description, an image and a back colour from its region class. The two hot pass items
 * share one description string and one colour and differ only in key, title and image. Only the
 * upper fill item passes false as the fifth argument; the other five pass true.
 */
using System.Windows.Forms;

using SYTAREX.UI.Plastic.Gallery;
using SYTAREX.UI.Services;
using Drawing = System.Drawing;

using ZennoRia;
using ZennoRia.UTObjects.Weld.Regions;

namespace ZennoRia.UTObjects.Weld
{
    class BevelRegionGallery : GalleryDropDown
    {
        public BevelRegionGallery()
            : base()
        {
            GalleryItem myItem;
            // Each AddItem result is kept in myItem only long enough to set its back colour, so
            // the gallery shows each choice in the same colour as its region.
            myItem = AddItem("UF", StaticLocalization.GetLocalizedString("$1557 Upper Fill"), StaticLocalization.GetLocalizedString("$1558 Upper Fill Description"),
                Properties.Resources.WRupperfill, false, null);
            myItem.BackColor = WeldBevelRegionUpperFill.Color;

            myItem = AddItem("F", StaticLocalization.GetLocalizedString("$1537 Fill"), StaticLocalization.GetLocalizedString("$1538 Fill Description"),
                Properties.Resources.WRfill, true, null);
            myItem.BackColor = WeldBevelRegionFill.Color;

            myItem = AddItem("HPJ", StaticLocalization.GetLocalizedString("$1542 Hot Pass - J-Type"), StaticLocalization.GetLocalizedString("$1559 Hot Pass Description"),
                Properties.Resources.WRhotpassj, true, null);
            myItem.BackColor = WeldBevelRegionHotPass.Color;

            myItem = AddItem("HPV", StaticLocalization.GetLocalizedString("$1543 Hot Pass - V-Type"), StaticLocalization.GetLocalizedString("$1559 Hot Pass Description"),
                Properties.Resources.WRhotpassv, true, null);
            myItem.BackColor = WeldBevelRegionHotPass.Color;

            myItem = AddItem("R", StaticLocalization.GetLocalizedString("$1554 Root"), StaticLocalization.GetLocalizedString("$1560 Root Description"),
                Properties.Resources.WRroot, true, null);
            myItem.BackColor = WeldBevelRegionRoot.Color;

            myItem = AddItem("RF", StaticLocalization.GetLocalizedString("$1556 Root Fill"), StaticLocalization.GetLocalizedString("$1561 Root Fill Description"),
                Properties.Resources.WRrootfill, true, null);
            myItem.BackColor = WeldBevelRegionRootFill.Color;
        }
    }
}
