using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// Analysis window still to be written; it stands empty so that the main window builds.
    /// </summary>
    public class Transfer_Entropy : Form
    {
        public Form_main form;
    }
}
