// Plateforme de console, stand-in d'Android ou d'iOS : lit les commandes du joueur sur
// l'entrée standard, une par ligne, jusqu'à « fin » ou la fin de l'entrée.
using System;

namespace Plateforme
{
    static class Program
    {
        static void Main()
        {
            var hote = new Hote(Console.Out);
            string commande;
            while ((commande = Console.ReadLine()) != null && hote.Executer(commande))
            {
            }
        }
    }
}
