/*
 * Callback signature carrying the one esgGraphic that was modified.
 */
namespace MiraRa
{
    public delegate void GraphicModifiedArgs(esgGraphic Graphic);
}
