/*
 * A login dialog that lets the user pick a server and send a user and password to it. The
 * constructor reads the server list from server.txt and translates the form's captions through
 * setlanguage, which finds column numbers in config files and passes text pairs to
 * ProcessControls. Connect checks the fields, then downloads the reply of the chosen server's
 * logare.php into temp/logup.txt and reads it back through a hidden RichTextBox. On a "DA1" reply
 * it hands "OK" and a tab-joined user/password/address string to whichever parent forms were
 * given, writes the distinct company names to firma.txt, and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Joaqs.UI;

namespace SELNODEX
{
	public class autentificare : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private XpButton connect;
		private XpButton cancel;
		private InputTextBox user;
		private InputTextBox pass;
		private XpComboBox server;
		private RichTextBox container;
       /// <summary>
       /// Server addresses joined by tabs, in the same order as the items in the server combo box,
       /// so a combo index also indexes the split of this string.
       /// </summary>
       internal string servere = "";
       /// <summary>
       /// Name of the current language as read from setari_curente.txt; "romana" means the designer
       /// captions are kept untouched.
       /// </summary>
       internal string limbaj = "romana";
       /// <summary>
       /// Number of the current language taken from limbaje.txt; it stays 0 when no match is found,
       /// and then no translation is applied.
       /// </summary>
       internal int index_limbaj = 0;
        /// <summary>
        /// Either parent may be null; connect_Click writes the login result only to the ones that
        /// are set.
        /// </summary>
        private Form1 parinte1 = null;
        private Form_swf parinte2 = null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Translation runs right after InitializeComponent, so it works on the designer captions,
		/// before the server list is filled.
		/// </summary>
		public autentificare(Form1 parinte1,Form_swf parinte2)
		{
			InitializeComponent();
            this.setlanguage(0, "", "");
            this.parinte1 = parinte1;
            this.parinte2 = parinte2;

            try
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "server.txt"))
                {
                    StreamReader streamFile = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "server.txt");
                    string streamlinie = null;
                    while ((streamlinie = streamFile.ReadLine()) != null)
                    {
                        // Each line must be "name<TAB>address". A line without a tab makes info[1]
                        // throw, and the catch below then stops the loading of all remaining
                        // servers.
                        string[] info = streamlinie.Split('\t');
                        server.Items.Add(info[0]);
                        // Only puts a tab between entries, so the split in connect_Click yields
                        // exactly one address per combo item.
                        if (this.servere.Length>0) {
                            this.servere = this.servere + "\t" + info[1];
                        }
                        else  {
                            this.servere = info[1];
                        }
                    }
                    streamFile.Close();
                }
                else
                {
                    MessageBox.Show("Fisierul server.txt fost mutat din directorul aplicatiei, a fost redenumit sau a fost modificat neautorizat.\nPana la remedierea acestui fapt nu puteti accesa serverul cu date");
                }
            }
            catch
            {
                // Any failure while reading server.txt ends up here, including a malformed line,
                // not only a failed connection.
                MessageBox.Show("Eroare de conectare");
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.connect = new Joaqs.UI.XpButton();
            this.cancel = new Joaqs.UI.XpButton();
            this.user = new Joaqs.UI.InputTextBox();
            this.pass = new Joaqs.UI.InputTextBox();
            this.server = new Joaqs.UI.XpComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.container = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // connect
            // 
            this.connect.Location = new System.Drawing.Point(65, 86);
            this.connect.Name = "connect";
            this.connect.Size = new System.Drawing.Size(102, 23);
            this.connect.TabIndex = 0;
            this.connect.Text = "Connect";
            this.connect.Click += new System.EventHandler(this.connect_Click);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(169, 86);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(102, 23);
            this.cancel.TabIndex = 1;
            this.cancel.Text = "Cancel";
            this.cancel.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // user
            // 
            this.user.BackColor = System.Drawing.Color.PapayaWhip;
            this.user.Location = new System.Drawing.Point(115, 6);
            this.user.Name = "user";
            this.user.Size = new System.Drawing.Size(218, 20);
            this.user.TabIndex = 2;
            // 
            // pass
            // 
            this.pass.BackColor = System.Drawing.Color.PapayaWhip;
            this.pass.Location = new System.Drawing.Point(115, 30);
            this.pass.Name = "pass";
            this.pass.PasswordChar = '*';
            this.pass.Size = new System.Drawing.Size(218, 20);
            this.pass.TabIndex = 2;
            // 
            // server
            // 
            this.server.BackColor = System.Drawing.Color.PapayaWhip;
            this.server.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.server.Location = new System.Drawing.Point(115, 54);
            this.server.Name = "server";
            this.server.Size = new System.Drawing.Size(218, 21);
            this.server.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "User";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Fleet";
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(305, 90);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(26, 16);
            this.container.TabIndex = 5;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // autentificare
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(336, 113);
            this.Controls.Add(this.container);
            this.Controls.Add(this.server);
            this.Controls.Add(this.user);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.connect);
            this.Controls.Add(this.pass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "autentificare";
            this.Text = "Autentification";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Recursively replaces every caption equal to oldt with newt, starting from ctrl and
        /// covering its whole child tree, menu strip items and list view column headers. Captions
        /// must match exactly.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) ctrl.Text = newt;

            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                // The type is matched by its lowercased full name, so subclasses whose type name
                // contains "menustrip" or "listview" are handled too, and the casts assume that.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    this.SetToolStripItems(((MenuStrip)(c)).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader d in ((ListView)(c)).Columns)
                    {
                        if (d.Text == oldt) d.Text = newt;
                    }
                }
                // Recursion reaches nested containers. A caption already replaced above is
                // compared again with oldt, which is harmless when oldt and newt differ.
                this.ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks menu items depth first. Separators and other non-menu items are skipped by the
        /// as-cast.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object item in dropDownItems)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;

                    if (null != menuItem)
                    {
                        if (menuItem.Text == oldt) menuItem.Text = newt;
                        if (menuItem.HasDropDownItems) this.SetToolStripItems(menuItem.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// With tip 0 it applies the saved language to the Romanian designer captions. With any
        /// other tip it switches from language oldL to newL by mapping column to column in
        /// meniu.txt.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader
                    streamFile = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string streamlinie = null;
                    while ((streamlinie = streamFile.ReadLine()) != null)
                    {
                        // Needs at least two characters after the seven-character "Limbaj:"
                        // prefix, which must start the line.
                        if (streamlinie.IndexOf("Limbaj:") == 0 && streamlinie.Length > 8)
                        {
                            // Substring(7) drops "Limbaj:". For example "Limbaj:\tenglish "
                            // becomes "english".
                            this.limbaj = streamlinie.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader streamFile1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string cin = null;
                                    string[] limbaj = null;
                                    while ((cin = streamFile1.ReadLine()) != null)
                                    {
                                        // limbaje.txt lines are "number<TAB>name". int.Parse
                                        // throws on a non-numeric number field, and nothing in
                                        // this method catches it.
                                        limbaj = cin.Split('\t');
                                        if (limbaj.Length > 1 && limbaj[1] == this.limbaj)
                                        {
                                            index_limbaj = int.Parse(limbaj[0]);
                                            break;
                                        }
                                    }
                                    streamFile1.Close();
                                }

                                // meniu.txt column 3 holds the Romanian caption and column n+3
                                // holds the caption for language n. With index 2, column 3 is
                                // replaced by column 5.
                                if ((this.index_limbaj > 0) && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader streamFile2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string cin1 = null;
                                    string[] limbaje1 = null;
                                    while ((cin1 = streamFile2.ReadLine()) != null)
                                    {
                                        limbaje1 = cin1.Split('\t');
                                        // Lines too short to hold the target column are skipped.
                                        if (limbaje1.Length > index_limbaj + 3) this.ProcessControls(this, limbaje1[3], limbaje1[index_limbaj + 3]);
                                    }
                                    streamFile2.Close();
                                }
                            }
                        }
                    }
                    streamFile.Close();
                }
            }
            else
            {
                // Equal names need no work. Switching still runs, even when oldL is "romana", as
                // long as both names appear in limbaje.txt.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader streamFile = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string streamlinie = null;
                        string[] limbaje = null;
                        int indexold = -1; int indexnew = -1;
                        while ((streamlinie = streamFile.ReadLine()) != null)
                        {
                            limbaje = streamlinie.Split('\t');
                            // The else-if means one line sets at most one index, which is enough
                            // because the names differ.
                            if (limbaje.Length > 1 && limbaje[1] == oldL)
                            {
                                indexold = int.Parse(limbaje[0]);
                            }
                            else
                                if (limbaje.Length > 1 && limbaje[1] == newL)
                                {
                                    indexnew = int.Parse(limbaje[0]);
                                }
                        }
                        streamFile.Close();

                        // An index of -1 means that name was not found, so nothing is translated.
                        if (indexold >= 0 && indexnew >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader streamFile3 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string cin = null;
                            string[] limbaj = null;
                            while ((cin = streamFile3.ReadLine()) != null)
                            {
                                limbaj = cin.Split('\t');
                                // The line must be long enough for the larger of the two columns;
                                // otherwise it is ignored.
                                if (limbaj.Length > Math.Max(indexold, indexnew) + 3) this.ProcessControls(this, limbaj[indexold + 3], limbaj[indexnew + 3]);
                            }
                            streamFile3.Close();
                        }
                    }
                }
            }
        }
        private void xpButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Validates the input, asks the chosen server to authenticate, and acts on the
		/// three-character status code at the start of the reply.
		/// </summary>
		private void connect_Click(object sender, System.EventArgs e)
		{
			// In DropDownList style the text is empty until an item is chosen, so this catches a
			// missing selection.
			if (this.server.Text.Length<2)
			{
				MessageBox.Show("No server set!");
				return;
			}
			if (this.user.Text.Length<1)
			{
				MessageBox.Show("No user set!");
				return;
			}
			if (this.pass.Text.Length<1)
			{
				MessageBox.Show("No password set!");
				return;
			}
			// These characters are rejected before the request is built; the values are still
			// escaped with Uri.EscapeDataString when the URL is made.
			if (this.user.Text.IndexOf("&")>=0 || 
				this.user.Text.IndexOf("'")>=0 ||
				this.user.Text.IndexOf(";")>=0 ||
				this.user.Text.IndexOf("%")>=0 ||
				this.user.Text.IndexOf("\"")>=0)
			{
				MessageBox.Show("User field cannot contain characters like &, ', ;, % or \"");
				return;
			}
			if (this.pass.Text.IndexOf("&")>=0 || 
				this.pass.Text.IndexOf("'")>=0 ||
				this.pass.Text.IndexOf(";")>=0 ||
				this.pass.Text.IndexOf("%")>=0 ||
				this.pass.Text.IndexOf("\"")>=0)
			{
				MessageBox.Show("Password field cannot contain characters like &, ', ;, % or \"");
				return;
			}
			// The selected index picks the address that matches the shown server name.
			string[] tati = this.servere.Split('\t');
			//autentificare
			WebClient winclient = new WebClient();
            try
            {
                // The reply is saved to temp/logup.txt, which the temp folder must allow; a
                // failure shows the exception and aborts.
                winclient.DownloadFile("http://" + tati[this.server.SelectedIndex] + "/gps/logare.php?user=" + Uri.EscapeDataString(user.Text) + "&pass=" + Uri.EscapeDataString(pass.Text), Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "logup.txt");
            }
            catch (Exception ex) {
                MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + ex.ToString());
                return;
            }
			// The hidden RichTextBox serves only as a reader that loads the saved reply as plain
			// text.
			this.container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "logup.txt",RichTextBoxStreamType.PlainText);
			// Removes the exact html/body wrapper so the status code sits at position 0.
			string cin = container.Text.Replace("<html><body>","").Replace("</body></html>","");
			// A reply shorter than three characters is ignored without any message, and the dialog
			// stays open.
			if (cin.Length < 3) return;
			switch (cin.Substring(0,3))
			{
				case "DA1":
			  {
				  break;
			  }
				case "NU1":
			  {
				  MessageBox.Show("Database connect error");
				  return;
			  }
				case "NU2":
			  {
				  MessageBox.Show("There is no database connection");
				  return;
			  }
				case "NU3":
			  {
				  MessageBox.Show("User-password incorrect");
				  return;
			  }
				case "NU4":
			  {
				  MessageBox.Show("User or password field is empty");
				  return;
			  }
				// Unknown codes also return silently, leaving the parents unchanged.
				default:
			  {
				  return;
			  }
			}
			if (this.parinte1 !=null) {
                this.parinte1.loggeofpuncte = "OK";
                // Stored as user, password and server address separated by tabs.
                this.parinte1.upsloggeofpuncte = this.user.Text + "\t" + this.pass.Text + "\t" + tati[this.server.SelectedIndex];
            }
            if (this.parinte2 != null)
            {
                this.parinte2.loggeofpuncte = "OK";
                this.parinte2.upsloggeofpuncte = this.user.Text + "\t" + this.pass.Text + "\t" + tati[this.server.SelectedIndex];
            }
			// After "DA1" the reply may carry records separated by '~'. A record with exactly
			// three ';'-separated fields adds its first field as a company name.
			if (cin.Length>3)
			{
				string listafirma = "\n";
				// For "DA1A;x;y~B;z;w~A;q;r" the names are A, B, A, and the list becomes "A\nB".
				string[] firma = cin.Substring(3).Split('~');
				for (int i=0;i<firma.Length;i++)
				{
					if (firma[i].IndexOf(";")>=0)
					{
						string[] firme = firma[i].Split(';');
						if (firme.Length==3)
						{
							// The newlines around each name make the check match whole names only,
							// so "A" does not match inside "AB".
							if (listafirma.IndexOf("\n"+firme[0]+"\n")<0) listafirma = listafirma + firme[0] + "\n";
						}
					}
				}
				listafirma = listafirma.Trim('\n');
				// Overwrites firma.txt on every successful login that carries records; a bare
				// "DA1" leaves any previous file in place.
				using (StreamWriter file = File.CreateText(Directory.GetCurrentDirectory()  + Path.DirectorySeparatorChar + "firma.txt")) 
				{
							
					file.Write(listafirma);
					file.Flush();
                    file.Close();
				}
			}
			// The dialog closes only on success; every error path above keeps it open for another
			// try.
			this.Close();
		}
	}
}
