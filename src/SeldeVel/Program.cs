using System;
using System.Windows.Forms;

namespace SeldeVel
{
    static class Program
    {
        /// <summary>
        /// The program starts with the QSL Printer window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new QSL_Printer_Form());
        }
    }
}
