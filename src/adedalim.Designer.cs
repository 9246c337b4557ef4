namespace SELNODEX
{
    partial class adedalim
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Joaqs.UI.InputTextBox inputTextBox1;
        internal Joaqs.UI.XpComboBox analogcar;
        private Joaqs.UI.InputTextBox inputTextBox2;
        private Joaqs.UI.InputTextBox inputTextBox3;
        private Joaqs.UI.InputTextBox inputTextBox4;
        private Joaqs.UI.InputTextBox inputTextBox5;
        private Joaqs.UI.InputTextBox inputTextBox6;
        private Joaqs.UI.InputTextBox inputTextBox7;
        internal Joaqs.UI.XpDateTimePicker moment;
        internal Joaqs.UI.XpComboBox combustibil;
        internal System.Windows.Forms.NumericUpDown kilometraj;
        internal System.Windows.Forms.NumericUpDown alimentare;
        internal System.Windows.Forms.NumericUpDown pret;
        private Joaqs.UI.XpButton xpButton1;
        internal System.Windows.Forms.RichTextBox detalii;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.analogcar = new Joaqs.UI.XpComboBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox3 = new Joaqs.UI.InputTextBox();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.inputTextBox5 = new Joaqs.UI.InputTextBox();
            this.inputTextBox6 = new Joaqs.UI.InputTextBox();
            this.inputTextBox7 = new Joaqs.UI.InputTextBox();
            this.moment = new Joaqs.UI.XpDateTimePicker();
            this.combustibil = new Joaqs.UI.XpComboBox();
            this.kilometraj = new System.Windows.Forms.NumericUpDown();
            this.alimentare = new System.Windows.Forms.NumericUpDown();
            this.pret = new System.Windows.Forms.NumericUpDown();
            this.detalii = new System.Windows.Forms.RichTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            ((System.ComponentModel.ISupportInitialize)(this.kilometraj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alimentare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pret)).BeginInit();
            this.SuspendLayout();
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(5, 12);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox1.TabIndex = 6;
            this.inputTextBox1.Text = "Masina";
            // 
            // analogcar
            // 
            this.analogcar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.analogcar.Location = new System.Drawing.Point(85, 12);
            this.analogcar.Name = "analogcar";
            this.analogcar.Size = new System.Drawing.Size(199, 21);
            this.analogcar.TabIndex = 5;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(5, 38);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox2.TabIndex = 6;
            this.inputTextBox2.Text = "Moment";
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.Location = new System.Drawing.Point(5, 64);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.ReadOnly = true;
            this.inputTextBox3.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox3.TabIndex = 6;
            this.inputTextBox3.Text = "Kilometraj";
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.Location = new System.Drawing.Point(5, 90);
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.ReadOnly = true;
            this.inputTextBox4.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox4.TabIndex = 6;
            this.inputTextBox4.Text = "Alimentare";
            // 
            // inputTextBox5
            // 
            this.inputTextBox5.Location = new System.Drawing.Point(5, 116);
            this.inputTextBox5.Name = "inputTextBox5";
            this.inputTextBox5.ReadOnly = true;
            this.inputTextBox5.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox5.TabIndex = 6;
            this.inputTextBox5.Text = "Combustibil";
            // 
            // inputTextBox6
            // 
            this.inputTextBox6.Location = new System.Drawing.Point(5, 142);
            this.inputTextBox6.Name = "inputTextBox6";
            this.inputTextBox6.ReadOnly = true;
            this.inputTextBox6.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox6.TabIndex = 6;
            this.inputTextBox6.Text = "Pret";
            // 
            // inputTextBox7
            // 
            this.inputTextBox7.Location = new System.Drawing.Point(5, 168);
            this.inputTextBox7.Name = "inputTextBox7";
            this.inputTextBox7.ReadOnly = true;
            this.inputTextBox7.Size = new System.Drawing.Size(78, 20);
            this.inputTextBox7.TabIndex = 6;
            this.inputTextBox7.Text = "Detalii";
            // 
            // moment
            // 
            this.moment.Location = new System.Drawing.Point(85, 38);
            this.moment.Name = "moment";
            this.moment.Size = new System.Drawing.Size(199, 20);
            this.moment.TabIndex = 7;
            // 
            // combustibil
            // 
            this.combustibil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combustibil.Items.AddRange(new object[] {
            "Benzina",
            "Motorina",
            "Gaz",
            "KW"});
            this.combustibil.Location = new System.Drawing.Point(85, 116);
            this.combustibil.Name = "combustibil";
            this.combustibil.Size = new System.Drawing.Size(199, 21);
            this.combustibil.TabIndex = 5;
            // 
            // kilometraj
            // 
            this.kilometraj.DecimalPlaces = 3;
            this.kilometraj.Location = new System.Drawing.Point(85, 64);
            this.kilometraj.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.kilometraj.Name = "kilometraj";
            this.kilometraj.Size = new System.Drawing.Size(199, 20);
            this.kilometraj.TabIndex = 8;
            this.kilometraj.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // alimentare
            // 
            this.alimentare.DecimalPlaces = 3;
            this.alimentare.Location = new System.Drawing.Point(85, 90);
            this.alimentare.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.alimentare.Name = "alimentare";
            this.alimentare.Size = new System.Drawing.Size(199, 20);
            this.alimentare.TabIndex = 8;
            this.alimentare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pret
            // 
            this.pret.DecimalPlaces = 3;
            this.pret.Location = new System.Drawing.Point(85, 143);
            this.pret.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.pret.Name = "pret";
            this.pret.Size = new System.Drawing.Size(199, 20);
            this.pret.TabIndex = 8;
            this.pret.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // detalii
            // 
            this.detalii.Location = new System.Drawing.Point(85, 168);
            this.detalii.MaxLength = 255;
            this.detalii.Name = "detalii";
            this.detalii.Size = new System.Drawing.Size(199, 82);
            this.detalii.TabIndex = 9;
            this.detalii.Text = "";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(115, 265);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(63, 21);
            this.xpButton1.TabIndex = 10;
            this.xpButton1.Text = "Save";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // adedalim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 296);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.detalii);
            this.Controls.Add(this.pret);
            this.Controls.Add(this.alimentare);
            this.Controls.Add(this.kilometraj);
            this.Controls.Add(this.moment);
            this.Controls.Add(this.inputTextBox7);
            this.Controls.Add(this.inputTextBox6);
            this.Controls.Add(this.inputTextBox5);
            this.Controls.Add(this.inputTextBox4);
            this.Controls.Add(this.inputTextBox3);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.combustibil);
            this.Controls.Add(this.analogcar);
            this.Name = "adedalim";
            this.Text = "adedalim";
            ((System.ComponentModel.ISupportInitialize)(this.kilometraj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alimentare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pret)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
