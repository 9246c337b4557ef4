namespace SELNODEX
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for viewlog.
	/// </summary>
	public class viewlog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills the whole window; its text is set from outside the form because the field is
		/// internal.
		/// </summary>
		internal System.Windows.Forms.RichTextBox richTextBox1;
		private System.ComponentModel.IContainer components = null;

		public viewlog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; child controls are released by
			// base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Location = new System.Drawing.Point(0, 0);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(853, 545);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// viewlog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(853, 545);
			this.Controls.Add(this.richTextBox1);
			this.Name = "viewlog";
			this.Text = "viewlog";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
