/*
 * Fills the about box's labels from the executing assembly's product and company attributes and
 * its version number, and closes the box when OK is pressed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace appConnection_ralleTor.Presentation
{
    /// <summary>
    /// About box: product, version and company, read from the assembly.
    /// </summary>
    public partial class FormAboutBox : Form
    {
        public FormAboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetCustomAttribute returns null when an attribute is absent, so the assembly needs
            // both product and company attributes or the constructor throws.
            lblProduct.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            lblVersion.Text = "Versão " + assembly.GetName().Version;
            lblCompany.Text = assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
