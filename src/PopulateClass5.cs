/*
 * Two handlers react to the exact, case-sensitive message "gata" from map forms. PopulateClass5
 * steps dispaloc_gmap through two scripts, tracked by its opened counter; PopulateClass6 reruns a
 * search with dispec_gmap's rest_date on every "gata".
 */
using System;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using System.Net.NetworkInformation;

namespace SELNODEX
{
    public class PopulateClass5 : IPopulateWindow5
    {
        private dispaloc_gmap myOwner;
        public PopulateClass5(dispaloc_gmap ownerForm) 
        {
            myOwner = ownerForm;
        }

        public void PopulateWindow(string mesaj)
        {
            string[] partitii = mesaj.Split(';');
            if (partitii[0] == "gata")
            {
                // opened goes 0 to 1 to 2: the first "gata" refreshes the search, the second
                // places the position, and later ones do nothing. A thrown call leaves opened
                // unchanged, so the next "gata" retries that step.
                if (myOwner.opened == 0)
                {
                    try
                    {
                        myOwner.runjava("search_local", "refresh");
                        myOwner.opened = 1;
                    }
                    catch (Exception eeee)
                    {
                        MessageBox.Show("Error 103.\r\n" + eeee.ToString());
                    }
                }
                else if (myOwner.opened == 1)
                {
                    try
                    {
                        // Example: firstal "X" and firstdet "Y" send "X_Y".
                        myOwner.runjava("putpoz", myOwner.firstal + "_" + myOwner.firstdet);
                        myOwner.opened = 2;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Error 103_2.\r\n" + e.ToString());
                    }
                }
            }
            myOwner.Invalidate();
        }
    }

    public class PopulateClass6 : IPopulateWindow6
    {
        private dispec_gmap myOwner;
        public PopulateClass6(dispec_gmap ownerForm) 
        {
            myOwner = ownerForm;
        }

        public void PopulateWindow(string mesaj)
        {
            string[] partitii = mesaj.Split(';');
            if (partitii[0] == "gata")
            {
                try
                {
                    // No state is kept, so every "gata" runs the search again.
                    myOwner.runjava("search_local", myOwner.rest_date);
                }
                catch (Exception eeee)
                {
                    MessageBox.Show("Error 103.\r\n" + eeee.ToString());
                }
            }
            myOwner.Invalidate();
        }
    }
}
