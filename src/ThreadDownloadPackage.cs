/*
 * Brings the installed mod up to the server's version on a worker thread. It creates a temporary
 * folder and asks the server for its version. Then, for each missing number, it downloads that
 * numbered zip from the mirror, extracts it into the mods source folder, deletes the zip and saves
 * the new version in the config. Progress is written to the DialogPaquetage passed in. Any
 * exception stops the loop, shows a translated error and is logged, and the dialog is hidden
 * afterwards.
 */
using System;
using System.Threading;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using MileZo.classes;

namespace MileZo
{
    public class ThreadDownloadPackage
    {
        private DialogPaquetage d;

        public ThreadDownloadPackage(DialogPaquetage d)
        {
            this.d = d;
        }

        public void ExecuteThread()
        {
            try
            {
                recupererPackages();
            }
            catch (Exception e)
            {
                Updater.affich_message(Updater.rechercheLang("ErrorMAJ"));
                Updater.ecrire_log_erreur(e.ToString());
            }
            // Runs after a success and after a caught failure alike, so the progress dialog is
            // hidden either way.
            d.Hide();
        }

        private void recupererPackages()
        {
            //les paquetages sont téléchargés dans le meme repertoire temporaire que les packs de la communauté
            String reperUpdate = Updater.ReperSourceMods + "/" + Updater.nomRepertoireMod + "/temp_updater/";
            new DirectoryInfo(reperUpdate).Create();

            // The server version bounds the loop below. For example, installed 0 and server 2
            // fetch 1.zip then 2.zip, and when the versions are equal nothing is downloaded.
            int versionServeur = int.Parse(Updater.envoiInfoServeur("getVersion"));
            Thread.Sleep(500);

            //un paquetage par version, de la version installée à celle du serveur
            for (int numero = Updater.version + 1; numero <= versionServeur; numero++)
            {
                d.setLabTexte(Updater.rechercheLang("MAJDL") + " " + numero);
                d.setPourcentage(0);
                d.setLabKo("");

                string fichier = reperUpdate + numero + ".zip";
                Update maj;
                //using ferme le fichier aussi en cas d'erreur, pour qu'un nouvel essai puisse le recréer
                using (FileStream fs = new FileStream(fichier, FileMode.Create))
                {
                    WebResponse response = WebRequest.Create(Updater.urlMirroir + numero + ".zip").GetResponse();
                    Stream stream = response.GetResponseStream();
                    maj = new Update(numero, (int)response.ContentLength);

                    byte[] buffer = new byte[1024];
                    int bytesread = 0;
                    double dataRead = 0;
                    while ((bytesread = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fs.Write(buffer, 0, bytesread);
                        dataRead += bytesread;
                        d.setLabKo((int)(dataRead / 1024) + " " + Updater.rechercheLang("KB"));
                        // The percentage is only computed for a positive size. For example, 512 KB
                        // read of a 1024 KB package gives 50; otherwise it stays at 0.
                        d.setPourcentage(maj.taille > 0 ? dataRead / maj.taille * 100 : 0);
                        // Forces an immediate repaint, so the byte count and bar move while the
                        // package is still being read.
                        d.Update();
                    }

                    stream.Close();
                    response.Close();
                }
                // Each stage after the download replaces the byte count with a translated status
                // before the slow step begins.
                d.setLabKo(Updater.rechercheLang("Decompressing"));
                d.Update();

                new FastZip().ExtractZip(fichier, Updater.ReperSourceMods, "");

                d.setLabKo(Updater.rechercheLang("Cleaning"));
                d.Update();
                File.Delete(fichier);

                //la version installée avance à chaque paquetage
                Updater.version = maj.numero;
                Updater.ecrire_config(Updater.version, Updater.versionUpdater);
            }
        }
    }
}
