/*
 * Downloads one community pack on a background thread and installs it. recupererPackage streams
 * the zip from urlPack into a temp_updater folder inside the mod folder. While it does, it reports
 * kilobytes and percent on the shared DialogPaquetage. It then extracts the zip into
 * ReperSourceMods, deletes it and hides the dialog. ExecuteThread is the thread entry point and
 * retries the whole download once before ending the process, so the dialog must already exist when
 * the thread starts.
 */
using System;
using System.Threading;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections;
using MileZo.classes;

namespace MileZo
{
    public class ThreadDownloadPackComm
    {
        private DialogPaquetage d;
        private string nomPack;
        private string urlPack;
        private int id;
        private System.Collections.ArrayList lesFichEffacer;
        private System.Collections.ArrayList lesUpdates;

        /// <summary>
        /// Only stores the arguments; nothing is fetched until ExecuteThread runs.
        /// </summary>
        public ThreadDownloadPackComm(DialogPaquetage d, string nomPack, string urlPack, int id)
        {
            try
            {
                this.d = d;
                this.urlPack = urlPack;
                this.nomPack = nomPack;
                this.id = id;
            }
            catch (Exception e)
            {
                Updater.ecrire_log_erreur(e.ToString());
            }
        }

        public void ExecuteThread()
        {
            try
            {
                // A first failure at any step, download or extraction, starts the whole package
                // over from the beginning.
                recupererPackage();                

            }
            catch
            {
                try
                {
                    recupererPackage();
                }
                catch (Exception e)
                {
                    // After the second failure the user is told, the error is logged and the
                    // process ends with exit code 0.
                    Updater.affich_message(Updater.rechercheLang("ImpoPack"));
                    Updater.ecrire_log_erreur(e.ToString());
                    Environment.Exit(0);
                }
            }
            
        }

        private void DecompresserFichier(string fichier)
        {
            FastZip monZip = new FastZip();
            // Entries land under ReperSourceMods at the paths stored inside the archive, so the
            // zip itself decides which subfolders it fills.
            monZip.ExtractZip(fichier, Updater.ReperSourceMods, "");
        }

        private void recupererPackage()
        {
            // The temp folder sits inside the mod folder, and the zip is saved there as
            // packcomm_<id>.zip, so packs with different ids get different files.
            string path = Updater.ReperSourceMods + "/" + Updater.nomRepertoireMod + "/";
            //on creer un rep updates
            String reperUpdate = path + "/temp_updater/";

            //on creer le repertoire temporaire
            DirectoryInfo dir = new DirectoryInfo(reperUpdate);
            try
            {
                dir.Create();
            }
            catch (Exception e)
            {
                Updater.affich_message(e.ToString());
                Updater.ecrire_log_erreur(e.ToString());
                Environment.Exit(0);
            }


            d.setLabTexte(Updater.rechercheLang("PackDL") + " " + nomPack);
            d.setPourcentage(0);
            d.setLabKo("");
            Thread.Sleep(500);

            // on cree un instancde FileStream et on l'ouvre pour ecrire a l'interieur
            // (using le ferme aussi en cas d'erreur, pour que le nouvel essai puisse le recréer)
            using (FileStream fs = new FileStream(reperUpdate + "packcomm_"+id+".zip", FileMode.Create))
            {
                // la requete http
                WebRequest req = WebRequest.Create(urlPack);
                //on reçoit la requete
                WebResponse response = req.GetResponse();
            
                //on cree un stream
                Stream Stream = response.GetResponseStream();
            
                //on cree un buffer
                byte[] buffer = new byte[1024];
            
                //nombre d'octets lus
                int bytesread = 0;
                double dataRead = 0;
                double dataTotal = response.ContentLength;
                double pourcentage = 0;
                d.Update();
            
                while ((bytesread = Stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fs.Write(buffer, 0, bytesread);
                    // dataRead counts kilobytes as a fraction, and the percentage converts them
                    // back to bytes. For example, 512 KB read of a 2,097,152-byte pack gives
                    // 512*1024/2097152*100 = 25.
                    dataRead += bytesread / 1024.0;
                    d.setLabKo((int)dataRead + " " + Updater.rechercheLang("KB"));
                
                    //sans taille annoncée (ContentLength vaut -1), la barre reste à 0
                    pourcentage = dataTotal > 0 ? dataRead * 1024 / dataTotal * 100 : 0;
                    d.setPourcentage(pourcentage);
                    // Update repaints the dialog at once, so the new text and bar show while the
                    // loop is still running.
                    d.Update();
                
                }
            
                Stream.Close();
                fs.Close();
                response.Close();
            }
            d.setLabKo(Updater.rechercheLang("Decompressing"));
            d.Update();
            
            DecompresserFichier(reperUpdate + "packcomm_" + id + ".zip");
            
            d.setLabKo(Updater.rechercheLang("Cleaning"));
            d.Update();
            System.IO.File.Delete(reperUpdate + "packcomm_" + id + ".zip");
            
            // If the dialog was opened with ShowDialog, hiding it ends that call and the code that
            // opened it resumes.
            d.Hide();
        }

    }
}
