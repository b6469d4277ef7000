/*
 * Drives the dictionary page through the console host as a player would, typing into its fields
 * and tapping its image buttons. The helpers find views by type in the host's numbered list: the
 * only Entry holds the word, the only Editor holds the definition, and the last Label holds the
 * count of personal words. The test adds, looks up and removes a personal word, typed in changing
 * case, then starts the App again on the same folder to find the saved word.
 */
using System.IO;
using System.Linq;
using Plateforme;
using Xamarin.Forms;
using Xunit;

namespace Jeu2Mots.Tests
{
    public class DicoTests
    {
        static Hote OuvrirDico(StringWriter sortie, string dossier)
        {
            var hote = Joueur.Demarrer(sortie, dossier);
            hote.Toucher("Gestion du dictionnaire");
            Assert.IsType<PageDico>(hote.PageCourante);
            return hote;
        }

        static Entry Mot(Hote hote) => hote.Vues.OfType<Entry>().Single();
        static Editor Def(Hote hote) => hote.Vues.OfType<Editor>().Single();
        /// <summary>
        /// From the effects the test checks, ImageButton 0 looks a word up, 1 adds it as a personal
        /// word and 2 removes it.
        /// </summary>
        static ImageButton Bouton(Hote hote, int n) => hote.Vues.OfType<ImageButton>().ElementAt(n);
        static string NombrePerso(Hote hote) => hote.Vues.OfType<Label>().Last().Text;

        [Fact]
        public void UnMotPersoSAjouteSeChercheSeRetireEtRevientAuDemarrage()
        {
            string dossier = Directory.CreateTempSubdirectory("jeu2mots").FullName;
            var sortie = new StringWriter();
            var hote = OuvrirDico(sortie, dossier);

            hote.Toucher(Mot(hote), "Zorglub");
            hote.Toucher(Def(hote), "Savant\nfou");
            hote.Toucher(Bouton(hote, 1));
            Assert.Equal("1", NombrePerso(hote));
            // The definition is overwritten before the lookup, so the next assertion shows the
            // stored text being put back into the editor.
            hote.Toucher(Def(hote), "autre");
            hote.Toucher(Bouton(hote, 0));
            Assert.Equal("Savant\nfou", Def(hote).Text);

            hote.Toucher(Mot(hote), "ZORGLUB");
            hote.Toucher(Bouton(hote, 2));
            Assert.Contains("a été supprimé du dictionnaire personnel", sortie.ToString());
            Assert.Equal("0", NombrePerso(hote));
            hote.Toucher(Bouton(hote, 0));
            Assert.Contains("Le mot ZORGLUB n'existe pas dans le dictionnaire", sortie.ToString());

            // Un mot absent, puis une entrée vide, ne retirent rien
            hote.Toucher(Bouton(hote, 2));
            Assert.Contains("n'existe pas dans le dictionnaire personnel", sortie.ToString());
            hote.Toucher(Mot(hote), "");
            hote.Toucher(Bouton(hote, 2));
            Assert.Equal("0", NombrePerso(hote));

            hote.Toucher(Mot(hote), "Zorglub");
            hote.Toucher(Bouton(hote, 1));
            // The same folder makes the new App read the file the first run saved, and a new
            // StringWriter keeps the earlier messages out.
            var relance = OuvrirDico(new StringWriter(), dossier);
            Assert.Equal("1", NombrePerso(relance));
            relance.Toucher(Mot(relance), "zorglub");
            relance.Toucher(Bouton(relance, 0));
            Assert.Equal("Savant\nfou", Def(relance).Text);
        }
    }
}
