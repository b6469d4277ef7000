/*
 * Tests the game engines without pages: the letter grid (Boggle), the longest-word draw (MotLong)
 * and hangman (Partie). The grid test compares the engine's findable words with a brute-force
 * search by Joueur.Chemin over the same 16 letters; the other tests use small hand-made
 * dictionaries so each expected word is the only one possible.
 */
using System;
using System.Linq;
using ConstruitMot;
using Jeu2Mots.Ressources;
using MotPlusLong;
using Pendu;
using Xunit;

namespace Jeu2Mots.Tests
{
    public class MoteursTests
    {
        [Fact]
        public void LaGrilleTrouveExactementLesMotsTracesParDesDesVoisinsNonUtilises()
        {
            var dico = Joueur.Dico();
            var jeu = new Boggle(dico);
            for (int partie = 0; partie < 20; partie++)
            {
                jeu.Initialise();
                string grille = string.Concat(Enumerable.Range(0, 16).Select(d => jeu.Lettre(d / 4, d % 4)));
                // A word counts when it has over two letters and a path of adjacent, unrepeated
                // cells spells it; Distinct and sorting make the comparison ignore order and
                // repeats.
                var attendus = dico.Liste().Where(m => m.Length > 2 && Joueur.Chemin(grille, m) != null).Distinct().OrderBy(m => m);
                Assert.Equal(attendus, jeu.MotsPossibles.OrderBy(m => m));
                Assert.Equal(jeu.MotsPossibles.Sum(jeu.Points), jeu.TotalPoints);
                Assert.All(jeu.MotsPossibles, m => Assert.True(jeu.TesteMot(m.ToUpper())));
            }
            Assert.False(jeu.TesteMot("xyz"));
        }

        [Fact]
        public void LesPointsSuiventLaLongueurDuMot()
        {
            var jeu = new Boggle(Joueur.Charger("a,A\n"));
            // Points by length: 2 letters give 0, 3 and 4 give 1, 5 gives 2, 6 gives 3, 7 gives 5,
            // and 8 or 10 give 8.
            Assert.Equal(new[] { 0, 1, 1, 2, 3, 5, 8, 8 }, new[] { "le", "mer", "mare", "arbre", "marine", "matelot", "marmotte", "maintenant" }.Select(jeu.Points));
        }

        [Fact]
        public void LeTirageSArreteANeufLettres()
        {
            // Every letter is a one-letter word, so nothing longer is playable until a personal
            // word is added.
            var dico = Joueur.Charger(string.Join("\n", "abcdefghijklmnopqrstuvwxyz".Select(c => c + ",Lettre")) + "\n");
            var jeu = new MotLong(dico);
            // Avant le début d'une partie, les réserves sont vides
            Assert.Equal(Textes.PlusDeLettres, Assert.Throws<Exception>(() => jeu.TireVoyelle()).Message);

            jeu.DebutPartie();
            string lettres = "";
            for (int i = 0; i < 4; i++) lettres += jeu.TireVoyelle();
            for (int i = 0; i < 4; i++) lettres += jeu.TireConsonne();
            Assert.All(lettres.Substring(0, 4), c => Assert.Contains(c, "aeiouy"));
            Assert.All(lettres.Substring(4), c => Assert.DoesNotContain(c, "aeiouy"));
            // Eight draws leave the game not ready; the ninth letter makes it ready and a tenth
            // throws TropDeLettres.
            Assert.False(jeu.PartiePrete);

            // Le plus long mot jouable du tirage
            dico.AjoutePerso(lettres, "Tirage");
            lettres += jeu.TireConsonne();
            Assert.True(jeu.PartiePrete);
            // The eight letters drawn first, added as a personal word, are then the longest
            // playable word.
            Assert.Equal(lettres.Substring(0, 8), jeu.MotLePlusLong);
            Assert.Equal(Textes.TropDeLettres, Assert.Throws<Exception>(() => jeu.TireConsonne()).Message);

            // Une lettre ne sert pas plus de fois qu'elle n'a été tirée
            char c0 = lettres[0];
            // A word of the first letter repeated exactly as often as it was drawn is accepted, in
            // upper case too; one more copy is not.
            string repetee = new string(c0, lettres.Count(c => c == c0));
            dico.AjoutePerso(repetee, "Autant");
            dico.AjoutePerso(repetee + c0, "Une de trop");
            Assert.True(jeu.Teste(repetee.ToUpper()));
            Assert.False(jeu.Teste(repetee + c0));
            Assert.False(jeu.Teste("zzzzzzzzzz"));

            // Seul un mot valable gagne et marque dix points par lettre ; une nouvelle partie repart de zéro
            Assert.False(jeu.Propose("zzzzzzzzzz"));
            // A wrong proposal loses with no score; the eight-letter word wins 8 × 10 = 80 points.
            Assert.Equal((false, true, 0), (jeu.Gagnee, jeu.Perdue, jeu.Score));
            Assert.False(jeu.Propose(lettres.Substring(0, 7)));
            Assert.True(jeu.Propose(lettres.Substring(0, 8)));
            Assert.Equal((true, false, 80), (jeu.Gagnee, jeu.Perdue, jeu.Score));
            jeu.DebutPartie();
            Assert.Equal((false, 0), (jeu.Gagnee, jeu.Score));
        }

        [Fact]
        public void LePenduRevèleLesLettresEtCompteLesErreurs()
        {
            var dico = Joueur.Charger("maison,Abri\nordinateur,Machine\nextraordinaire,Rare\n");
            // In this dictionary each difficulty gives its own word: six letters for FACILE, ten
            // for MOYEN, fourteen for DIFFICILE.
            Assert.Equal("MAISON", new Partie(Difficulte.FACILE, dico).MotCache);
            Assert.Equal("EXTRAORDINAIRE", new Partie(Difficulte.DIFFICILE, dico).MotCache);

            var partie = new Partie(Difficulte.MOYEN, dico);
            Assert.Equal("ORDINATEUR", partie.MotCache);
            Assert.True(partie.Propose('R'));
            // Mot shows each found letter or an underscore, each followed by a space, so R appears
            // at both of its places.
            Assert.Equal("_ R _ _ _ _ _ _ _ R ", partie.Mot);
            Assert.False(partie.Propose('Z'));
            // A wrong letter tried again counts as a second error.
            Assert.False(partie.Propose('Z'));
            Assert.Equal(2, partie.Erreurs);
            foreach (char c in "ODINATEU") partie.Propose(c);
            Assert.True(partie.Gagne);
            Assert.False(partie.Perdu);

            partie = new Partie(Difficulte.MOYEN, dico);
            for (int i = 0; i < 9; i++) partie.Propose('Q');
            // Nine errors still leave the game going; the tenth loses it.
            Assert.False(partie.Perdu);
            partie.Propose('Q');
            Assert.True(partie.Perdu);
            Assert.False(partie.Gagne);
        }
    }
}
