/*
 * Dialog that appends one detail to the parent detalii_bon form's detalii text as "[type(value)]",
 * allowing one entry per type. Picking Carburant fills the value list with three fuel names; ADD
 * trims both fields, rejects an empty one or a type already present, then appends.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	public class detdetbon : System.Windows.Forms.Form
	{
		#region Variables and Constructor
		private Joaqs.UI.InputTextBox inputTextBox1;
		private Joaqs.UI.InputTextBox inputTextBox2;
		private Joaqs.UI.XpButton xpButton1;
		internal Joaqs.UI.XpComboBox cbx_tipdet;
		internal Joaqs.UI.XpComboBox cbx_valdet;
		/// <summary>
		/// Parent whose detalii control receives the text; ADD reads it, so the form needs a
		/// non-null parent.
		/// </summary>
		internal detalii_bon parinte=null;
		public detdetbon(detalii_bon parinte)
		{
			InitializeComponent();
			this.parinte=parinte;
		}
		#endregion

		#region Designer
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.cbx_tipdet = new Joaqs.UI.XpComboBox();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.cbx_valdet = new Joaqs.UI.XpComboBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // cbx_tipdet
            // 
            this.cbx_tipdet.FormattingEnabled = true;
            this.cbx_tipdet.Items.AddRange(new object[] {
            "Carburant"});
            this.cbx_tipdet.Location = new System.Drawing.Point(87, 12);
            this.cbx_tipdet.Name = "cbx_tipdet";
            this.cbx_tipdet.Size = new System.Drawing.Size(177, 21);
            this.cbx_tipdet.TabIndex = 0;
            this.cbx_tipdet.SelectedIndexChanged += new System.EventHandler(this.cbx_tipdet_SelectedIndexChanged);
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(0, 12);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(86, 20);
            this.inputTextBox1.TabIndex = 1;
            this.inputTextBox1.Text = "Tip detaliu";
            // 
            // cbx_valdet
            // 
            this.cbx_valdet.FormattingEnabled = true;
            this.cbx_valdet.Location = new System.Drawing.Point(87, 39);
            this.cbx_valdet.Name = "cbx_valdet";
            this.cbx_valdet.Size = new System.Drawing.Size(177, 21);
            this.cbx_valdet.TabIndex = 0;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(0, 39);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(86, 20);
            this.inputTextBox2.TabIndex = 1;
            this.inputTextBox2.Text = "Valoare detaliu";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(101, 66);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(66, 25);
            this.xpButton1.TabIndex = 2;
            this.xpButton1.Text = "ADD";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // detdetbon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 97);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.cbx_valdet);
            this.Controls.Add(this.cbx_tipdet);
            this.Name = "detdetbon";
            this.Text = "detdetbon";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
		private void cbx_tipdet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the Carburant type has a value list; any other typed text leaves cbx_valdet
			// unchanged.
			if(cbx_tipdet.Text=="Carburant")
			{
				cbx_valdet.Items.Clear();
				cbx_valdet.Items.Add("Benzina");
				cbx_valdet.Items.Add("Motorina");
				cbx_valdet.Items.Add("GPL");
			}
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			cbx_tipdet.Text=cbx_tipdet.Text.Trim();
			cbx_valdet.Text=cbx_valdet.Text.Trim();
			if(cbx_tipdet.Text.Length<1)
			{
				MessageBox.Show("Nu ati ales nici un tip de detaliu");
			}
			else
			{
				if(cbx_valdet.Text.Length<1)
				{
					MessageBox.Show("Nu ati ales nici o valoare pentru detaliul ales");
				}
				else
				{
					// Searching for "[type(" refuses a type already added, whatever value it had.
					if(parinte.detalii.Text.IndexOf("["+cbx_tipdet.Text+"(")>=0)
					{
						MessageBox.Show("Acest tip de detaliu este deja asociat bonului");
					}
					else
						parinte.detalii.Text=parinte.detalii.Text+"["+cbx_tipdet.Text+"("+cbx_valdet.Text+")]";
				}
			}
		}
		#endregion
	}
}
