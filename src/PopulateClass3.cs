/*
 * Receives a text message through PopulateWindow and splits it on semicolons. When the first field
 * is "gata", it asks the owning form to run "search_local" with the form's xmlstring, then always
 * repaints that form. The interfaces declare dispatch-based COM contracts sharing the same
 * single-string method.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Net.Security;
using System.Runtime.InteropServices;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SELNODEX
{
    public class PopulateClass3 : SELNODEX.IPopulateWindow3
    {
        private view_points_gmap myOwner;
        public PopulateClass3(view_points_gmap ownerForm)
        {
            myOwner = ownerForm;
        }
        public void PopulateWindow(string mesaj)
        {
            // Split always returns at least one element, so msg[0] exists even without semicolons;
            // a null mesaj throws here.
            string[] msg = mesaj.Split(';');
            // Errors from runjava are shown in a message box rather than passed back to the
            // caller.
            if (msg[0] == "gata") try { myOwner.runjava("search_local", myOwner.xmlstring); } catch (Exception ex) { MessageBox.Show("Error 103.\r\n" + ex.ToString()); }
            // Runs for every message, including ones not matching "gata".
            myOwner.Invalidate();
        }
    }


    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow
    {
        void PopulateWindow(string item);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow2
    {
        void PopulateWindow(string item);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow3
    {
        void PopulateWindow(string item);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow4
    {
        void PopulateWindow(string item);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow5
    {
        void PopulateWindow(string item);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow6
    {
        void PopulateWindow(string item);
    }
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopulateWindow_F1
    {
        void PopulateWindow(string item);
    }
}
