/*
 * Runs one hangman round on a random dictionary word whose length follows the difficulty. The word
 * is stored in upper case, and trouvees marks which of its positions have been revealed. Propose
 * reveals matching positions or counts a miss, and Mot renders the masked word from that state.
 * Gagne and Perdu are read from the same state and stay independent of each other.
 */
using System;
using Dico;

namespace Pendu
{
    public class Partie
    {
        string mot;
        bool[] trouvees;
        int erreurs;

        // Constructeur
        public Partie(Difficulte niveau,IDictionnaire dictionnaire)
        {
            // MOYEN keeps the default of 10 letters; FACILE uses 6 and DIFFICILE 14.
            int lettres = 10;
            switch (niveau)
            {
                case Difficulte.FACILE:
                    lettres = 6;
                    break;
                case Difficulte.MOYEN:
                    break;
                case Difficulte.DIFFICILE:
                    lettres = 14;
                    break;
            }
            // DonneMotAleatoire keeps only words of exactly this length, so each trouvees slot
            // matches one character of the word.
            mot = dictionnaire.DonneMotAleatoire(lettres).ToUpper();
            trouvees = new bool[lettres];
            for (int i=0;i<lettres;i++)
            {
                trouvees[i] = false;
            }
            erreurs = 0;
        }

        public string Mot
        {
            // Each position is followed by a space. For example, "CHAT" with only A found gives "_
            // _ A _ ".
            get {
                string motAffiche = "";
                for (int i=0;i<mot.Length;i++)
                {
                    if (trouvees[i])
                    {
                        motAffiche += mot[i];
                    }
                    else
                    {
                        motAffiche += "_";
                    }
                    motAffiche += " ";
                }
                return motAffiche;
            }
        }

        // Proposition d'une lettre
        public bool Propose(char lettre)
        {
            bool existe = false;
            // Every occurrence is revealed, so E in "ELEVE" uncovers three slots. Only an
            // upper-case letter can match, since the word was uppercased.
            for (int i=0;i<mot.Length;i++)
            {
                if (mot[i]==lettre)
                {
                    existe = true;
                    trouvees[i] = true;
                }
            }
            if (!existe)
            {
                erreurs++;
            }
            return existe;
        }

        public int Erreurs
        {
            get { return erreurs; }
        }

        public bool Perdu
        {
            // A round is lost at ten misses, and Propose still accepts letters after a win or a
            // loss.
            get { return erreurs >= 10; }
        }

        public bool Gagne
        {
            get
            {
                bool fini = true;
                foreach (bool b in trouvees)
                {
                    if (!b)
                    {
                        fini = false;
                        break;
                    }
                }
                return fini;
            }
        }

        // Code de triche pour le débuggage
        public string MotCache
        {
            get { return mot; }
        }


    }
}
