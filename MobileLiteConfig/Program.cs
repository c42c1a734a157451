using System;
using System.Windows.Forms;

namespace MobileLiteConfig {
    static class Program {
        /// <summary>
        /// args[0] is allow_stop and args[1] allow_config; an absent argument counts as 1. The
        /// dialog's result is the exit code for the program that launched it: 1 (OK) settings
        /// saved, start the service; 2 (Cancel); 3 (Abort) stop the service.
        /// </summary>
        [STAThread]
        static int Main(string[] args) {
            int allow_stop = (args.Length > 0) ? int.Parse(args[0]) : 1;
            int allow_config = (args.Length > 1) ? int.Parse(args[1]) : 1;

            Application.EnableVisualStyles();
            using (Form1 form = new Form1(allow_stop, allow_config)) {
                return (int)form.ShowDialog();
            }
        }
    }
}
