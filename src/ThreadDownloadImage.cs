/*
 * Downloads an image from a URL on a worker thread and shows it as the background of a PictureBox,
 * passing the assignment to the control's thread through Invoke. Failures are logged unless the
 * thread was being aborted.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using MileZo.classes;

namespace MileZo
{
    public class ThreadDownloadImage
    {
        private PictureBox image;
        private string url;

        public ThreadDownloadImage(PictureBox image, string url)
        {
            this.image = image;
            this.url = url;
        }

        public void ExecuteThread()
        {
            try
            {
                WebClient req = new WebClient();
                MemoryStream ms = new MemoryStream(req.DownloadData(url));
                req.Dispose();
                //en cas d'erreur, l'image d'attente reste affichée
                Image miniature = Image.FromStream(ms);
                // BackgroundImage must be set on the thread that owns the control, hence Invoke
                // rather than a direct assignment.
                image.Invoke(new MethodInvoker(delegate { image.BackgroundImage = miniature; }));
            }
            catch (Exception e)
            {
                //un téléchargement arrêté par une nouvelle sélection n'est pas une erreur
                if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0)
                {
                    Updater.ecrire_log_erreur(e.ToString());
                }
            }
        }
    }
}
