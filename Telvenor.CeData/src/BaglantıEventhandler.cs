/*
 * Handler signature taking a sender object and plain EventArgs, nothing more.
 */
namespace Telvenor.CeData
{
    public delegate void BaglantıEventhandler(object Sender, System.EventArgs e);
}
