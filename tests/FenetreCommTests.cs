/*
 * UI tests for the community window, run with the Serveur fixture. Each test opens the main
 * window, clicks its community link and waits until the pack list is filled. The tests check the
 * listed columns and the switch back to the main window. They also check the detail labels and
 * thumbnail shown on selection, and that a downloaded pack is extracted into the mods folder and
 * its zip removed. A final test checks that a download whose first connection is dropped still
 * completes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using MileZo.classes;
using Xunit;

namespace MileZo.Tests
{
    public class FenetreCommTests : IClassFixture<Serveur>
    {
        private static void Cliquer(Control lien)
        {
            // LinkLabel has no PerformClick, so the protected OnClick is called by reflection to
            // raise the Click event the handlers are wired to.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lien, new object[] { EventArgs.Empty });
        }

        /// <summary>La fenêtre de la communauté, ouverte comme l'utilisateur le fait depuis la fenêtre principale.</summary>
        private static FenetreComm Ouvrir()
        {
            Outils.Repertoire(2);
            FenetreMulti fen = new FenetreMulti();
            fen.Show();
            Cliquer(fen.getlienCommunaute());
            FenetreComm comm = Updater.laFenetreComm;
            // The list may still be empty when the click returns, so this polls until the first
            // item appears.
            Outils.Attendre(() => comm.listComm.Items.Count > 0);
            return comm;
        }

        [Fact]
        public void PacksListesDepuisLeServeur_EtRetourALaMiseAJour()
        {
            FenetreComm comm = Ouvrir();

            Assert.False(Updater.laFenetreMulti.Visible);
            Assert.Equal(2, comm.listComm.Items.Count);
            // Each row holds the name, the rating drawn as dots, the type, and a mark that is
            // empty for the second pack.
            string[] premier = { "Canyon Rouge", "●●●", "Map", "New" };
            string[] second = { "Textures HD", "●●", "Skin", "" };
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(premier[i], comm.listComm.Items[0].SubItems[i].Text);
                Assert.Equal(second[i], comm.listComm.Items[1].SubItems[i].Text);
            }

            Cliquer(Outils.Controle<LinkLabel>(comm, "lienMAJ"));
            Assert.True(Updater.laFenetreMulti.Visible);
            Assert.False(comm.Visible);
            Updater.laFenetreMulti.Hide();
        }

        [Fact]
        public void Selection_AfficheLeDetailEtLaMiniature()
        {
            FenetreComm comm = Ouvrir();
            PictureBox image = Outils.Controle<PictureBox>(comm, "imgScreen");

            // The red channel of the top-left pixel tells which image is shown, so the wait can
            // detect when the second pack's thumbnail has replaced the previous one.
            Func<int> rouge = () => ((System.Drawing.Bitmap)image.BackgroundImage).GetPixel(0, 0).R;

            comm.listComm.Items[1].Selected = true;
            // The thumbnail arrives from a worker thread, hence the wait before checking the
            // labels.
            Outils.Attendre(() => rouge() == 120);

            Assert.Equal("Author: Lyse", Outils.Controle<Label>(comm, "labAuteur").Text);
            Assert.Equal("Rating: 2/4", Outils.Controle<Label>(comm, "labNote").Text);
            Assert.Equal("Des textures en haute définition pour les véhicules.", Outils.Controle<Label>(comm, "labDesc").Text);
            Assert.Equal(120, rouge());
            comm.Hide();
        }

        [Fact]
        public void Telechargement_DecompresseLePackDansLesMods()
        {
            FenetreComm comm = Ouvrir();
            comm.listComm.Items[0].Selected = true;

            Outils.Controle<Button>(comm, "btnDL").PerformClick();

            Assert.True(File.Exists(Outils.Mods("maps/canyon_rouge.dat")));
            // The temporary zip must be gone once its contents are extracted.
            Assert.False(File.Exists(Outils.Mods("temp_updater/packcomm_1.zip")));
            comm.Hide();
        }

        [Fact]
        public void Telechargement_RepriseApresUneCoupure()
        {
            FenetreComm comm = Ouvrir();
            PackComm pc = (PackComm)comm.lesPackages[0];
            // The real pack bytes are fetched first, so the local listener below can return them
            // unchanged.
            byte[] pack = new WebClient().DownloadData(pc.urlDownload);
            //la premiere demande est coupée, la seconde reçoit le pack
            TcpListener serveur = new TcpListener(IPAddress.Loopback, 0);
            serveur.Start();
            new Thread(() =>
            {
                // The first connection is accepted and closed at once, so the first download
                // attempt fails.
                serveur.AcceptTcpClient().Close();
                using (TcpClient client = serveur.AcceptTcpClient())
                {
                    NetworkStream flux = client.GetStream();
                    // The request is read and ignored, then answered with a minimal HTTP/1.0
                    // response whose length matches the pack exactly.
                    flux.Read(new byte[4096], 0, 4096);
                    byte[] entete = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + pack.Length + "\r\n\r\n");
                    flux.Write(entete, 0, entete.Length);
                    flux.Write(pack, 0, pack.Length);
                }
            }) { IsBackground = true }.Start();
            // Points the selected pack at the local listener. Port 0 at creation lets the system
            // pick a free port, which is read back here.
            pc.urlDownload = "http://127.0.0.1:" + ((IPEndPoint)serveur.LocalEndpoint).Port + "/pack.zip";
            comm.listComm.Items[0].Selected = true;

            Outils.Controle<Button>(comm, "btnDL").PerformClick();

            // The extracted map proves the second attempt downloaded and unpacked the pack after
            // the dropped connection.
            Assert.True(File.Exists(Outils.Mods("maps/canyon_rouge.dat")));
            serveur.Stop();
            comm.Hide();
        }
    }
}
