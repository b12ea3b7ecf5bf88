// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the handheld's soft keyboard (a device part):
// it only keeps whether the keyboard is shown.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool enabled;

        public InputPanel()
        {
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
