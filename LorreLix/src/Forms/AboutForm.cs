using System.Reflection;
using System.Windows.Forms;

namespace LorreLix.Forms
{
    /// <summary>
    /// About dialog: the GARRALIA picture, the product and its version.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            lblProduct.Text = ((AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = "Version " + assembly.GetName().Version;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
