/*
 * Fills the about dialog's title and labels from the running assembly's title, product, version,
 * company and description. Each attribute is read through Attribute, after InitializeComponent has
 * created the labels.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace KVMControlApplication
{
    /// <summary>
    /// The program's name, version, company and description, from its assembly attributes.
    /// </summary>
    public partial class AboutBoxKVM : Form
    {
        public AboutBoxKVM()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = String.Format("Sobre o {0}", Attribute<AssemblyTitleAttribute>(assembly, a => a.Title));
            this.amT_LableProductName.Text = Attribute<AssemblyProductAttribute>(assembly, a => a.Product);
            this.amT_LableVersion.Text = String.Format("Versão {0}", assembly.GetName().Version);
            this.amT_LableCompanyName.Text = Attribute<AssemblyCompanyAttribute>(assembly, a => a.Company);
            this.amT_LableDescription.Text = Attribute<AssemblyDescriptionAttribute>(assembly, a => a.Description);
        }

        private static string Attribute<T>(Assembly assembly, Func<T, string> value) where T : Attribute
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(T), false);
            // A missing attribute gives an empty label; when several are present, only the first
            // one returned is used.
            return attributes.Length == 0 ? string.Empty : value((T)attributes[0]);
        }
    }
}
