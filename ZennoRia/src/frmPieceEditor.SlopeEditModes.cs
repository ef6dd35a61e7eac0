/*
 * Declares a private four-value enum of corner positions inside the partial editor form.
 */
using System.Windows.Forms;
using SYTAREX.UI;

namespace ZennoRia
{
    public partial class frmPieceEditor : TransparentMoveForm
    {
        private enum SlopeEditModes { TopLeft, TopRight, BottomLeft, BottomRight };
    }
}
