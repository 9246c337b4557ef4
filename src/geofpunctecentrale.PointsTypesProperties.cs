using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using MySQLDriverCS;

namespace SELNODEX {
    public partial class geofpunctecentrale : Form {

        /// <summary>
        /// Puts a backslash before every backslash and every single quote so the value can sit
        /// inside a single-quoted SQL literal, and turns null into an empty string. Backslashes are
        /// doubled first: if quotes were handled first, the backslash added before each quote would
        /// be doubled again. For example, a\b'c becomes a\\b\'c.
        /// </summary>
        private static string EscapeSql(string value) {
            if (value == null) return "";
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails shows its message and ends
        /// the handler, so only one problem is reported per click. A point reaches the list and the
        /// storage only after every check passes and the remote lookup answers with the "R:NU"
        /// marker.
        /// </summary>
        private void save_Click(Object sender, EventArgs e) {
            if (this.label11.Text.Length < 1) {
                MessageBox.Show("No map selected");
            } else if (this.nume.Text.Length < 1) {
                MessageBox.Show("The name field is empty");
            } else if (this.nume.Text.IndexOf("\t") >= 0) {
                MessageBox.Show("The name cannot contain tabs");
            } else if (this.nume.Text.IndexOf("\n") >= 0) {
                MessageBox.Show("The name cannot contain enter");
            } else if (this.adresa.Text.Length < 1) {
                MessageBox.Show("The address field is empty");
            } else if (this.adresa.Text.IndexOf("\t") >= 0) {
                MessageBox.Show("The address field cannot contain tabs");
            } else if (this.adresa.Text.IndexOf("\n") >= 0) {
                MessageBox.Show("The address field cannot contain enter");
            } else if (this.adresa.Text.IndexOf("#") >= 0) {
                MessageBox.Show("The address field cannot contain #");
            } else if (this.distanta.Text.Length < 1) {
                MessageBox.Show("The distance field is empty");
            } else {
                // int.Parse throws on text such as "12.5", "abc" or a value beyond the int range.
                // The catch reports it and returns at once. A parsed "0" or "-5" goes on to the
                // distance <= 0 check.
                int distance = 0;
                try {
                    distance = int.Parse(this.distanta.Text);
                } catch {
                    MessageBox.Show("The distance must be integer (in meters)!");
                    return;
                }
                if (distance <= 0) {
                    MessageBox.Show("The distance must be over zero!");
                } else if (this.timp.Text.Length < 1) {
                    MessageBox.Show("The time field is empty");
                } else {
                    // Parsed the same way as the distance. The detalii field may be empty, but it
                    // is still checked for tabs and newlines because it is written as a
                    // tab-separated field.
                    int interval = 0;
                    try {
                        interval = int.Parse(this.timp.Text);
                    } catch {
                        MessageBox.Show("The time interval must be integer (in seconds)!");
                        return;
                    }
                    if (interval <= 0) {
                        MessageBox.Show("The time interval must be over zero!");
                    } else if (this.tippunct.Text.Length < 1) {
                        MessageBox.Show("You have no point type selected");
                    } else if (this.detalii.Text.IndexOf("\t") >= 0) {
                        MessageBox.Show("The details cannot contain tabs");
                    } else if (this.detalii.Text.IndexOf("\n") >= 0) {
                        MessageBox.Show("The details cannot contain enter");
                    } else {
                        // The name must be unique across every row in listView1, whatever map the
                        // row belongs to. The comparison with == is an exact, case-sensitive
                        // ordinal match, so "A1" and "a1" count as different names.
                        for (int i = 0; i < this.listView1.Items.Count; i++) {
                            if (this.listView1.Items[i].SubItems[0].Text == this.nume.Text) {
                                MessageBox.Show("There is already a point with this name.\nSet another name and save again");
                                return;
                            }
                        }
                        // The X and Y boxes are filled only once a point has been placed on the
                        // map. Without them there is nothing to convert to latitude and longitude.
                        if (this.CoordinateX.Text.Length < 1 || this.CoordinateY.Text.Length < 1) {
                            MessageBox.Show("You have no point placed on the map");
                            return;
                        }
                        // latlon_from_xy receives the map coordinates and the map label. Elements
                        // 0 and 1 of its result become columns 9 and 10 of the row, and the KML
                        // export later reads those two columns as latitude and longitude.
                        double[] latlon = this.latlon_from_xy(double.Parse(this.CoordinateX.Text), double.Parse(this.CoordinateY.Text), this.label11.Text);
                        // The reply is searched for two markers. "R:DA" is tested first, so a
                        // reply that holds both markers counts as a duplicate. A reply with
                        // neither marker is treated as a connection error, and nothing is stored
                        // in that case.
                        string clients_sear = this.verificare_existenta_client(this.nume.Text);
                        if (clients_sear.IndexOf("R:DA") >= 0) {
                            MessageBox.Show("There is already a central point with this name at this firm.\nSet another name and save again");
                        } else if (clients_sear.IndexOf("R:NU") >= 0) {
                            // Column layout shared with view_Click and the export: 0 name, 1 map
                            // label, 2 judet + "#" + adresa, 3 X, 4 Y, 5 distance, 6 time, 7
                            // details, 8 point type, 9 and 10 the converted coordinates, 11 to 20
                            // empty. '#' is refused in adresa because view_Click splits column 2
                            // on '#' and takes pieces [0] and [1].
                            this.listView1.Items.Add(new ListViewItem(
                                new string[] { this.nume.Text, this.label11.Text, this.judet.Text + "#" + this.adresa.Text,
                                    this.CoordinateX.Text, this.CoordinateY.Text, this.distanta.Text, this.timp.Text, this.detalii.Text,
                                    this.tippunct.Text, latlon[0].ToString(), latlon[1].ToString(),
                                    "", "", "", "", "", "", "", "", "", "" }));
                            this.listView1.Refresh();
                            // File.CreateText truncates any existing file, so clienti_centrali.txt
                            // is rebuilt from the whole list each time, not appended to. Because
                            // fields are joined with tabs and rows end with newlines, tabs and
                            // newlines are refused in the name, address and details.
                            string text = Directory.GetCurrentDirectory();
                            StreamWriter writer = File.CreateText(string.Concat(new string[] {
                                text, Path.DirectorySeparatorChar.ToString(), "clienti_centrali.txt" }));
                            try {
                                for (int i = 0; i < this.listView1.Items.Count; i++) {
                                    writer.WriteLine(this.listView1.Items[i].SubItems[0].Text + "\t" +
                                        this.listView1.Items[i].SubItems[1].Text + "\t" +
                                        this.listView1.Items[i].SubItems[2].Text + "\t" +
                                        this.listView1.Items[i].SubItems[3].Text + "\t" +
                                        this.listView1.Items[i].SubItems[4].Text + "\t" +
                                        this.listView1.Items[i].SubItems[5].Text + "\t" +
                                        this.listView1.Items[i].SubItems[6].Text + "\t" +
                                        this.listView1.Items[i].SubItems[7].Text + "\t" +
                                        this.listView1.Items[i].SubItems[8].Text + "\t" +
                                        this.listView1.Items[i].SubItems[9].Text + "\t" +
                                        this.listView1.Items[i].SubItems[10].Text + "\t" +
                                        this.listView1.Items[i].SubItems[11].Text + "\t" +
                                        this.listView1.Items[i].SubItems[12].Text + "\t" +
                                        this.listView1.Items[i].SubItems[13].Text + "\t" +
                                        this.listView1.Items[i].SubItems[14].Text + "\t" +
                                        this.listView1.Items[i].SubItems[15].Text + "\t" +
                                        this.listView1.Items[i].SubItems[16].Text + "\t" +
                                        this.listView1.Items[i].SubItems[17].Text + "\t" +
                                        this.listView1.Items[i].SubItems[18].Text + "\t" +
                                        this.listView1.Items[i].SubItems[19].Text + "\t" +
                                        this.listView1.Items[i].SubItems[20].Text);
                                    // Each row is flushed as soon as it is written, so the rows
                                    // already written are on disk even if a later row throws. The
                                    // finally block disposes the writer on both paths.
                                    writer.Flush();
                                }
                            } finally {
                                if (writer != null) writer.Dispose();
                            }
                            // The same 21 values as the new row are sent on. The local list and
                            // file are already updated at this point, so they keep the point
                            // whatever adauga_client replies, and its reply is shown to the user
                            // as it stands.
                            string s2 = this.adauga_client(new string[] {
                                this.nume.Text, this.label11.Text, this.judet.Text + "#" + this.adresa.Text,
                                this.CoordinateX.Text, this.CoordinateY.Text, this.distanta.Text, this.timp.Text, this.detalii.Text,
                                this.tippunct.Text, latlon[0].ToString(), latlon[1].ToString(),
                                "", "", "", "", "", "", "", "", "", "" });
                            MessageBox.Show("The date was successfully saved:\r\n" + s2);
                        } else {
                            MessageBox.Show("Conection error! Try again later");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the point types from tippunct and the maps from cbx_harta into the
        /// delpuncte_centrale dialog as strings. Both lists are cleared first, so the dialog shows
        /// only these entries. The first entry of each list is selected only when that list is not
        /// empty, because setting SelectedIndex to 0 on an empty list throws. The dialog is given
        /// this form and shown modally.
        /// </summary>
        private void button4_Click(Object sender, EventArgs e) {
            delpuncte_centrale delpuncte_centrale = new delpuncte_centrale(this);
            delpuncte_centrale.tipuri.Items.Clear();
            delpuncte_centrale.harti.Items.Clear();
            for (int i = 0; i < this.tippunct.Items.Count; i++)
                delpuncte_centrale.tipuri.Items.Add(this.tippunct.Items[i].ToString());
            for (int i = 0; i < this.cbx_harta.Items.Count; i++)
                delpuncte_centrale.harti.Items.Add(this.cbx_harta.Items[i].ToString());
            if (delpuncte_centrale.tipuri.Items.Count > 0) delpuncte_centrale.tipuri.SelectedIndex = 0;
            if (delpuncte_centrale.harti.Items.Count > 0) delpuncte_centrale.harti.SelectedIndex = 0;
            delpuncte_centrale.ShowDialog();
        }

        /// <summary>
        /// Only a row whose column 1 equals this.oras can be shown, so a point is displayed only on
        /// the map it was saved with. The first selected index is used, so with several rows
        /// selected only one is loaded.
        /// </summary>
        private void view_Click(Object sender, EventArgs e) {
            if (this.listView1.SelectedItems.Count < 1) {
                MessageBox.Show("You have no point selected to be visualised");
            } else if (this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[1].Text != this.oras) {
                MessageBox.Show("The point is not from selected map\nSelect the appropriate map to show it");
            } else {
                this.nume.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[0].Text;
                this.label11.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[1].Text;
                // Rows built by save_Click always contain the '#' placed between judet and adresa.
                // For example, a column 2 value of "A#B" sets adresa to "B" and judet to "A".
                this.adresa.Text = this.listView1.SelectedItems[0].SubItems[2].Text.Split(new char[] { '#' })[1];
                this.judet.Text = this.listView1.SelectedItems[0].SubItems[2].Text.Split(new char[] { '#' })[0];
                this.CoordinateX.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[3].Text;
                this.CoordinateY.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[4].Text;
                this.distanta.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[5].Text;
                this.timp.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[6].Text;
                this.detalii.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[7].Text;
                this.tippunct.Text = this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[8].Text;
                // Sends the coordinates to the Flash movie as a single "X;Y" string in _root.temp,
                // then sets _root.afpunct to "gata". The coordinates are written before the second
                // variable is set.
                this.axShockwaveFlash1.SetVariable("_root.temp", this.CoordinateX.Text + ";" + this.CoordinateY.Text);
                this.axShockwaveFlash1.SetVariable("_root.afpunct", "gata");
            }
        }

        /// <summary>
        /// Finds the type name in column 0 of PointTypeList and loads image/GIF/&lt;column
        /// 1&gt;.gif from the working directory into photo, stretched to 40 by 40. The loop stops
        /// at the first match. A type with no match leaves the previous image in place, and a
        /// missing GIF file makes Image.FromFile throw.
        /// </summary>
        private void tippunct_SelectedIndexChanged(Object sender, EventArgs e) {
            if (this.tippunct.Text.Length > 0) {
                for (int i = 0; i < this.PointTypeList.Items.Count; i++) {
                    if (this.PointTypeList.Items[i].SubItems[0].Text == this.tippunct.Text) {
                        this.photo.Image = Image.FromFile(string.Concat(new string[] {
                            Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "image",
                            Path.DirectorySeparatorChar.ToString(), "GIF", Path.DirectorySeparatorChar.ToString(),
                            this.PointTypeList.Items[i].SubItems[1].Text, ".gif" }));
                        this.photo.Size = new Size(40, 40);
                        this.photo.SizeMode = PictureBoxSizeMode.StretchImage;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the track bar value to a fraction for the form's opacity, for example 75 becomes
        /// 0.75.
        /// </summary>
        private void trackBar1_Scroll(Object sender, EventArgs e) {
            this.Opacity = (double)this.trackBar1.Value / 100.0;
            this.Refresh();
        }

        private void button1_Click(Object sender, EventArgs e) {
        }

        /// <summary>
        /// Only a StorageSettings[2] value of "mysql" reaches the database. Any other non-empty
        /// value leaves text empty and skips the StorageSettings[1] branch, because that branch is
        /// an else-if. Whichever branch runs, the same fields are posted afterwards to
        /// server_selnodex. The result is text, then "\r\n", then that reply, so with no local
        /// result it starts with a line break.
        /// </summary>
        internal string addtip(string name, string cod) {
            string text = "";
            if (this.StorageSettings[2].Length > 0) {
                if (this.StorageSettings[2] == "mysql") {
                    try {
                        // The connection is kept in the conexiune field and replaced on each call.
                        // It is closed and disposed at the end of the outer try. A failure to open
                        // is reported under the "Eroare2" prefix.
                        this.conexiune = new MySQLConnection(new MySQLConnectionString(this.databaseSettings[0], this.databaseSettings[1], this.databaseSettings[2], this.databaseSettings[3]).AsString);
                        this.conexiune.Open();
                        try {
                            // The session mode is set in its own try with an empty catch, so a
                            // failure here does not stop the insert that follows.
                            MySQLCommand mySQLCommand = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", this.conexiune);
                            mySQLCommand.ExecuteNonQuery(); mySQLCommand.Dispose();
                        } catch { }
                        try {
                            // The row is tied to this.firma. Every value is passed through
                            // EscapeSql before it goes into the quoted literals. A failure of the
                            // insert is reported under the "Eroare1" prefix, and the connection is
                            // still closed afterwards.
                            MySQLCommand mySQLCommand2 = new MySQLCommand(string.Concat(new string[] {
                                "insert into puncte_definite (denumire,cod_imagine,firma) values('", EscapeSql(name), "','",
                                EscapeSql(cod), "','", EscapeSql(this.firma), "')" }), this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                        } catch (Exception ex) {
                            text = "Eroare1:\r\n" + ex.ToString();
                        }
                        this.conexiune.Close(); this.conexiune.Dispose();
                    } catch (Exception ex2) {
                        text = "Eroare2:\r\n" + ex2.ToString();
                    }
                }
            } else if (this.StorageSettings[1].Length > 0) {
                text = this.postPage(this.StorageSettings[1] + "/central/addtip.php", string.Concat(new string[] {
                    "name=", name, "&cod=", cod, "&firma=", this.firma }));
            }
            // This request is made after the local or database step has finished, whatever its
            // outcome, so both results appear in the returned text.
            string reply = this.postPage(this.server_selnodex+ "/central/addtip.php", string.Concat(new string[] {
                "name=", name, "&cod=", cod, "&firma=", this.firma }));
            return text + "\r\n" + reply;
        }

        /// <summary>
        /// Follows the same storage and posting order as addtip. The delete matches on name, image
        /// code and firm together, so a row that differs in any one of them is kept. No matching
        /// row is not an error, so text stays empty in that case.
        /// </summary>
        internal string deltip(string name, string cod) {
            string text = "";
            if (this.StorageSettings[2].Length > 0) {
                if (this.StorageSettings[2] == "mysql") {
                    try {
                        this.conexiune = new MySQLConnection(new MySQLConnectionString(this.databaseSettings[0], this.databaseSettings[1], this.databaseSettings[2], this.databaseSettings[3]).AsString);
                        this.conexiune.Open();
                        try {
                            MySQLCommand mySQLCommand = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", this.conexiune);
                            mySQLCommand.ExecuteNonQuery(); mySQLCommand.Dispose();
                        } catch { }
                        try {
                            MySQLCommand mySQLCommand2 = new MySQLCommand(string.Concat(new string[] {
                                "delete from puncte_definite where denumire='", EscapeSql(name), "' and cod_imagine='",
                                EscapeSql(cod), "' and firma='", EscapeSql(this.firma), "'" }), this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                        } catch (Exception ex) {
                            text = "Eroare1:\r\n" + ex.ToString();
                        }
                        this.conexiune.Close(); this.conexiune.Dispose();
                    } catch (Exception ex2) {
                        text = "Eroare2:\r\n" + ex2.ToString();
                    }
                }
            } else if (this.StorageSettings[1].Length > 0) {
                text = this.postPage(this.StorageSettings[1] + "/central/deltip.php", string.Concat(new string[] {
                    "name=", name, "&cod=", cod, "&firma=", this.firma }));
            }
            string reply = this.postPage(this.server_selnodex+ "/central/deltip.php", string.Concat(new string[] {
                "name=", name, "&cod=", cod, "&firma=", this.firma }));
            return text + "\r\n" + reply;
        }

        /// <summary>
        /// Follows the same storage and posting order as addtip, but the request body carries both
        /// the old and the new name and image code.
        /// </summary>
        internal string edittip(string oldname, string oldcod, string name, string cod) {
            string text = "";
            if (this.StorageSettings[2].Length > 0) {
                if (this.StorageSettings[2] == "mysql") {
                    try {
                        this.conexiune = new MySQLConnection(new MySQLConnectionString(this.databaseSettings[0], this.databaseSettings[1], this.databaseSettings[2], this.databaseSettings[3]).AsString);
                        this.conexiune.Open();
                        try {
                            MySQLCommand mySQLCommand = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", this.conexiune);
                            mySQLCommand.ExecuteNonQuery(); mySQLCommand.Dispose();
                        } catch { }
                        try {
                            // The row to change is found by the old name, the old image code and
                            // the firm.
                            MySQLCommand mySQLCommand2 = new MySQLCommand(string.Concat(new string[] {
                                "update puncte_definite set denumire='", EscapeSql(name), "',cod_imagine='",
                                EscapeSql(cod), "' where denumire='", EscapeSql(oldname), "' and cod_imagine='", EscapeSql(oldcod),
                                "' and firma='", EscapeSql(this.firma), "'" }), this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                            // Every client row of this firm whose tip equals the old name is given
                            // the new name, so clients follow the renamed type. This match uses
                            // the name only, not the image code. The two updates share one try
                            // without a transaction: if the first throws, the second is skipped,
                            // and if the second throws, the first stays applied.
                            mySQLCommand2 = new MySQLCommand(
                                "update clienti set tip='" + EscapeSql(name) + "' where tip='" + EscapeSql(oldname) + "' and firma='" + EscapeSql(this.firma) + "'",
                                this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                        } catch (Exception ex) {
                            text = "Eroare1:\r\n" + ex.ToString();
                        }
                        this.conexiune.Close(); this.conexiune.Dispose();
                    } catch (Exception ex2) {
                        text = "Eroare2:\r\n" + ex2.ToString();
                    }
                }
            } else if (this.StorageSettings[1].Length > 0) {
                text = this.postPage(this.StorageSettings[1] + "/central/edittip.php", string.Concat(new string[] {
                    "name=", name, "&oldname=", oldname, "&cod=", cod,
                    "&oldcod=", oldcod, "&firma=", this.firma }));
            }
            string reply = this.postPage(this.server_selnodex+ "/central/edittip.php", string.Concat(new string[] {
                "name=", name, "&oldname=", oldname, "&cod=", cod,
                "&oldcod=", oldcod, "&firma=", this.firma }));
            return text + "\r\n" + reply;
        }

        /// <summary>
        /// Fills the puncteexistente list of a new Tipuri_puncte_centrale dialog from
        /// image/puncte_definite_centrale.txt, one row per line. Each line is split on tabs, and
        /// its first two fields become the row. When the file is missing, the handler shows a
        /// message and calls Close on this form. ShowDialog comes after both branches.
        /// </summary>
        private void xpButton1_Click(Object sender, EventArgs e) {
            Tipuri_puncte_centrale tipuri_puncte_centrale = new Tipuri_puncte_centrale(this);
            if (File.Exists(string.Concat(new string[] {
                    Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "image",
                    Path.DirectorySeparatorChar.ToString(), "puncte_definite_centrale.txt" }))) {
                StreamReader streamReader = File.OpenText(string.Concat(new string[] {
                    Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "image",
                    Path.DirectorySeparatorChar.ToString(), "puncte_definite_centrale.txt" }));
                string text;
                while ((text = streamReader.ReadLine()) != null) {
                    string[] array = text.Split(new char[] { '\t' });
                    tipuri_puncte_centrale.puncteexistente.Items.Add(new ListViewItem(new string[] { array[0], array[1] }));
                }
                streamReader.Close();
            } else {
                MessageBox.Show("The puncte_definite_centrale.txt file was moved, removed or renamed unauthorised!");
                base.Close();
            }
            tipuri_puncte_centrale.ShowDialog();
        }

        /// <summary>
        /// Follows the same storage and posting order as addtip and inserts numar, denumire and tip
        /// for this.firma into proprietati. The request body is
        /// numar=…&amp;denumire=…&amp;tip=…&amp;firma=….
        /// </summary>
        internal string addprop(string numar, string denumire, string tip) {
            string text = "";
            if (this.StorageSettings[2].Length > 0) {
                if (this.StorageSettings[2] == "mysql") {
                    try {
                        this.conexiune = new MySQLConnection(new MySQLConnectionString(this.databaseSettings[0], this.databaseSettings[1], this.databaseSettings[2], this.databaseSettings[3]).AsString);
                        this.conexiune.Open();
                        try {
                            MySQLCommand mySQLCommand = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", this.conexiune);
                            mySQLCommand.ExecuteNonQuery(); mySQLCommand.Dispose();
                        } catch { }
                        try {
                            MySQLCommand mySQLCommand2 = new MySQLCommand(
                                "insert into proprietati (numar,denumire,tip,firma) values('" + EscapeSql(numar) + "','" + EscapeSql(denumire) + "','" + EscapeSql(tip) + "','" + EscapeSql(this.firma) + "')",
                                this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                        } catch (Exception ex) {
                            text = "Eroare1:\r\n" + ex.ToString();
                        }
                        this.conexiune.Close(); this.conexiune.Dispose();
                    } catch (Exception ex2) {
                        text = "Eroare2:\r\n" + ex2.ToString();
                    }
                }
            } else if (this.StorageSettings[1].Length > 0) {
                text = this.postPage(this.StorageSettings[1] + "/central/addprop.php", string.Concat(new string[] {
                    "numar=", numar, "&denumire=", denumire, "&tip=", tip, "&firma=", this.firma }));
            }
            string reply = this.postPage(this.server_selnodex+ "/central/addprop.php", string.Concat(new string[] {
                "numar=", numar, "&denumire=", denumire, "&tip=", tip, "&firma=", this.firma }));
            return text + "\r\n" + reply;
        }

        /// <summary>
        /// Updates the denumire and tip of the row found by numar and firm. Since numar is only
        /// used in the condition, it cannot be changed through this method. Otherwise it follows
        /// the same flow as addprop.
        /// </summary>
        internal string editprop(string numar, string denumire, string tip) {
            string text = "";
            if (this.StorageSettings[2].Length > 0) {
                if (this.StorageSettings[2] == "mysql") {
                    try {
                        this.conexiune = new MySQLConnection(new MySQLConnectionString(this.databaseSettings[0], this.databaseSettings[1], this.databaseSettings[2], this.databaseSettings[3]).AsString);
                        this.conexiune.Open();
                        try {
                            MySQLCommand mySQLCommand = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", this.conexiune);
                            mySQLCommand.ExecuteNonQuery(); mySQLCommand.Dispose();
                        } catch { }
                        try {
                            MySQLCommand mySQLCommand2 = new MySQLCommand(string.Concat(new string[] {
                                "update proprietati set denumire='", EscapeSql(denumire), "',tip='",
                                EscapeSql(tip), "' where numar='", EscapeSql(numar), "' and firma='", EscapeSql(this.firma), "'" }), this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                        } catch (Exception ex) {
                            text = "Eroare1:\r\n" + ex.ToString();
                        }
                        this.conexiune.Close(); this.conexiune.Dispose();
                    } catch (Exception ex2) {
                        text = "Eroare2:\r\n" + ex2.ToString();
                    }
                }
            } else if (this.StorageSettings[1].Length > 0) {
                text = this.postPage(this.StorageSettings[1] + "/central/editprop.php", string.Concat(new string[] {
                    "numar=", numar, "&denumire=", denumire, "&tip=", tip, "&firma=", this.firma }));
            }
            string reply = this.postPage(this.server_selnodex+ "/central/editprop.php", string.Concat(new string[] {
                "numar=", numar, "&denumire=", denumire, "&tip=", tip, "&firma=", this.firma }));
            return text + "\r\n" + reply;
        }

        /// <summary>
        /// Deletes by numar and firm only, so every row sharing that numar for this firm goes. The
        /// posted body carries just numar and firma.
        /// </summary>
        internal string delprop(string numar) {
            string text = "";
            if (this.StorageSettings[2].Length > 0) {
                if (this.StorageSettings[2] == "mysql") {
                    try {
                        this.conexiune = new MySQLConnection(new MySQLConnectionString(this.databaseSettings[0], this.databaseSettings[1], this.databaseSettings[2], this.databaseSettings[3]).AsString);
                        this.conexiune.Open();
                        try {
                            MySQLCommand mySQLCommand = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", this.conexiune);
                            mySQLCommand.ExecuteNonQuery(); mySQLCommand.Dispose();
                        } catch { }
                        try {
                            MySQLCommand mySQLCommand2 = new MySQLCommand(
                                "delete from proprietati where numar='" + EscapeSql(numar) + "' and firma='" + EscapeSql(this.firma) + "'",
                                this.conexiune);
                            mySQLCommand2.ExecuteNonQuery(); mySQLCommand2.Dispose();
                        } catch (Exception ex) {
                            text = "Eroare1:\r\n" + ex.ToString();
                        }
                        this.conexiune.Close(); this.conexiune.Dispose();
                    } catch (Exception ex2) {
                        text = "Eroare2:\r\n" + ex2.ToString();
                    }
                }
            } else if (this.StorageSettings[1].Length > 0) {
                text = this.postPage(this.StorageSettings[1] + "/central/delprop.php", string.Concat(new string[] {
                    "numar=", numar, "&firma=", this.firma }));
            }
            string reply = this.postPage(this.server_selnodex+ "/central/delprop.php", string.Concat(new string[] {
                "numar=", numar, "&firma=", this.firma }));
            return text + "\r\n" + reply;
        }

        /// <summary>
        /// Fills the props list of a new proprietati_centrale dialog from proprietati_centrale.txt
        /// in the working directory. Each line is split on tabs, and its first three fields form
        /// one row. A missing file is handled as in xpButton1_Click.
        /// </summary>
        private void xpButton2_Click(Object sender, EventArgs e) {
            proprietati_centrale proprietati_centrale = new proprietati_centrale(this);
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "proprietati_centrale.txt")) {
                StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "proprietati_centrale.txt");
                string text;
                while ((text = streamReader.ReadLine()) != null) {
                    string[] array = text.Split(new char[] { '\t' });
                    proprietati_centrale.props.Items.Add(new ListViewItem(new string[] { array[0], array[1], array[2] }));
                }
                streamReader.Close();
            } else {
                MessageBox.Show("The proprietati_centrale.txt file was moved, removed or renamed unauthorised!");
                base.Close();
            }
            proprietati_centrale.ShowDialog();
        }

        /// <summary>
        /// Works in two passes. The first builds one text line per point type: "Tip " and the type
        /// name, then "(count)", then the type's image code, then six tab-separated fields for each
        /// matching point. The lines are joined with '\n'. The second pass splits that text back
        /// into folders and placemarks in gtext. For example, a type "T" with code "c" and two
        /// points gives "Tip T(2)c" followed by twelve tab-separated fields.
        /// </summary>
        private void xpButton3_Click(Object sender, EventArgs e) {
            string text = "";
            for (int i = 0; i < this.PointTypeList.Items.Count; i++) {
                text = text + ((text.Length > 0) ? "\n" : "") + "Tip " + this.PointTypeList.Items[i].SubItems[0].Text;
                string pointsText = "";
                int count = 0;
                // A point belongs to a type when its column 8 equals the type name exactly. The
                // six fields taken are the name, the judet#adresa text, distance, time and columns
                // 9 and 10. Tabs and newlines are refused in the name and address when saving, and
                // the other four fields are written in by the code, so each point adds exactly six
                // fields.
                for (int j = 0; j < this.listView1.Items.Count; j++) {
                    if (this.listView1.Items[j].SubItems[8].Text == this.PointTypeList.Items[i].SubItems[0].Text) {
                        pointsText = string.Concat(new string[] {
                            pointsText, "\t", this.listView1.Items[j].SubItems[0].Text, "\t",
                            this.listView1.Items[j].SubItems[2].Text, "\t", this.listView1.Items[j].SubItems[5].Text,
                            "\t", this.listView1.Items[j].SubItems[6].Text, "\t", this.listView1.Items[j].SubItems[9].Text,
                            "\t", this.listView1.Items[j].SubItems[10].Text });
                        count++;
                    }
                }
                // The image code goes straight after ")" with no separator. The second pass
                // recovers it with LastIndexOf(")"), so a type name that contains ")" still splits
                // correctly, as long as the image code has none.
                text = text + "(" + count.ToString() + ")" + this.PointTypeList.Items[i].SubItems[1].Text + pointsText;
            }
            // gtext is rebuilt from scratch: the outer folder is named "Points " followed by the
            // firm, and each point type becomes a nested folder.
            this.gtext.Text = "<Folder><name>Points " + this.firma + "</name><open>1</open>";
            string[] groups = text.Split(new char[] { '\n' });
            for (int i = 0; i < groups.Length; i++) {
                string[] fields = groups[i].Split(new char[] { '\t' });
                // For "Tip T(2)c", iconName becomes "c" and the folder name becomes "Tip T(2)". A
                // type with no points still gets an empty folder, since (1 - 1) / 6 is 0.
                string iconName = fields[0].Substring(fields[0].LastIndexOf(")") + 1);
                fields[0] = fields[0].Substring(0, fields[0].LastIndexOf(")") + 1);
                this.gtext.AppendText("<Folder>\n<name>" + fields[0] + "</name>\n<open>1</open>\n");
                // Each group holds one header field and six fields per point, so 13 fields give
                // (13 - 1) / 6 = 2 placemarks. Point j starts at index 1 + 6 * j.
                for (int j = 0; j < (fields.Length - 1) / 6; j++) {
                    try {
                        // Column 9 is read as the latitude and column 10 as the longitude. Each is
                        // divided by 3600 and rounded to 12 decimals, so 162000 gives 45. The text
                        // is parsed with the current culture but printed with the invariant
                        // culture, so the file always uses a dot as the decimal separator.
                        string latitude = Math.Round(double.Parse(fields[1 + 6 * j + 4]) / 3600.0, 12).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        string longitude = Math.Round(double.Parse(fields[1 + 6 * j + 5]) / 3600.0, 12).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        // Placemarks are named P1, P2 and so on, counting again from 1 in each
                        // folder. The description shows the name, the address, then d= distance
                        // and ;t= time. The coordinates are written longitude first, then
                        // latitude, then 0. The icon link points at image/GIF/<code>.gif under the
                        // working directory, with its backslashes turned into forward slashes.
                        this.gtext.AppendText(string.Concat(new string[] {
                            "<Placemark>\n<name>P", (j + 1).ToString(), "</name>\n<description><![CDATA[",
                            fields[1 + 6 * j], "<br>", fields[1 + 6 * j + 1], "<br>d=", fields[1 + 6 * j + 2],
                            ";t=", fields[1 + 6 * j + 3], "]]></description>\n<LookAt>\n<longitude>", longitude,
                            "</longitude>\n<latitude>", latitude, "</latitude>\n<range>1000</range>\n<tilt>12.99787999810844</tilt>\n<heading>0</heading>\n</LookAt>\n<Style><IconStyle><Icon><href>",
                            Directory.GetCurrentDirectory().Replace("\\", "/"), "/image/GIF/", iconName, ".gif</href></Icon></IconStyle></Style><Point><coordinates>",
                            longitude, ",", latitude, ",0</coordinates>\n</Point>\n</Placemark>\n"
                        }));
                    } catch {
                        // If either coordinate fails to parse, the point's name and its two raw
                        // values are shown and the handler returns. In that case no file is
                        // written and no viewer is started.
                        MessageBox.Show(fields[1 + 6 * j] + ";" + fields[1 + 6 * j + 4] + ";" + fields[1 + 6 * j + 5]);
                        return;
                    }
                }
                this.gtext.AppendText("</Folder>\n");
            }
            this.gtext.AppendText("</Folder>");
            // Any existing goog/puncte.kml is deleted first, then gtext is saved as plain text in
            // its place. The goog folder has to exist under the working directory for SaveFile to
            // succeed.
            if (File.Exists(string.Concat(new string[] {
                    Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "goog",
                    Path.DirectorySeparatorChar.ToString(), "puncte.kml" }))) {
                File.Delete(string.Concat(new string[] {
                    Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "goog",
                    Path.DirectorySeparatorChar.ToString(), "puncte.kml" }));
            }
            this.gtext.SaveFile(string.Concat(new string[] {
                Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "goog",
                Path.DirectorySeparatorChar.ToString(), "puncte.kml" }), RichTextBoxStreamType.PlainText);
            // Tries to start the executable at the first fixed path with the quoted KML path as
            // its argument. If Process.Start throws, it tries a second fixed path with the same
            // argument, and if that throws as well it shows a message. The generated file is kept
            // on disk in every case.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try {
                process.StartInfo.FileName = "C:\\Program Files\\Google\\Google Earth\\client\\googleearth.exe";
                process.StartInfo.Arguments = string.Concat(new string[] {
                    "\"", Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "goog",
                    Path.DirectorySeparatorChar.ToString(), "puncte.kml", "\"" });
                process.Start();
            } catch {
                try {
                    process.StartInfo.FileName = "C:\\Program Files\\Google\\Google Earth\\GoogleEarth.exe";
                    process.StartInfo.Arguments = string.Concat(new string[] {
                        "\"", Directory.GetCurrentDirectory(), Path.DirectorySeparatorChar.ToString(), "goog",
                        Path.DirectorySeparatorChar.ToString(), "puncte.kml", "\"" });
                    process.Start();
                } catch {
                    MessageBox.Show("Nu aveti instalat programul GoogleEarth sau nu ati facut instalarea standard a acestuia");
                }
            }
        }

        /// <summary>
        /// Seeds and opens the import_clienti dialog the same way button4_Click seeds
        /// delpuncte_centrale: the point types go into tipuri and the maps into harti, and the
        /// first entry of each is selected when one exists.
        /// </summary>
        private void xpButton4_Click(Object sender, EventArgs e) {
            import_clienti import_clienti = new import_clienti(this);
            import_clienti.tipuri.Items.Clear();
            import_clienti.harti.Items.Clear();
            for (int i = 0; i < this.tippunct.Items.Count; i++)
                import_clienti.tipuri.Items.Add(this.tippunct.Items[i].ToString());
            for (int i = 0; i < this.cbx_harta.Items.Count; i++)
                import_clienti.harti.Items.Add(this.cbx_harta.Items[i].ToString());
            if (import_clienti.tipuri.Items.Count > 0) import_clienti.tipuri.SelectedIndex = 0;
            if (import_clienti.harti.Items.Count > 0) import_clienti.harti.SelectedIndex = 0;
            import_clienti.ShowDialog();
        }

        /// <summary>
        /// Opens the verpuncte_centrale dialog modally and gives it this form, with no lists filled
        /// in beforehand.
        /// </summary>
        private void xpButton5_Click(Object sender, EventArgs e) {
            verpuncte_centrale verpuncte_centrale = new verpuncte_centrale(this);
            verpuncte_centrale.ShowDialog();
        }
    }
}
