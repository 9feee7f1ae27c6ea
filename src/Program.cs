/*
 * Starts the program: it flags an automatic update when "-boot" appears among the command-line
 * arguments, then runs FenetreMulti as the main window.
 */
using System;
using System.Windows.Forms;
using MileZo.classes;

namespace MileZo
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            try
            {
                // The array also holds the program path as its first element; "-boot" may appear
                // at any position.
                foreach (string arg in System.Environment.GetCommandLineArgs())
                {
                    if (arg == "-boot") //Sera utilisé pour l'auto-update
                    {
                        Updater.estAutoUpdate = true;
                    }
                }
            }
            catch
            {
                Updater.estAutoUpdate = false;
            }


            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FenetreMulti());
        }
    }
}
