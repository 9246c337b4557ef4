// Stand-in for the Joaqs.UI control library (XP-styled WinForms controls), which no package
// registry serves. Each control is the plain WinForms control that the callers treat it as;
// only the members the project sets beyond those are written here.
using System.Drawing;
using System.Windows.Forms;

namespace Joaqs.UI
{
    /// <summary>
    /// A push button that draws its own face, as the XP-styled original does. Mono's Button leaves
    /// out a caption that doesn't fit inside its inner margins, which hides it on the forms'
    /// 20-pixel-high buttons; here the caption is centred on the whole face.
    /// </summary>
    public class XpButton : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawButton(e.Graphics, ClientRectangle, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    public class XpTextBox : TextBox { }

    /// <summary>A text box whose pasting can be switched off.</summary>
    public class InputTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        public bool AllowPaste { get; set; } = true;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE && !AllowPaste) return;
            base.WndProc(ref m);
        }
    }

    public class XpComboBox : ComboBox { }

    public class XpDateTimePicker : DateTimePicker { }

    public class XpCheckBox : CheckBox { }

    public class XpRadioButton : RadioButton { }

    public class XpListBox : ListBox { }
}
