/*
 * Opens each of the four menu entries by its button text, checks the page now on top of the
 * navigation stack, and goes back with the host's "retour" command, which must bring MainPage
 * back.
 */
using System;
using System.IO;
using Xunit;

namespace Jeu2Mots.Tests
{
    public class MenuTests
    {
        [Fact]
        public void LeMenuOuvreLesQuatrePages()
        {
            var hote = Joueur.Demarrer(new StringWriter());
            Assert.IsType<MainPage>(hote.PageCourante);

            var pages = new (string, Type)[]
            {
                ("Le mot le plus long", typeof(PageMotLong)),
                ("Le pendu", typeof(PagePendu)),
                ("Construction de mot", typeof(PageBoogle)),
                ("Gestion du dictionnaire", typeof(PageDico)),
            };
            foreach (var (bouton, page) in pages)
            {
                hote.Toucher(bouton);
                Assert.IsType(page, hote.PageCourante);
                hote.Executer("retour");
                Assert.IsType<MainPage>(hote.PageCourante);
            }
        }
    }
}
