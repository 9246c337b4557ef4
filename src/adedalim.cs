/*
 * Saves a car fueling entry from the form fields to a server. Save joins the field values into a
 * query string, sends it through getPage on the object two levels above the parent form, using
 * that object's server address, and shows the reply. Mode picks insert (0) or edit (1) and is read
 * only on Save, so callers set it and fill the fields before the user clicks.
 */
using System;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class adedalim : Form
    {
        internal alimentari parinte = null;
        /// <summary>
        /// 0 sends a new record and 1 edits the row selected in the parent's lst_rez; any other
        /// value only closes the form.
        /// </summary>
        internal int Mode = 0;
        public adedalim(alimentari parinte)
        {
            InitializeComponent();
            this.parinte = parinte;

        }

        private void xpButton1_Click(object sender, EventArgs e)
        {

            if (Mode == 0)
            {
                string rr = parinte.parinte.parinte.getPage("http://" + parinte.parinte.parinte.server + "/gps/rutare/adedkml.php", "car=" + analogcar.Text + "&moment=" + parinte.parinte.parinte.DateTimeToStringMySQL(moment.Value) + "&kilometraj=" + kilometraj.Value.ToString() + "&alimentare=" + alimentare.Value.ToString() + "&combustibil=" + combustibil.Text + "&pret=" + pret.Value.ToString() + "&pret=" + pret.Value.ToString()+"&pozitie=&detalii="+detalii.Text);
                MessageBox.Show(rr);
                parinte.adule();
            }
            else if (Mode == 1)
            {
                // Edit mode needs a selected row: its subitem 0 gives the id and subitem 7 the
                // position sent back unchanged.
                string rr = parinte.parinte.parinte.getPage("http://" + parinte.parinte.parinte.server + "/gps/rutare/adedkml.php", "id=" + parinte.lst_rez.SelectedItems[0].SubItems[0].Text + "&car=" + analogcar.Text + "&moment=" + parinte.parinte.parinte.DateTimeToStringMySQL(moment.Value) + "&kilometraj=" + kilometraj.Value.ToString() + "&alimentare=" + alimentare.Value.ToString() + "&combustibil=" + combustibil.Text + "&pret=" + pret.Value.ToString() + "&pret=" + pret.Value.ToString() + "&pozitie=" + parinte.lst_rez.SelectedItems[0].SubItems[7].Text + "&detalii=" + detalii.Text);
                MessageBox.Show(rr);
                // The selected row is updated in place from the form instead of being reloaded,
                // and column 7 (position) is left as it was.
                parinte.lst_rez.SelectedItems[0].SubItems[1].Text = analogcar.Text;
                parinte.lst_rez.SelectedItems[0].SubItems[2].Text = parinte.parinte.parinte.DateTimeToStringMySQL(moment.Value);
                parinte.lst_rez.SelectedItems[0].SubItems[3].Text = kilometraj.Value.ToString();
                parinte.lst_rez.SelectedItems[0].SubItems[4].Text = alimentare.Value.ToString();
                parinte.lst_rez.SelectedItems[0].SubItems[5].Text = combustibil.Text;
                parinte.lst_rez.SelectedItems[0].SubItems[6].Text = pret.Value.ToString();
                parinte.lst_rez.SelectedItems[0].SubItems[8].Text = detalii.Text;
            }
            // The form closes in every mode, whatever the server replied.
            this.Close();
        }
    }
}
