using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dico;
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

        // Touche la première vue active qui porte ce texte
        public static void Toucher(this Hote hote, string texte)
        {
            int n = hote.Vues.FindIndex(v => v.IsEnabled && ((v as Button)?.Text == texte || (v as Label)?.Text == texte));
            Assert.True(n >= 0, texte);
            hote.Executer(n.ToString());
        }

        // Touche la vue donnée, ou tape texte dedans
        public static void Toucher(this Hote hote, View vue, string texte = "")
        {
            hote.Executer(hote.Vues.IndexOf(vue) + " " + texte);
        }

        // La liste de mots livrée avec l'application
        public static DictionnaireTree Dico()
        {
            return Charger(typeof(MainPage).Assembly.GetManifestResourceStream("Jeu2Mots.Ressources.dico"));
        }

        // Un dictionnaire de ces lignes « mot,définition »
        public static DictionnaireTree Charger(string lignes)
        {
            return Charger(new MemoryStream(Encoding.UTF8.GetBytes(lignes)));
        }

        static DictionnaireTree Charger(Stream flux)
        {
            var dico = new DictionnaireTree();
            dico.ChargeDico(flux).Wait();
            return dico;
        }

        // Les cases (ligne * 4 + colonne) voisines et distinctes qui épellent mot dans la grille, ou null
        public static List<int> Chemin(string grille, string mot, List<int> chemin = null)
        {
            chemin = chemin ?? new List<int>();
            if (chemin.Count == mot.Length) return chemin;
            for (int i = 0; i < 16; i++)
            {
                int d = chemin.LastOrDefault();
                bool voisin = chemin.Count == 0 || (Math.Abs(i / 4 - d / 4) <= 1 && Math.Abs(i % 4 - d % 4) <= 1);
                if (voisin && !chemin.Contains(i) && grille[i] == mot[chemin.Count])
                {
                    var suite = Chemin(grille, mot, new List<int>(chemin) { i });
                    if (suite != null) return suite;
                }
            }
            return null;
        }
    }
}
