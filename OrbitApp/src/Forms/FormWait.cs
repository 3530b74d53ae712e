/*
 * A topmost wait window with a fixed message and no close box.
 */
using System.Windows.Forms;

namespace OrbitApp.Forms
{
    public partial class FormWait : Form
    {
        public FormWait()
        {
            InitializeComponent();
            this.SetIcon();
        }
    }
}
