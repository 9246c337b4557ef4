// Stand-in for the Joaqs.UI control library (XP-styled WinForms controls), which no package
// registry serves. Each control is the plain WinForms control that the callers treat it as;
// only the members the project sets beyond those are written here.
using System.Windows.Forms;

namespace Joaqs.UI
{
    public class XpButton : Button { }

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
