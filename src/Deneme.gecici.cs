using System.Windows.Forms;

namespace telmeTia
{
    // Temporary, only until the branch that brings Deneme (issue 4) is merged: delete this file and its Compile line then.
    public partial class Deneme : Form
    {
        public int indirimliFiyatEtiketYazdir = 0;
        public Deneme() { Name = "Deneme"; }
    }
}
