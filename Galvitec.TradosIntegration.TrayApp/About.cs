/*
 * Builds a fixed-size dialog from the assembly that holds this form. It reads that assembly's
 * product name and version, and stacks them top-down above an OK button that Enter also triggers.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Galvitec.TradosIntegration.TrayApp
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Assembly assembly = typeof(About).Assembly;
            // The assembly must carry an AssemblyProductAttribute; without one, GetCustomAttribute
            // returns null and reading Product throws.
            string product = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            Text = "About " + product;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            layout.Controls.Add(new Label { Name = "productName", Text = product, AutoSize = true });
            layout.Controls.Add(new Label { Name = "version", Text = "Version " + assembly.GetName().Version, AutoSize = true });
            var close = new Button { Text = "OK", DialogResult = DialogResult.OK };
            // The button's DialogResult closes a modal dialog by itself, and this handler also
            // closes the form when it is shown modelessly.
            close.Click += (s, e) => Close();
            layout.Controls.Add(close);
            Controls.Add(layout);
            AcceptButton = close;
        }
    }
}
