namespace SELNODEX
{
    partial class detalii_bon
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.masina = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.datainreg = new Joaqs.UI.XpDateTimePicker();
            this.cantitate = new System.Windows.Forms.NumericUpDown();
            this.valoare = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.detalii = new System.Windows.Forms.RichTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.alimentare = new System.Windows.Forms.CheckBox();
            this.kilometraj = new System.Windows.Forms.CheckBox();
            this.plin = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.sumabon = new System.Windows.Forms.NumericUpDown();
            this.valoarebon = new System.Windows.Forms.CheckBox();
            this.xpButton3 = new Joaqs.UI.XpButton();
            ((System.ComponentModel.ISupportInitialize)(this.cantitate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valoare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sumabon)).BeginInit();
            this.SuspendLayout();
            // 
            // masina
            // 
            this.masina.BackColor = System.Drawing.Color.PapayaWhip;
            this.masina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.masina.ForeColor = System.Drawing.Color.Black;
            this.masina.Location = new System.Drawing.Point(122, 26);
            this.masina.Name = "masina";
            this.masina.Size = new System.Drawing.Size(241, 21);
            this.masina.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Car";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Data";
            // 
            // datainreg
            // 
            this.datainreg.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.datainreg.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datainreg.Location = new System.Drawing.Point(122, 53);
            this.datainreg.Name = "datainreg";
            this.datainreg.Size = new System.Drawing.Size(241, 20);
            this.datainreg.TabIndex = 7;
            // 
            // cantitate
            // 
            this.cantitate.DecimalPlaces = 2;
            this.cantitate.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.cantitate.Location = new System.Drawing.Point(188, 77);
            this.cantitate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.cantitate.Name = "cantitate";
            this.cantitate.Size = new System.Drawing.Size(116, 20);
            this.cantitate.TabIndex = 8;
            this.cantitate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cantitate.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // valoare
            // 
            this.valoare.DecimalPlaces = 2;
            this.valoare.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.valoare.Location = new System.Drawing.Point(188, 128);
            this.valoare.Maximum = new decimal(new int[] { 2000000, 0, 0, 0 });
            this.valoare.Name = "valoare";
            this.valoare.Size = new System.Drawing.Size(116, 20);
            this.valoare.TabIndex = 8;
            this.valoare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.valoare.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 193);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Detalii";
            // 
            // detalii
            // 
            this.detalii.Location = new System.Drawing.Point(122, 191);
            this.detalii.Name = "detalii";
            this.detalii.Size = new System.Drawing.Size(240, 54);
            this.detalii.TabIndex = 9;
            this.detalii.Text = "";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(76, 251);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(106, 22);
            this.xpButton1.TabIndex = 10;
            this.xpButton1.Text = "Save";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(184, 251);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(106, 22);
            this.xpButton2.TabIndex = 10;
            this.xpButton2.Text = "Exit";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // alimentare
            // 
            this.alimentare.AutoSize = true;
            this.alimentare.Location = new System.Drawing.Point(6, 79);
            this.alimentare.Name = "alimentare";
            this.alimentare.Size = new System.Drawing.Size(75, 17);
            this.alimentare.TabIndex = 11;
            this.alimentare.Text = "Alimentare";
            this.alimentare.UseVisualStyleBackColor = true;
            // 
            // kilometraj
            // 
            this.kilometraj.AutoSize = true;
            this.kilometraj.Location = new System.Drawing.Point(6, 130);
            this.kilometraj.Name = "kilometraj";
            this.kilometraj.Size = new System.Drawing.Size(100, 17);
            this.kilometraj.TabIndex = 11;
            this.kilometraj.Text = "Kilometri la bord";
            this.kilometraj.UseVisualStyleBackColor = true;
            // 
            // plin
            // 
            this.plin.AutoSize = true;
            this.plin.Location = new System.Drawing.Point(6, 156);
            this.plin.Name = "plin";
            this.plin.Size = new System.Drawing.Size(43, 17);
            this.plin.TabIndex = 11;
            this.plin.Text = "Plin";
            this.plin.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(308, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "litri";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(306, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "Km";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(308, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 19);
            this.label5.TabIndex = 6;
            this.label5.Text = "RON";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sumabon
            // 
            this.sumabon.DecimalPlaces = 2;
            this.sumabon.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.sumabon.Location = new System.Drawing.Point(188, 102);
            this.sumabon.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.sumabon.Name = "sumabon";
            this.sumabon.Size = new System.Drawing.Size(116, 20);
            this.sumabon.TabIndex = 8;
            this.sumabon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sumabon.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // valoarebon
            // 
            this.valoarebon.AutoSize = true;
            this.valoarebon.Location = new System.Drawing.Point(6, 104);
            this.valoarebon.Name = "valoarebon";
            this.valoarebon.Size = new System.Drawing.Size(83, 17);
            this.valoarebon.TabIndex = 11;
            this.valoarebon.Text = "Valoare bon";
            this.valoarebon.UseVisualStyleBackColor = true;
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(89, 190);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(33, 22);
            this.xpButton3.TabIndex = 12;
            this.xpButton3.Text = "ADD";
            this.xpButton3.UseVisualStyleBackColor = true;
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // detalii_bon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 273);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.plin);
            this.Controls.Add(this.kilometraj);
            this.Controls.Add(this.valoarebon);
            this.Controls.Add(this.alimentare);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.detalii);
            this.Controls.Add(this.valoare);
            this.Controls.Add(this.sumabon);
            this.Controls.Add(this.cantitate);
            this.Controls.Add(this.datainreg);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.masina);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "detalii_bon";
            this.Text = "detalii_bon";
            ((System.ComponentModel.ISupportInitialize)(this.cantitate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valoare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sumabon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.ComboBox masina;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        internal Joaqs.UI.XpDateTimePicker datainreg;
        internal System.Windows.Forms.NumericUpDown cantitate;
        internal System.Windows.Forms.NumericUpDown valoare;
        internal System.Windows.Forms.RichTextBox detalii;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.CheckBox alimentare;
        internal System.Windows.Forms.CheckBox kilometraj;
        internal System.Windows.Forms.CheckBox plin;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.NumericUpDown sumabon;
        internal System.Windows.Forms.CheckBox valoarebon;
        private Joaqs.UI.XpButton xpButton3;
    }
}
