using System;
namespace ConstruitMot
{
    // Un dé de lettre dans le boggle. N'existe que dans cet assembly => internal.
    internal class DéLettre
    {
        int pos;
        char[] lettre = new char[6];
        Random rand;

        // constructeur
        public DéLettre(char[] lettres)
        {
            // Each die seeds from the current millisecond, so dice created within the same
            // millisecond roll identically.
            rand = new Random(System.DateTime.Now.Millisecond);
            for (int i = 0; i < lettres.Length; i++)
            {
                lettre[i] = lettres[i];
            }
            Mélange();
        }

        // Secoue les dés pour en faire sortir un
        public void Mélange()
        {
            pos = rand.Next(6);
        }

        // accès à la face du dé
        public char FaceVisible
        {
            get { return lettre[pos]; }
        }
    }
}
