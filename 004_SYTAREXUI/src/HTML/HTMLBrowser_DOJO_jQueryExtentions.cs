namespace SYTAREX.UI.HTML
{
}
