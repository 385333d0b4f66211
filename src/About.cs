using System;
using System.Drawing;
using System.Windows.Forms;

namespace PocketGPW
{
    /// <summary>
    /// Formularz z informacjami
    /// </summary>
    internal partial class About : Form
    {
        /// <summary>
        /// Konstruktor - wyświetlenie formularza
        /// </summary>
        internal About()
        {
            InitializeComponent();

            this.Icon = Properties.Resources.Icon;

            // Appends the assembly version to the designer's label text, so it must run after
            // InitializeComponent.
            _lblVersion.Text += System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Kliknięcie w pozycję menu ok
        /// </summary>
        private void _miOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
