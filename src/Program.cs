namespace SELNODEX
{

    /// <summary>
    /// Takes its arguments as one object array.
    /// </summary>
    public delegate void MethodCallInvoker(object[] o);

    static class Program
    {
        /// <summary>
        /// args[0] is the server (host:port), args[1] is lastbackup;lastconflict;user;pass with the
        /// dates as yyyy-MM-dd.
        /// </summary>
        [System.STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new Form1(args[0], args[1]));
        }
    }

}
