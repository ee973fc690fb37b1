// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System.Windows.Forms;

namespace TDDrawUser
{
    /// <summary>A button of the main frame's toolbar; Select is the pressed state of a toggle button.</summary>
    public class TDMainToolItem
    {
        internal ToolStripButton MyButton;
        internal int MyID;

        internal TDMainToolItem(ToolStripButton Button, int ID)
        {
            MyButton = Button;
            MyID = ID;
        }

        public bool Enabled
        {
            get { return MyButton.Enabled; }
            set { MyButton.Enabled = value; }
        }

        public bool Select
        {
            get { return MyButton.Checked; }
            set { MyButton.Checked = value; }
        }
    }
}
