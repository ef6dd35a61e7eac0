/*
 * Callback signature that passes the sender and a MaterialInfo object.
 */
namespace MiraRa
{
    public delegate void GetMaterialInfoArgs(object Sender, MaterialInfo Info);
}
