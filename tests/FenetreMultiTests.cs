/*
 * UI tests for the main updater window, run with the Serveur fixture. Each test prepares a working
 * directory with Outils.Repertoire, builds the window, and drives it through its getters or by
 * control name. They cover the first-start language prompt, the update-available and up-to-date
 * answers, and installing packages in order. They also cover re-downloading from a chosen version,
 * the automatic update started for boot, a package missing on the mirror, a damaged config file,
 * and the English fallback for an unknown language.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MileZo.classes;
using Xunit;

namespace MileZo.Tests
{
    public class FenetreMultiTests : IClassFixture<Serveur>
    {
        /// <summary>
        /// Reads a control's text by its designer name, for labels that have no getter on the form.
        /// </summary>
        private static string Texte(Control parent, string nom)
        {
            return Outils.Controle<Control>(parent, nom).Text;
        }

        [Fact]
        public void PremierDemarrage_DemandeLaLangueEtLitLaConfig()
        {
            Outils.Repertoire(1, null);
            // Answers the language dialog that opens during construction by picking the second
            // entry, which the asserts below expect to be French.
            Outils.Repondre<DialogueLang>(d =>
            {
                Outils.Controle<ComboBox>(d, "comboLangue").SelectedIndex = 1;
                Outils.Controle<Button>(d, "btnOK").PerformClick();
            });

            FenetreMulti fen = new FenetreMulti();

            Assert.Contains("<language>fr</language>", File.ReadAllText("lang.xml"));
            Assert.Equal(1, Updater.version);
            Assert.Equal("Mettre à jour", fen.getbtnUpdate().Text);
            Assert.Equal("Une nouvelle mise à jour est disponible.", Texte(fen, "labMessage"));
            Assert.Equal("Taille de la mise à jour : 0 Mo", Texte(fen, "labTaille"));
        }

        [Fact]
        public void ReponsesDuServeur_MiseAJourDisponibleOuNon()
        {
            Outils.Repertoire(0);
            FenetreMulti fen = new FenetreMulti();
            Assert.Equal("A new update is available.", Texte(fen, "labMessage"));
            Assert.Equal("Size of the update: 1 MB", Texte(fen, "labTaille"));
            Assert.Equal(new object[] { "0", "1" }, new System.Collections.ArrayList(fen.getComboReDL().Items).ToArray());
            Assert.True(fen.getbtnUpdate().Enabled);

            Outils.Repertoire(2);
            fen = new FenetreMulti();
            Assert.Equal("Your mod is up to date.", Texte(fen, "labMessage"));
            Assert.False(fen.getbtnUpdate().Enabled);
        }

        [Fact]
        public void MiseAJour_InstalleLesPaquetagesEtMonteLaVersion()
        {
            Outils.Repertoire(0);
            FenetreMulti fen = new FenetreMulti();
            fen.Show();

            // The asserts that follow rely on the update having finished by the time PerformClick
            // returns.
            fen.getbtnUpdate().PerformClick();
            fen.Hide();

            Assert.True(File.Exists(Outils.Mods("maps/carte_1.txt")));
            Assert.True(File.Exists(Outils.Mods("maps/carte_2.txt")));
            Assert.Empty(Directory.GetFiles(Outils.Mods("temp_updater")));
            // After packages 1 and 2, the config records version 2, and the updater number stays
            // 1.
            Assert.Equal("<config><version>2</version><updater>1</updater></config>", File.ReadAllText("config.xml"));
            Assert.True(fen.getbtnUpdate().Enabled);
        }

        [Fact]
        public void Retelechargement_DepuisLaVersionChoisie()
        {
            Outils.Repertoire(2);
            FenetreMulti fen = new FenetreMulti();
            fen.Show();

            // Index 1 holds version 1, so only package 2 is fetched again and carte_1 must stay
            // absent.
            fen.getComboReDL().SelectedIndex = 1;
            fen.getbtnReDL().PerformClick();
            fen.Hide();

            Assert.False(File.Exists(Outils.Mods("maps/carte_1.txt")));
            Assert.True(File.Exists(Outils.Mods("maps/carte_2.txt")));
            Assert.Equal(2, Updater.version);
        }

        [Fact]
        public void DemarrageBoot_LanceLaMiseAJourSansClic()
        {
            Outils.Repertoire(0);
            // This static flag is read in FenetreMulti_Shown. It is reset in finally so it cannot
            // carry over into other tests that share the static Updater state.
            Updater.estAutoUpdate = true;
            try
            {
                FenetreMulti fen = new FenetreMulti();
                fen.Show();
                // No click here, because the update starts from the Shown event, so the test polls
                // until the version reaches 2.
                Outils.Attendre(() => Updater.version == 2);
                fen.Hide();
            }
            finally
            {
                Updater.estAutoUpdate = false;
            }
            Assert.True(File.Exists(Outils.Mods("maps/carte_2.txt")));
            Assert.Contains("<version>2</version>", File.ReadAllText("config.xml"));
        }

        [Fact]
        public void PaquetageAbsent_MessageErreurEtVersionInchangee()
        {
            Outils.Repertoire(0);
            FenetreMulti fen = new FenetreMulti();
            string mirroir = Updater.urlMirroir;
            // Points the mirror at a folder with no packages, so the first download fails with a
            // 404. The original is restored in finally.
            Updater.urlMirroir = Updater.urlRepUpdater + "absent/";
            string message = null;
            // Captures the error dialog's text and closes it, so the test is not left waiting on
            // the dialog.
            Outils.Repondre<Dialogue>(d => { message = Texte(d, "labTexte"); d.Close(); });
            fen.Show();
            try
            {
                fen.getbtnUpdate().PerformClick();
            }
            finally
            {
                Updater.urlMirroir = mirroir;
                fen.Hide();
            }
            Assert.Equal("An error occurred during the update.", message);
            Assert.Contains("404", File.ReadAllText("log_erreur.txt"));
            // The version stays 0 because it only advances after a package has been extracted.
            Assert.Equal(0, Updater.version);
            Assert.True(fen.getbtnUpdate().Enabled);
        }

        [Fact]
        public void ConfigCorrompue_MessageEtConfigRecreee()
        {
            Outils.Repertoire(null);
            // Writes truncated XML, so reading the config fails.
            File.WriteAllText("config.xml", "<config><version>x");
            Updater.choixLang("en");
            // The rebuilt file is expected to hold this in-memory version, 3, rather than any
            // default.
            Updater.version = 3;
            string message = null;
            Outils.Repondre<Dialogue>(d => { message = Texte(d, "labTexte"); d.Close(); });

            Updater.lire_config();

            Assert.Equal("The configuration file is missing or damaged, it has been rebuilt.", message);
            Assert.Equal("<config><version>3</version><updater>1</updater></config>", File.ReadAllText("config.xml"));
        }

        [Fact]
        public void LangueInconnue_RetombeSurLAnglais()
        {
            Outils.Repertoire(null);
            // An unknown language code falls back to the English captions, as the MB lookup shows.
            Updater.choixLang("de");
            Assert.Equal("MB", Updater.rechercheLang("MB"));
            Updater.choixLang("fr");
            Assert.Equal("Mo", Updater.rechercheLang("MB"));
        }
    }
}
