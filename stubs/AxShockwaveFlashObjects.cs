// Stand-in for the Flash player's ActiveX wrapper (AxShockwaveFlashObjects), which needs the
// Flash ActiveX control of Windows. A plain control: it keeps the movie it is given and the
// variables set on it, shows the movie's address, and raises no events by itself.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_FSCommandEvent
    {
        public string command;
        public string args;

        public _IShockwaveFlashEvents_FSCommandEvent(string command, string args)
        {
            this.command = command;
            this.args = args;
        }
    }

    public delegate void _IShockwaveFlashEvents_FSCommandEventHandler(object sender, _IShockwaveFlashEvents_FSCommandEvent e);

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        public event _IShockwaveFlashEvents_FSCommandEventHandler FSCommand;

        public string Movie { get; private set; }

        public Dictionary<string, string> Variables { get; } = new Dictionary<string, string>();

        public AxHost.State OcxState { get; set; }

        public void LoadMovie(int layer, string url)
        {
            Movie = url;
            Invalidate();
        }

        public void SetVariable(string name, string value)
        {
            Variables[name] = value;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(Movie ?? "", Font, SystemBrushes.ControlText, 4, 4);
        }
    }
}
