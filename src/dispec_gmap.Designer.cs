using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Web;
using Microsoft.Web.WebView2;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SELNODEX
{
    public class dispec_gmap : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.RichTextBox container;
        internal Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        internal string limbaj = "romana";
        internal int MaxNrAl = 50;
        internal int index_limbaj=0;
        internal string rest_date = "";
        internal string old_rest_date = "";            
        internal disper parinte = null;
        internal dispaloc_gmap[] alocari=null;
        internal int[] numerealocari = null;
        internal string[] cecuce = null;
        internal string[] detaliat = null;
        internal int nralocari = 0;
        private System.ComponentModel.Container components = null;
        internal string lang = "Ro";
        internal double abatere_limita = 3, stationare_limita = 120;
        internal string xmlstring = "";

        public dispec_gmap(disper parinte)
        {            
            this.InitializeComponent();
            setlanguage(0,"","");

            this.parinte = parinte;

            this.alocari = new dispaloc_gmap[MaxNrAl];
            this.numerealocari = new int[MaxNrAl];
            this.cecuce = new string[MaxNrAl];
            this.detaliat = new string[MaxNrAl];
            
            for (int i = 0; i < MaxNrAl; i++)
            {
                this.numerealocari[i]=-1;
                this.cecuce[i] = "";
                this.detaliat[i] = "";
            }
            this.webView21.NavigationStarting += EnsureHttps;
            InitializeAsync();
            this.lang = "Ro";
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.container = new System.Windows.Forms.RichTextBox();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(952, 2);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(62, 32);
            this.container.TabIndex = 2;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // webView21
            // 
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(0, 0);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(1016, 705);
            this.webView21.TabIndex = 3;
            this.webView21.ZoomFactor = 1D;
            // 
            // dispec_gmap
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1016, 705);
            this.Controls.Add(this.container);
            this.Controls.Add(this.webView21);
            this.Name = "dispec_gmap";
            this.Text = "help";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dispec_gmap_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dispec_gmap_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        public string runjava(string function,string argument)
        {
            string script = "argsula='" + HttpUtility.JavaScriptStringEncode(argument) + "';" + function + "()";
            string rezultat = "pix";
            webView21.CoreWebView2.ExecuteScriptAsync(script);    
            return rezultat;
        }
        private void EnsureHttps(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            string uri = args.Uri;
        }
        private async void InitializeAsync()
        {
            try
            {
                await this.webView21.EnsureCoreWebView2Async(null);                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            this.webView21.CoreWebView2.WebMessageReceived += receptiemesaj;
        }
        private void receptiemesaj(object sender, CoreWebView2WebMessageReceivedEventArgs args)
        {
            string rezultat = args.TryGetWebMessageAsString();
            string[] arg = rezultat.Split(';');
            if (arg[0] == "gata")
            {
                try
                {
                        this.runjava("search_local",rest_date);
                }
                catch (System.Exception exc)
                {
                    MessageBox.Show("Error 103.\r\n"+exc.ToString());
                }
            }
        }

        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt) ctrl.Text = newt;

            foreach (Control oldc in ctrl.Controls)
            {
                ctrl = oldc;
                if (((Control)ctrl).Text == oldt)
                {
                    ctrl.Text = newt;

                }
                if ((((Control)ctrl).GetType().ToString().ToLower().IndexOf("menustrip") >= 0))
                {
                    SetToolStripItems(((MenuStrip)ctrl).Items, oldt, newt);
                }
                if ((((Control)ctrl).GetType().ToString().ToLower().IndexOf("listview") >= 0))
                {
                    foreach (ColumnHeader clm in ((ListView)ctrl).Columns)
                        if (clm.Text == oldt) clm.Text = newt;
                }
                ProcessControls((Control)ctrl, oldt, newt);
            }
        }
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt) //load controllers on toolstrip
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    ToolStripMenuItem toolStripItem = item as ToolStripMenuItem;
                    if (toolStripItem != null)
                    {
                        if (toolStripItem.Text == oldt) toolStripItem.Text = newt;
                        // If the item contains other items.
                        if (toolStripItem.HasDropDownItems)
                        {
                            SetToolStripItems(toolStripItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            { MessageBox.Show(exc.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0) //first setting for startup
            {
                if (System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    FileStream objStream = File.OpenRead(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    StreamReader objReader = new StreamReader(objStream);

                    string linieFisier = null;
                    while ((linieFisier = objReader.ReadLine()) != null)
                    {
                        if (linieFisier.IndexOf("Limbaj:") == 0 && linieFisier.Length > 8)
                        {
                            limbaj = linieFisier.Substring(7).Trim().Trim('\x09');
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    FileStream objStream2 = File.OpenRead(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                    StreamReader objReader2 = new StreamReader(objStream2); string linieFisier2 = null; string[] tokens = null;

                                    while ((linieFisier2 = objReader2.ReadLine()) != null)
                                    {
                                        tokens = linieFisier2.Split('\x09');
                                        if (tokens.Length > 1 && tokens[1] == limbaj) { index_limbaj = int.Parse(tokens[0]); break; }
                                    }
                                    objReader2.Close();
                                }

                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    FileStream objStream2 = File.OpenRead(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                    StreamReader objReader2 = new StreamReader(objStream2); string linieFisier2 = null; string[] tokens = null;

                                    while ((linieFisier2 = objReader2.ReadLine()) != null)
                                    {
                                        tokens = linieFisier2.Split('\x09');
                                        if (tokens.Length > index_limbaj + 3) ProcessControls(this,  tokens[3], tokens[index_limbaj + 3]);
                                         
                                    }
                                    objReader2.Close();
                                }
                            }
                        }
                    }
                    objReader.Close();
                }
            }
            else
            {
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        FileStream objStream = File.OpenRead(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                        StreamReader objReader = new StreamReader(objStream);
                        string linieFisier = null; string[] tokens = null; int new_ind = -1, old_ind = -1;
                        while ((linieFisier = objReader.ReadLine()) != null)
                        {
                            tokens = linieFisier.Split('\x09');
                            if (tokens.Length > 1 && tokens[1] == oldL) { old_ind = int.Parse(tokens[0]); }
                            else
                                if (tokens.Length > 1 && tokens[1] == newL) { new_ind = int.Parse(tokens[0]); }
                        }
                        objReader.Close();
                        if (old_ind >= 0 && new_ind >= 0 && File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            FileStream objStream2 = File.OpenRead(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                            StreamReader objReader2 = new StreamReader(objStream2); string linieFisier2 = null; string[] tokens2 = null;

                            while ((linieFisier2 = objReader2.ReadLine()) != null)
                            {
                                tokens2 = linieFisier2.Split('\x09');
                                if (tokens2.Length > Math.Max(old_ind, new_ind) + 3) ProcessControls(this, tokens2[old_ind + 3], tokens2[new_ind + 3]);
                            }
                            objReader2.Close();
                        }
                    }
                }
            }
        }
        internal string DateToStringMySQL(DateTime date)
        {
            return date.Year.ToString() + "-" + (date.Month < 10 ? "0" : "") + date.Month.ToString() + "-" + (date.Day < 10 ? "0" : "") + date.Day.ToString();
        }
        internal double ll_s(string ll)
        {
            double rez = 0;
            double val=double.Parse(ll);
            double sgn = val>=0?1:-1;
            val = Math.Abs(val);
            double gr = Math.Floor(val / 1000000);
            double min=(val-gr*1000000)/10000;
            rez = sgn*(gr * 3600 + min*60);
            return rez;
        }
        public void falocare(string cinecucine, string detalii)
        {
            if (cinecucine.Split(';')[0].Length == 0)//este noua si o adaugam sus
            {
                bool ok = true; int val = 0, auxil = 0;
                while (ok)
                {
                    ok = false; auxil = 0;
                    for (int i = 0; i < nralocari; i++)
                    {
                        if (numerealocari[i] == val)
                        { auxil = 1; break; }
                    }
                    if (auxil == 1) { ok = true; val++; }
                }
                try
                {
                    WebClient Client = new WebClient();
                    Client.DownloadFile("http://www.dispatch-host.example/demo/alarme/dispaloc.txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "dispaloc" + val + ".html");
                    Client.Dispose();

                    numerealocari[nralocari] = val;
                    cecuce[nralocari] = cinecucine;
                    detaliat[nralocari] = detalii;

                    alocari[nralocari] = new dispaloc_gmap(this);
                    alocari[nralocari].webView21.Source= new Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "dispaloc" + val + ".html");
                    alocari[nralocari].Show();
                    alocari[nralocari].firstal = cinecucine;
                    alocari[nralocari].firstdet = detalii;
                    
                    nralocari++;
                }
                catch (Exception exc) 
                { MessageBox.Show("Eroare de acces internet:\r\n\r\n" + exc.Message); }
            }
            else
            if (cinecucine.Split(';')[0] == "-")//este o stationare suna cu alta culoare
            {
                for (int aux = 0; aux < nralocari; aux++)
                {
                    if (cecuce[aux].Split(';')[1] == cinecucine.Split(';')[1])//acelasi id_masina
                    {
                        cecuce[aux] = cinecucine;
                        detaliat[aux] = detalii;
                        alocari[aux].runjava("putpoz", cinecucine + "_" + detalii);
                        break;
                    }
                }
            }
            else
                if (cinecucine.Split(';')[0] == "#")//este o stationare dar a disparut
                {
                    for (int aux = 0; aux < nralocari; aux++)
                    {
                        if (cecuce[aux].Split(';')[1] == cinecucine.Split(';')[1])//acelasi id_masina
                        {
                            cecuce[aux] = cinecucine;
                            detaliat[aux] = detalii;
                            alocari[aux].runjava("putpoz", cinecucine + "_" + detalii);
                            break;
                        }
                    }
                }
            else
            {
                for (int aux = 0; aux < nralocari; aux++)
                {
                    if (cecuce[aux].Split(';')[1] == cinecucine.Split(';')[1])//acelasi id_masina
                    {
                        cecuce[aux] = cinecucine;
                        detaliat[aux] = detalii;
                        alocari[aux].runjava("putpoz", cinecucine + "_" + detalii);
                        break;
                    }
                }
            }
        }
        public void desfalocare(string cinecucine)
        {
            string[] tokens = cinecucine.Split(';');
            for (int aux = nralocari - 1; aux >= 0; aux--)
            {
                string[] tks = cecuce[aux].Split(';');
                if (tks[1] == tokens[1])//acelasi id_masina
                {
                    alocari[aux].closeok = 1;
                    alocari[aux].Close();
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar
                        + "temp" + Path.DirectorySeparatorChar + "dispaloc" + numerealocari[aux] + ".html"))
                    {
                        File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar
                        + "temp" + Path.DirectorySeparatorChar + "dispaloc" + numerealocari[aux] + ".html");
                    }
                    for (int f = aux; f < nralocari - 1; f++)
                    {
                        alocari[f] = alocari[f + 1];
                        cecuce[f] = cecuce[f + 1];
                        numerealocari[f] = numerealocari[f + 1];
                    }
                    alocari[nralocari - 1] = null;
                    cecuce[nralocari - 1] = "";
                    numerealocari[nralocari - 1] = -1;
                    nralocari--;
                }
            }
        }

        private void dispec_gmap_FormClosed(object sender, FormClosedEventArgs e)
        {
            parinte.gmap = 0;
            if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar
                + "temp" + Path.DirectorySeparatorChar + "dispg.html"))
            {
                File.Delete(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar
                + "temp" + Path.DirectorySeparatorChar + "dispg.html");
            }
        }

        private void dispec_gmap_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (nralocari > 0) { MessageBox.Show("You still allocated car forms. Disjoin all alarms before"); e.Cancel=true;  }
        }
    }
}
