using System;
using System.IO;
using Plateforme;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms garde l'application courante et la messagerie en statique
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jeu2Mots.Tests
{
    /// <summary>
    /// Joue l'application sur la plateforme de console comme un joueur qui tape ses commandes.
    /// </summary>
    static class Joueur
    {
        // Démarre l'App ; perso.dic va dans le dossier donné, sinon dans un dossier neuf
        public static Hote Demarrer(StringWriter sortie, string dossier = null)
        {
            dossier = dossier ?? Directory.CreateTempSubdirectory("jeu2mots").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dossier);
            return new Hote(sortie);
        }

        // Touche la vue qui porte ce texte
        public static void Toucher(this Hote hote, string texte)
        {
            int n = hote.Vues.FindIndex(v => (v as Button)?.Text == texte || (v as Label)?.Text == texte);
            Assert.True(n >= 0, texte);
            hote.Executer(n.ToString());
        }

        // Touche la vue donnée, ou tape texte dedans
        public static void Toucher(this Hote hote, View vue, string texte = "")
        {
            hote.Executer(hote.Vues.IndexOf(vue) + " " + texte);
        }
    }
}
