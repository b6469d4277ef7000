/*
 * Checks the dictionary engine directly, loaded from "word,definition" lines by Joueur.Charger
 * rather than through the pages. The tests pin down how words are normalised, which lines are
 * skipped on loading, prefix and letter searches, random picks by length, and how personal words
 * and definitions sit over the loaded ones.
 */
using System.IO;
using System.Threading.Tasks;
using Dico;
using Xunit;

namespace Jeu2Mots.Tests
{
    public class DictionnaireTests
    {
        [Fact]
        public void UnMotPersoRetireNEstPlusJouableSaufSIlEstAuDictionnaire()
        {
            var dico = Joueur.Charger("maison,Bâtiment\nmer,Eau salée\n");
            dico.AjoutePerso("Zèbre", "Rayé");
            dico.AjoutePerso("Maison", "Chez moi");
            // Case and accents are folded, so the personal word Zèbre is found as zebre.
            Assert.True(dico.Contient("zebre"));

            dico.SupprimePerso(" ZÉBRE ");
            // Maison is also a loaded word: removing its personal copy leaves the loaded word and
            // its own definition.
            dico.SupprimePerso("MAISON");
            Assert.False(dico.Contient("zebre"));
            Assert.True(dico.Contient("maison"));
            Assert.Equal("Bâtiment", dico.Definition("maison"));
            Assert.Equal(0, dico.NombreMotsPerso);
            Assert.Throws<MotInconnu>(() => dico.SupprimePerso("zebre"));
        }

        [Fact]
        public void LArbreReconnaitLesMotsEtLeursDebuts()
        {
            var dico = Joueur.Charger("mer,Eau\nmerle,Oiseau\nmère,Maman\nmai,Mois\narc-en-ciel,Couleurs\nbon sens,Raison\n\nzoo,Parc\n");
            Assert.True(dico.Contient("merle"));
            Assert.True(dico.Contient("mere"));
            Assert.False(dico.Contient("merl"));
            Assert.False(dico.Contient("mers"));
            Assert.False(dico.Contient(""));
            Assert.False(dico.ContientDebut(""));
            Assert.True(dico.ContientDebut("merl"));
            Assert.False(dico.ContientDebut("mez"));
            // Les mots à tiret ou espace sont écartés, et la lecture s'arrête à la ligne vide
            Assert.False(dico.Contient("arc-en-ciel"));
            Assert.False(dico.Contient("zoo"));
            // Four words remain: mer, merle, mère and mai.
            Assert.Equal(4, dico.NombreMots);
            Assert.Equal(new[] { "mer", "merle", "mere" }, dico.MotsCommencantPar("me"));
            Assert.Empty(dico.MotsCommencantPar("z"));
        }

        [Fact]
        public void LesListesFiltrentParLettresEtLongueur()
        {
            var dico = Joueur.Charger("rame,Aviron\nmer,Eau\narme,Outil\nramer,Pagayer\n");
            dico.AjoutePerso("marre", "Assez");
            // MotsContenant keeps words holding at least these letters (mer has no a), personal
            // ones included; MotsContenantExact wants exactly the same letters as many times, so
            // ramer, with a second r, is out, and mmare matches nothing.
            Assert.Equal(new[] { "rame", "arme", "ramer", "marre" }, dico.MotsContenant("mar"));
            Assert.Equal(new[] { "rame", "arme" }, dico.MotsContenantExact("erma"));
            Assert.Empty(dico.MotsContenantExact("ermo"));
            Assert.Empty(dico.MotsContenantExact("mmare"));
            // mer is the only three-letter word, and the five-letter marre can never come from a
            // four-letter draw.
            Assert.Equal("mer", dico.DonneMotAleatoire(3));
            for (int i = 0; i < 20; i++) Assert.Contains(dico.DonneMotAleatoire(4), new[] { "rame", "arme" });
        }

        [Fact]
        public async Task LaDefinitionPersoPasseAvantCelleDuDictionnaire()
        {
            // The C# literal puts a backslash and an n in the line, which Definition gives back as
            // a line break; the comma inside the second definition does not come back.
            var dico = Joueur.Charger("été,Saison chaude\\nMoment\nmer,Eau, salée\n");
            // Sans mot perso, la sauvegarde n'écrit rien
            var flux = new MemoryStream();
            await dico.SauvePerso(flux);
            Assert.Empty(flux.ToArray());
            Assert.Equal("Saison chaude\nMoment", dico.Definition(" Été "));
            Assert.Equal("Eau salée", dico.Definition("mer"));
            dico.AjoutePerso("Mer", "Grande bleue");
            Assert.Equal("Grande bleue", dico.Definition("MER"));
            Assert.Throws<MotInconnu>(() => dico.Definition("terre"));
        }
    }
}
