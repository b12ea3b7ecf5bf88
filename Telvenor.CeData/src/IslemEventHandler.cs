/*
 * Handler signature that passes a DataTrace object after the sender and EventArgs.
 */
namespace Telvenor.CeData
{
    public delegate void IslemEventHandler(object Sender, System.EventArgs e, DataTrace Trace);
}
