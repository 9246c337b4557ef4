/*
 * Handles messages for a googlezone form: "resize" grows the form, "changetip" switches comboBox1
 * between Area and Line, and "salvaregeof" saves the current geofence under goog/geof, using
 * cbx_geof's text as the file name. The kind is compared case-insensitively, and each check runs
 * on its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace SELNODEX
{
    public class PopulateClass4 : IPopulateWindow4
    {
        private googlezone myOwner;
        public PopulateClass4(googlezone ownerForm) {
            myOwner = ownerForm;
        }

        public void PopulateWindow(string mesaj)
        {
            string[] partitii = mesaj.Split(';');
            if (partitii[0].ToLower() == "resize")
            {
                // Each message adds 1 pixel to width and height, and nothing shrinks the form
                // back, so repeated messages accumulate.
                myOwner.Size = new Size(myOwner.Size.Width + 1, myOwner.Size.Height + 1);
            }
            if(partitii[0].ToLower() == "changetip")
            {
                // Any value other than "2" or "1" leaves the combo box unchanged.
                if(partitii[1]=="2")
                {
                    myOwner.comboBox1.Text = "Area";
                }
                else if(partitii[1] == "1")
                {
                    myOwner.comboBox1.Text = "Line";
                }
            }
            if (partitii[0].ToLower() == "salvaregeof")
            {
                // Both the .txt and .lnl files are removed first, so saving under one type leaves
                // no stale file of the other type with the same name.
                if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+ "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".txt"))
                {
                    File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".txt");
                }
                if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+ "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".lnl"))
                {
                    File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".lnl");
                }

                // Type "2" writes .txt and any other value writes .lnl. Only part [2] is saved, so
                // any text after a further ';' is lost.
                if (partitii[1] == "2")
                {
                    using (StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".txt"))
                    {
                        sw.WriteLine(partitii[2]);
                        sw.Flush();
                        sw.Close();
                    }
                }
                else
                {
                    using (StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".lnl"))
                    {
                        sw.WriteLine(partitii[2]);
                        sw.Flush();
                    }
                }

                // File.CreateText overwrites the .mas file, which gets one ToString line per
                // lst_masini item; an empty list leaves it empty.
                using (StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "goog" + Path.DirectorySeparatorChar + "geof" + Path.DirectorySeparatorChar + myOwner.cbx_geof.Text + ".mas"))
                {
                    for (int i = 0; i < myOwner.lst_masini.Items.Count; i++)
                    {
                        sw.WriteLine(myOwner.lst_masini.Items[i].ToString());
                        sw.Flush();
                    }
                }
                MessageBox.Show("The geofence was saved");
            }
            myOwner.Invalidate();
        }
    }
}
