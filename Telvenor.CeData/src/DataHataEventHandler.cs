/*
 * Same sender-and-EventArgs shape as BaglantıEventhandler, but a distinct delegate type that
 * cannot be used in its place.
 */
namespace Telvenor.CeData
{
    public delegate void DataHataEventHandler(object Sender, System.EventArgs e);
}
