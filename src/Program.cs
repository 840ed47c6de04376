/*
 * Starts the Windows Forms app: it turns on visual styles, makes controls draw text with GDI by
 * default, and runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace lorvimex
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            Application.Run( new MainForm() );
        }
    }
}
