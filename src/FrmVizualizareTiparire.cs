using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Shows the pages of the document that FrmDateTiparire prints.
	/// </summary>
	public class FrmVizualizareTiparire : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.PrintPreviewControl printPreviewControl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmVizualizareTiparire()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			this.SuspendLayout();
			// 
			// printPreviewControl
			// 
			this.printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.printPreviewControl.Location = new System.Drawing.Point(0, 0);
			this.printPreviewControl.Name = "printPreviewControl";
			this.printPreviewControl.Size = new System.Drawing.Size(592, 573);
			this.printPreviewControl.TabIndex = 0;
			// 
			// FrmVizualizareTiparire
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 573);
			this.Controls.Add(this.printPreviewControl);
			this.Name = "FrmVizualizareTiparire";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Vizualizare tiparire";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
