/*
 * Plays the three games from the menu through the console host, reading letters and results off
 * the numbered views and the alerts written to the output. Expected answers are worked out
 * separately from the shipped word list, so each test checks the page against the dictionary
 * rather than against fixed words. Alerts are found by their "*** title ***" line, which the host
 * writes before the message and the button.
 */
using System.IO;
using System.Linq;
using Jeu2Mots.Ressources;
using Plateforme;
using Xamarin.Forms;
using Xunit;

namespace Jeu2Mots.Tests
{
    public class JeuxTests
    {
        static Hote Ouvrir(StringWriter sortie, string bouton)
        {
            var hote = Joueur.Demarrer(sortie);
            hote.Toucher(bouton);
            // Sans perso.dic, le menu a déjà montré son alerte
            sortie.GetStringBuilder().Clear();
            return hote;
        }

        [Fact]
        public void LeMotLePlusLong()
        {
            var dico = Joueur.Dico();
            var sortie = new StringWriter();
            var hote = Ouvrir(sortie, "Le mot le plus long");
            for (int partie = 0; partie < 2; partie++)
            {
                foreach (string tirage in new[] { Textes.Voyelle, Textes.Consonne, Textes.Consonne })
                {
                    for (int i = 0; i < 3; i++) hote.Toucher(tirage);
                }
                // The first four buttons are skipped and the next nine are the drawn letters;
                // three vowel draws and six consonant draws must fill all nine.
                string lettres = string.Concat(hote.Vues.OfType<Button>().Skip(4).Take(9).Select(b => b.Text)).ToLower();
                Assert.Equal(9, lettres.Count(char.IsLetter));
                // Chaque lettre du mot a été tirée au moins autant de fois
                bool Jouable(string m) => m.All(c => m.Count(x => x == c) <= lettres.Count(x => x == c));

                if (partie == 0)
                {
                    // Takes the first listed word the draw can spell, taps its letters in upper
                    // case as the tiles show them, and proposes it.
                    string mot = dico.Liste().First(Jouable);
                    foreach (char c in mot) hote.Toucher(char.ToUpper(c).ToString());
                    hote.Toucher(Textes.Proposer);
                    Assert.Contains("*** " + Textes.Bravo, sortie.ToString());
                }
                else hote.Toucher(Textes.Abandon);
                // After a win or after giving up, the last longest-word alert must name a playable
                // word with its definition on the next line, and no longer listed word may be
                // playable.
                string alerte = sortie.ToString().Split("*** " + Textes.MotPlusLong + " : ").Last();
                string plusLong = alerte.Split(' ')[0];
                Assert.StartsWith(plusLong + " ***\n" + dico.Definition(plusLong), alerte.Replace("\r", ""));
                Assert.True(Jouable(plusLong));
                Assert.DoesNotContain(dico.Liste(), m => m.Length > plusLong.Length && Jouable(m));
            }

            // Aucun mot ne s'écrit sans voyelle : la grille se remplit et la partie s'abandonne
            for (int i = 0; i < 9; i++) hote.Toucher(Textes.Consonne);
            hote.Toucher(Textes.Abandon);
            // With no word to show, the title keeps an empty word between the colon and the stars,
            // and the message line is empty.
            Assert.Contains("*** " + Textes.MotPlusLong + " :  ***\n\n[" + Textes.Fermer + "]", sortie.ToString().Replace("\r", ""));
        }

        [Fact]
        public void LePendu()
        {
            var sortie = new StringWriter();
            var hote = Ouvrir(sortie, "Le pendu");
            // The last label is the hidden word, written as one "_ " per letter, so ten pairs mean
            // a ten-letter word.
            Label mot() => hote.Vues.OfType<Label>().Last();
            Assert.Equal(string.Concat(Enumerable.Repeat("_ ", 10)), mot().Text);

            int erreurs = 0;
            // Letters are tried from A onward until an alert appears; an unchanged word counts as
            // an error, otherwise the letter must now be shown.
            for (char c = 'A'; !sortie.ToString().Contains("***"); c++)
            {
                string avant = mot().Text;
                hote.Toucher(c.ToString());
                if (mot().Text == avant) erreurs++;
                else Assert.Contains(c, mot().Text);
            }

            // Perdu à la dixième erreur, sinon gagné quand tout le mot est découvert
            string[] alerte = sortie.ToString().Replace("\r", "").Split('\n').SkipWhile(l => !l.StartsWith("***")).ToArray();
            bool perdu = mot().Text.Contains('_');
            Assert.Equal(perdu ? 10 : erreurs, erreurs);
            // On a loss the word is read from the alert title, ten letters after "*** Perdu "; on
            // a win it is the shown word without its spaces.
            string motCache = perdu ? alerte[0].Substring(("*** " + Textes.Perdu + " ").Length, 10) : mot().Text.Replace(" ", "");
            Assert.Equal(perdu ? "*** " + Textes.Perdu + " " + motCache + " ***" : "*** " + motCache + " - " + Textes.Bravo + " ***", alerte[0]);
            Assert.StartsWith(Joueur.Dico().Definition(motCache), string.Join("\n", alerte.Skip(1)));
            // Once the game ends every button after the first two is disabled.
            Assert.All(hote.Vues.OfType<Button>().Skip(2), b => Assert.False(b.IsEnabled));
        }

        [Fact]
        public void LaConstructionDeMot()
        {
            var dico = Joueur.Dico();
            var sortie = new StringWriter();
            var hote = Ouvrir(sortie, "Construction de mot");
            // The host lists a Grid's children by row then column, so index i here is the cell row
            // * 4 + column that Joueur.Chemin counts in.
            Button[] grille() => hote.Vues.OfType<Button>().Skip(5).ToArray();
            while (hote.Vues.OfType<Label>().ElementAt(3).Text == "0") hote.Toucher(Textes.Tirage);
            // The fourth label holds the number of possible words; the draw is repeated until it
            // is not zero, so a word surely exists.
            int possibles = int.Parse(hote.Vues.OfType<Label>().ElementAt(3).Text);
            Assert.Equal(16, grille().Length);
            string lettres = string.Concat(grille().Select(b => b.Text)).ToLower();

            string mot = dico.Liste().First(m => m.Length > 2 && Joueur.Chemin(lettres, m) != null);
            foreach (int i in Joueur.Chemin(lettres, mot)) hote.Toucher(grille()[i]);
            hote.Toucher(Textes.Proposer);
            // After one good word the second label reads 1 and the fifth shows the word in upper
            // case.
            Assert.Equal("1", hote.Vues.OfType<Label>().ElementAt(1).Text);
            Assert.Equal(mot.ToUpper(), hote.Vues.OfType<Label>().ElementAt(4).Text);

            // A single letter is proposed and must be refused.
            hote.Toucher(grille()[0]);
            hote.Toucher(Textes.Proposer);
            Assert.Contains("*** " + Textes.Erreur + " ***\n" + Textes.MotNonValable, sortie.ToString().Replace("\r", ""));

            hote.Toucher(Textes.Solution);
            var solutions = hote.Vues.OfType<Label>().Skip(4).ToList();
            // The solution adds one label per possible word after the first four labels, and
            // tapping one shows its definition.
            Assert.Equal(possibles, solutions.Count);
            hote.Toucher(solutions[0]);
            Assert.Contains("*** " + solutions[0].Text + " ***\n" + dico.Definition(solutions[0].Text), sortie.ToString().Replace("\r", ""));
        }
    }
}
