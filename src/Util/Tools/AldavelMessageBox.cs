using System.Windows.Forms;

namespace Util.Tools
{
    /// <summary>
    /// The installer's message box: the title is the caption, and ShowDialog returns the
    /// DialogResult of the button clicked, or Cancel when the window is closed.
    /// </summary>
    public partial class AldavelMessageBox : Form
    {
        public enum MessageBoxStyle
        {
            Ok,
            YesNoCancel
        }

        public AldavelMessageBox(string title, string text, MessageBoxStyle style)
        {
            InitializeComponent();
            this.Text = title;
            this.lblText.Text = text;
            this.btnOk.Visible = style == MessageBoxStyle.Ok;
            this.btnYes.Visible = style == MessageBoxStyle.YesNoCancel;
            this.btnNo.Visible = style == MessageBoxStyle.YesNoCancel;
            this.btnCancel.Visible = style == MessageBoxStyle.YesNoCancel;
        }
    }
}
