/*
 * Edits three settings for the calling detdisper form and saves them. SET copies the email text
 * and the two numeric values into slots 0 to 2 of parinte.setev. It also writes them on one
 * tab-separated line to disper/setev/<name>.txt under the current directory, with the name taken
 * from parinte.car. DEL deletes the file named from the mobil label instead, blanks the three
 * slots, and closes the form like SET.
 */
using Joaqs.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
    public class setev : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private XpButton xpButton1;
        private Label label5;
        private Label label6;
        private XpButton xpButton2;
        /// <summary>
        /// vmax ranges from 0 to 500 with a default of 90, and mpmo from 0 to 36000 with a default
        /// of 600; SET stores Value.ToString() of each, so whole values are written as plain
        /// digits.
        /// </summary>
        internal NumericUpDown vmax;
        internal NumericUpDown mpmo;
        internal Label mobil;
        internal InputTextBox email;
        internal detdisper parinte = null;
        private System.ComponentModel.IContainer components = null;

        public setev(detdisper parinte)
        {
            this.InitializeComponent();
            this.parinte = parinte;
        }
        private void xpButton1_Click(object sender, EventArgs e)
        {
            this.parinte.setev[0] = this.email.Text;
            this.parinte.setev[1] = this.vmax.Value.ToString();
            this.parinte.setev[2] = this.mpmo.Value.ToString();
            // File.CreateText overwrites any existing file and throws if the disper/setev folder
            // is missing. The name drops hyphens and lowercases the car text, so "AB-12-CD"
            // becomes "ab12cd.txt".
            StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "disper" + Path.DirectorySeparatorChar.ToString() + "setev" + Path.DirectorySeparatorChar.ToString() + this.parinte.car.Text.Replace("-", "").ToLower() + ".txt");
            sw.Write(this.email.Text + "\t" + this.vmax.Value.ToString() + "\t" + this.mpmo.Value.ToString());
            sw.Flush();
            sw.Close();
            this.Close();
        }

        private void xpButton2_Click(object sender, EventArgs e)
        {
            // An empty mobil label skips the delete, but the three slots below are cleared either
            // way.
            if (mobil.Text.Length>0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "disper" + Path.DirectorySeparatorChar.ToString() + "setev" + Path.DirectorySeparatorChar.ToString() + mobil.Text.Replace("-", "").ToLower() + ".txt")) File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "disper" + Path.DirectorySeparatorChar.ToString() + "setev" + Path.DirectorySeparatorChar.ToString() + mobil.Text.Replace("-", "").ToLower() + ".txt");
            this.parinte.setev[0] = "";
            this.parinte.setev[1] = "";
            this.parinte.setev[2] = "";
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.vmax = new System.Windows.Forms.NumericUpDown();
            this.mpmo = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.label5 = new System.Windows.Forms.Label();
            this.mobil = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.email = new Joaqs.UI.InputTextBox();
            this.xpButton2 = new Joaqs.UI.XpButton();
            ((System.ComponentModel.ISupportInitialize)(this.vmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpmo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Viteza maxima";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Motor pornit cu masina oprita";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vmax
            // 
            this.vmax.Location = new System.Drawing.Point(165, 35);
            this.vmax.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.vmax.Name = "vmax";
            this.vmax.Size = new System.Drawing.Size(101, 20);
            this.vmax.TabIndex = 1;
            this.vmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vmax.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // mpmo
            // 
            this.mpmo.Location = new System.Drawing.Point(165, 61);
            this.mpmo.Maximum = new decimal(new int[] {
            36000,
            0,
            0,
            0});
            this.mpmo.Name = "mpmo";
            this.mpmo.Size = new System.Drawing.Size(101, 20);
            this.mpmo.TabIndex = 1;
            this.mpmo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mpmo.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(272, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Km/h";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(272, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "sec";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(144, 123);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(63, 21);
            this.xpButton1.TabIndex = 2;
            this.xpButton1.Text = "SET";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(12, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Mobil";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mobil
            // 
            this.mobil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mobil.Location = new System.Drawing.Point(165, 9);
            this.mobil.Name = "mobil";
            this.mobil.Size = new System.Drawing.Size(181, 20);
            this.mobil.TabIndex = 0;
            this.mobil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(12, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(147, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "Email raportare";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // email
            // 
            this.email.Location = new System.Drawing.Point(165, 88);
            this.email.Name = "email";
            this.email.Size = new System.Drawing.Size(181, 20);
            this.email.TabIndex = 3;
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(283, 123);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(63, 21);
            this.xpButton2.TabIndex = 2;
            this.xpButton2.Text = "DEL";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // setev
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 149);
            this.Controls.Add(this.email);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.mpmo);
            this.Controls.Add(this.vmax);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mobil);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Name = "setev";
            this.Text = "setev";
            ((System.ComponentModel.ISupportInitialize)(this.vmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpmo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
