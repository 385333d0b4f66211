/*
 * Runs the Main form and adds a ShowDialog overload that titles a modal dialog with a prefixed
 * caption while the parent's caption is blank.
 */
using System;
using System.Windows.Forms;

namespace PocketGPW
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }

    static class FormExtensions
    {
        internal static DialogResult ShowDialog(this Form dialog, Form parent, string caption)
        {
            dialog.Text = _baseCaption + caption;
            parent.Text = string.Empty;
            DialogResult result = dialog.ShowDialog();
            // Resets to the base caption, not the parent's earlier text.
            parent.Text = _baseCaption;
            return result;
        }

        private static string _baseCaption = "Pocket GPW";
    }
}
