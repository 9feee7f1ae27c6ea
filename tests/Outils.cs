/*
 * Test helpers that let MileZo tests run against a local Python stub server and drive WinForms
 * dialogs. Serveur finds the stubs directory, starts the stub on a free loopback port, and points
 * the default web proxy at it. The proxy is process-wide, so the assembly disables parallel test
 * runs. Outils builds a fresh working directory, answers dialogs from a background thread, finds
 * controls by name and waits on conditions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MileZo.classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MileZo.Tests
{
    /// <summary>
    /// Démarre le serveur de remplacement (stubs/serveur.py) sur les données d'exemple ;
    /// les url du programme l'atteignent par le proxy.
    /// </summary>
    public class Serveur : IDisposable
    {
        private Process serveur;

        public Serveur()
        {
            string racine = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one level per pass from the test binaries until a directory holding stubs
            // appears; trimming the trailing slash makes GetDirectoryName drop a level instead of
            // only the separator.
            while (!Directory.Exists(Path.Combine(racine, "stubs")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd('/'));
            }
            // Binding to port 0 lets the system choose a free port, and the listener is stopped so
            // the stub can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo info = new ProcessStartInfo("python3", "stubs/serveur.py " + port + " stubs/donnees");
            info.WorkingDirectory = racine;
            info.UseShellExecute = false;
            serveur = Process.Start(info);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // Polls up to 100 times at 100 ms (about 10 seconds) until the stub accepts a
            // connection; on timeout the constructor still returns.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            serveur.Kill();
        }
    }

    public static class Outils
    {
        /// <summary>Un répertoire de travail neuf, avec les fichiers de langue et les fichiers donnés.</summary>
        public static void Repertoire(int? version, string langue = "en")
        {
            string source = AppDomain.CurrentDomain.BaseDirectory;
            // A new GUID per call keeps each test's directory separate.
            string rep = Path.Combine(Path.GetTempPath(), "milezo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(rep);
            File.Copy(Path.Combine(source, "en.resx"), Path.Combine(rep, "en.resx"));
            File.Copy(Path.Combine(source, "fr.resx"), Path.Combine(rep, "fr.resx"));
            // From here on, relative paths such as the config.xml written below resolve inside the
            // new directory.
            Environment.CurrentDirectory = rep;
            if (langue != null) Updater.ecrire_config(langue);
            if (version != null) File.WriteAllText("config.xml", "<config><version>" + version + "</version><updater>1</updater></config>");
        }

        /// <summary>Agit, depuis un autre thread, sur la première fenêtre de type T qui s'ouvre.</summary>
        public static void Repondre<T>(Action<T> action) where T : Form
        {
            new Thread(() =>
            {
                // Up to 200 checks at 100 ms (about 20 seconds), then gives up silently.
                for (int i = 0; i < 200; i++)
                {
                    Thread.Sleep(100);
                    // OpenForms can change while being enumerated, and the exception just moves on
                    // to the next check.
                    try
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f is T && f.Visible && f.IsHandleCreated)
                            {
                                // Invoke runs the action on the form's UI thread, and only the
                                // first matching form is handled.
                                f.Invoke(new MethodInvoker(() => action((T)f)));
                                return;
                            }
                        }
                    }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true }.Start();
        }

        public static T Controle<T>(Control parent, string nom) where T : Control
        {
            // Searches nested controls too; if nothing matches, indexing [0] throws.
            return (T)parent.Controls.Find(nom, true)[0];
        }

        public static void Attendre(Func<bool> condition)
        {
            // Pumps messages so the UI can progress, up to 100 rounds of 50 ms, and returns
            // without error on timeout.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static string Mods(string fichier)
        {
            return Path.Combine(Updater.ReperSourceMods, Updater.nomRepertoireMod, fichier);
        }
    }
}
