/*
 * Builds the drop-down galleries the UI offers for choosing focus mode, piece shape, wedge mode
 * and beamset type. Each method creates a new GalleryDropDown bound to the caller's ItemClicked
 * handler. It then adds one item per option, giving a short key, a localized caption, a localized
 * description and an image from the project resources. Nothing is cached, so every call returns a
 * fresh gallery.
 */
using SYTAREX.UI.Plastic.Gallery;
using ZennoRia.Properties;
using SYTAREX.UI;
using SYTAREX.UI.Services;

namespace ZennoRia
{
    /// <summary>
    /// Holds no state; each method is a self-contained factory.
    /// </summary>
    static internal class GalleryConstructor
    {
        /// <summary>
        /// Offers four focusing choices. The descriptions differ in where the focal distance is
        /// measured: into the piece parallel to the wedge bottom, along the piece parallel to the
        /// wedge front, or along each beam from its entry point.
        /// </summary>
        static public GalleryDropDown FocusGallery(ItemClickedHandler ItemClicked)
        {
            GalleryDropDown gallery = new GalleryDropDown(ItemClicked);

            // Caption and description are each looked up as one string that starts with a
            // $-prefixed number; the key in the first argument is passed as plain text, not
            // localized.
            gallery.AddItem("Depth", StaticLocalization.GetLocalizedString("$1596 True Depth"),
                                      StaticLocalization.GetLocalizedString("$1597 True depth is the specified distance into the piece parallel to the bottom of the wedge."),
                                      Resources.FocusDepth, true, null);

            gallery.AddItem("Projection", StaticLocalization.GetLocalizedString("$1594 Projection"),
                                  StaticLocalization.GetLocalizedString("$1595 Projection is the specified distance in the piece parallel to the front of the wedge."),
                                  Resources.FocusProjection, true, null);

            gallery.AddItem("HalfPath", StaticLocalization.GetLocalizedString("$1592 Half Path"),
                                  StaticLocalization.GetLocalizedString("$1593 Half Path is the distance along each beam from the point where the beam enters the piece."),
                                  Resources.FocusHalfPath, true, null);
            
            // The choice that turns focusing off entirely.
            gallery.AddItem("None", StaticLocalization.GetLocalizedString("$1598 None"),
                                  StaticLocalization.GetLocalizedString("$1599 Do not perform focusing."),
                                  Resources.FocusNone, true, null);
            return gallery;
        }


        /// <summary>
        /// Lists the piece shapes: a plate, a T joint, axial and circumferential cylinders, and
        /// custom geometry drawn with CAD tools.
        /// </summary>
        static public GalleryDropDown PieceModeGallery(ItemClickedHandler ItemClicked)
        {
            GalleryDropDown gallery = new GalleryDropDown(ItemClicked);

            // The Plate key has the same spelling as PieceTypeEnum.Plate, the mode Document.New
            // selects.
            gallery.AddItem("Plate", StaticLocalization.GetLocalizedString("$1287 Plate"),
                                      StaticLocalization.GetLocalizedString("$1412 Simple geometry based on thickness, length and width."),
                                      Resources.PickPiecePlate, true, null);

            // The T caption and description go to GetLocalizedString without the $-number prefix
            // that the other entries use.
            gallery.AddItem("T", StaticLocalization.GetLocalizedString("T"),
                                      StaticLocalization.GetLocalizedString("Piece with two members which are located at angles to each other in the form of the letter T.."),
                                      Resources.PickPieceT, true, null);
           
            gallery.AddItem("Axial", StaticLocalization.GetLocalizedString("$1296 Axial"),
                                  StaticLocalization.GetLocalizedString("$1413 A cylinder based on diameter or thickness, where the weld is made on along the axial length."),
                                  Resources.PickPieceAxial, true, null);

            // Axial and Circumferential differ only in the weld direction their descriptions give:
            // along the cylinder's length or around its circumference.
            gallery.AddItem("Circumferential", StaticLocalization.GetLocalizedString("$1762 Circumferential"),
                                  StaticLocalization.GetLocalizedString("$1763 A cylinder based on diameter or thickness, where the weld is made on along the circumference."),
                                  Resources.PickPieceCircumferential, true, null);            

            gallery.AddItem("Custom", StaticLocalization.GetLocalizedString("$1288 Custom"),
                      StaticLocalization.GetLocalizedString("$1414 User defined piece geometry drawn by user using CAD tools."),
                      Resources.PickPieceCustom, true, null);

            return gallery;
        }

        /// <summary>
        /// Three ways of coupling the transducer to the piece: through a block wedge, in direct
        /// contact, or suspended above it in an immersion tank.
        /// </summary>
        static public GalleryDropDown WedgeModeGallery(ItemClickedHandler ItemClicked)
        {
            GalleryDropDown gallery = new GalleryDropDown(ItemClicked);

            gallery.AddItem("Wedge", StaticLocalization.GetLocalizedString("$1461 Block Wedge"),
                                               StaticLocalization.GetLocalizedString("$1462 Transducer is attached to a wedge which is placed in contact with the piece."),
                                               Resources.WedgeModeBlock, true, null);

            gallery.AddItem("Contact", StaticLocalization.GetLocalizedString("$1463 Contact"),
                                               StaticLocalization.GetLocalizedString("$1464 Transducer is placed in direct contact with the piece."),
                                               Resources.WedgeModeContact, true, null);                             

            gallery.AddItem("Immersion", StaticLocalization.GetLocalizedString("$1465 Immersion"),
                                                StaticLocalization.GetLocalizedString("$1466 Transducer is suspended above the piece in an immersion tank."),
                                                    Resources.WedgeModeImersion, true, null);           
            return gallery;
        }

        /// <summary>
        /// Seven beamset kinds: single beam, linear, sectorial, linear spread, zonal, full matrix
        /// capture, and reference beamsets that only add drawing annotations.
        /// </summary>
        static public GalleryDropDown BeamsetGallery(ItemClickedHandler ItemClicked)
        {
            GalleryDropDown gallery = new GalleryDropDown(ItemClicked);

            gallery.AddItem("Single", StaticLocalization.GetLocalizedString("$1456 Single Beam Beamset"),
                                                StaticLocalization.GetLocalizedString("$1457 Single Beam Beamsets renders a single beam from a defined set of elements at a specified refracted angle.  Useful for developing zonal techniques."),
                                                Resources.BSSingle, true, null);

            // Linear, Sectorial and Spread differ in whether the focal laws vary the elements, the
            // refracted angle, or both, as their descriptions state.
            gallery.AddItem("Linear", StaticLocalization.GetLocalizedString("$1147 Linear Beamset"),
                                                StaticLocalization.GetLocalizedString("$1148 Linear Beamsets allow a number of focal laws to be drawn from different elements with a common refracted angle."),
                                                Resources.BSLinear, true, null);

            gallery.AddItem("Sectorial", StaticLocalization.GetLocalizedString("$1151 Sectorial Beamset"),
                                                 StaticLocalization.GetLocalizedString("$1152 Sectorial Beamsets allow a number of focal laws to be drawn from a set of elements with a range of refracted angles."),
                                                 Resources.BSSectorial, true, null);

            gallery.AddItem("Spread", StaticLocalization.GetLocalizedString("$1458 Linear Spread Beamset"),
                                               StaticLocalization.GetLocalizedString("$1459 Linear Spread  Beamsets allow a number of focal laws to be drawn from different elements with a range pf refracted angles.."),
                                                           Resources.BSSpread, true, null);

            gallery.AddItem("Zonal", StaticLocalization.GetLocalizedString("$1565 Zonal Beamset"),
                                                          StaticLocalization.GetLocalizedString("$1566 Zonal Beamsets"),
                                                         Resources.BSZonal, true, null);

            // Like the T item, this caption and description have no $-number prefix. The
            // description embeds a CR-LF pair between its two sentences.
            gallery.AddItem("FMC", StaticLocalization.GetLocalizedString("Full Matrix Capture"),
                                                          StaticLocalization.GetLocalizedString("Full matrix capture (FMC) is a specific data-acquisition process using ultrasonic phased-array probes.\r\nFor an array of N elements, each element is successively used as transmitter, while all other elements are used receivers."),
                                                         Resources.BSFMC, true, null);

            gallery.AddItem("Reference", StaticLocalization.GetLocalizedString("$1149 Reference Beamset"),
                                                StaticLocalization.GetLocalizedString("$1150 Reference Beamsets provide additional drawing annotations."),
                                                Resources.BSReference, true, null);
            return gallery;
        }
    }
}
