using System;
using System.Collections.Generic;
using Dico;
using System.Linq;

namespace ConstruitMot
{
    /// <summary>
    /// Letter-dice grid: 16 dice in a 4x4 grid, all dictionary words that can be traced are found
    /// and scored.
    /// </summary>
    public class Boggle
    {
        // Choix du mode de jeu
        public enum ModeJeu
        {
            Variante,Standard
        }

        // Mode de jeu actuel
        ModeJeu mode = ModeJeu.Standard;

        public bool ModeStandard
        {
            get { return mode == ModeJeu.Standard; }
            // Setting false does nothing; only setting the other mode changes it.
            set { if (value) mode = ModeJeu.Standard; }
        }

        public bool ModeVariante
        {
            get { return mode == ModeJeu.Variante; }
            set { if (value) mode = ModeJeu.Variante; }
        }

        // Dés
        DeLettre[] des = new DeLettre[16];

        // Pour dire si un dé a déjà été utilisé
        bool[] utilise = new bool[16];

        // Mots possibles récupérés du jeu
        HashSet<string> motsPossibles = new HashSet<string>();

        // Accès aux mots possibles
        public string[] MotsPossibles
        {
            get { return motsPossibles.ToArray(); }
        }

        public int NombreSolutions
        {
            get { return motsPossibles.Count; }
        }

        // Dictionnaire
        IDictionnaire dico;

        public int TotalPoints
        {
            get
            {
                int total = 0;
                foreach (string mot in motsPossibles)
                {
                    total += Points(mot);
                }
                return total;
            }
        }

        // constructeur
        public Boggle(IDictionnaire d)
        {
            dico = d;

            // Intialisation des dés
            char[,] lettres = { { 'e', 't', 'u', 'k', 'n', 'o' },
                { 'e', 'v', 'g', 't', 'i', 'n' },
                { 'd', 'e', 'c', 'a', 'm', 'p' },
                { 'i', 'e', 'l', 'r', 'u', 'w' },
                { 'e', 'h', 'i', 'f', 's', 'e' },
                { 'r', 'e', 'c', 'a', 'l', 's' }, 
                { 'e', 'n', 't', 'd', 'o', 's' }, 
                { 'o', 'f', 'x', 'r', 'i', 'a' }, 
                { 'n', 'a', 'v', 'e', 'd', 'z' }, 
                { 'e', 'i', 'o', 'a', 't', 'a' }, 
                { 'g', 'l', 'e', 'n', 'y', 'u' },  
                { 'b', 'm', 'a', 'q', 'j', 'o' },  
                { 't', 'l', 'i', 'b', 'r', 'a' }, 
                { 's', 'p', 'u', 'l', 't', 'e' }, 
                { 'a', 'i', 'm', 's', 'o', 'r' }, 
                { 'e', 'n', 'h', 'r', 'i', 's' } };

            for (int i =0;i<16;i++)
            {
                char[] faces = new char[6];
                for (int j=0;j<6;j++)
                {
                    // Each row of the table gives the six faces of one die.
                    faces[j] = lettres[i, j];
                }
                des[i] = new DeLettre(faces);
            }

            Reset();
        }

        // Met à zéro les informations d'utilisation des dés
        void Reset()
        {
            for (int i=0;i<16;i++)
            {
                utilise[i] = false;
            }
        }

        // Initialise le jeu avec un mélange des dés
        public void Initialise()
        {
            // Mélange l'ordre des dés
            Random rand = new Random(DateTime.Now.Millisecond);
            // Swaps with any position, so the dice take random places in the grid.
            for (int i = 0; i < des.Length; i++)
            {
                int d = rand.Next(des.Length);
                DeLettre tmp = des[d];
                des[d] = des[i];
                des[i] = tmp;
            }

            // Secoue les dés pour les mélanger
            foreach (DeLettre de in des)
            {
                de.Mélange();
            }

            // On cherche les mots trouvables
            ChercheMots();
        }

        void ChercheMots()
        {
            // Each start die begins a fresh path with every die unused.
            motsPossibles.Clear();
            for (int i = 0; i < 16; i++)
            {
                string mot = "";
                ChercheMotRec(mot, i);
                Reset();
            }
        }

        // Cherche les mots possibles de manière récursive
        void ChercheMotRec(string mot, int de)
        {
            // Quitte si le dé fourni n'existe pas
            if (de < 0 || de > 15)
            {
                return;
            }

            // Quitte si le dé a déjà été utilisé
            if (utilise[de])
            {
                return;
            }

            mot += des[de].FaceVisible;
            utilise[de] = true;

            // Si le mot est dans le dico, on le garde
            if (mot.Length>2 && dico.Contient(mot))
            {
                if (!motsPossibles.Contains(mot))
                {
                    motsPossibles.Add(mot);
                }
            }

            // A path is extended only while it is the start of some dictionary word.
            if (mot.Length < 16 && dico.ContientDebut(mot))
            {
                // Index d is row d/4 and column d%4, e.g. die 6 is row 1, column 2.
                int ligne = de / 4;
                int colonne = de % 4;
                if (ligne < 3)
                {
                    ChercheMotRec(mot, de + 4);
                }
                if (ligne > 0)
                {
                    ChercheMotRec(mot, de - 4);
                }
                if (colonne > 0)
                {
                    ChercheMotRec(mot, de - 1);
                }
                if (colonne < 3)
                {
                    ChercheMotRec(mot, de + 1);
                }
                // Diagonals: -5 up-left, -3 up-right, +3 down-left, +5 down-right.
                if (ligne > 0 && colonne > 0)
                {
                    ChercheMotRec(mot, de - 5);
                }
                if (ligne > 0 && colonne < 3)
                {
                    ChercheMotRec(mot, de - 3);
                }
                if (ligne < 3 && colonne > 0)
                {
                    ChercheMotRec(mot, de + 3);
                }
                if (ligne < 3 && colonne < 3)
                {
                    ChercheMotRec(mot, de + 5);
                }
            }

            // Released so other paths may use this die.
            utilise[de] = false;
        }

        // Retourne une face d'un dé dans le tableau, ligne et colonne
        public char Lettre(int ligne, int colonne)
        {
            int d = ligne * 4 + colonne;
            return des[d].FaceVisible;
        }

        // Teste si un mot est dans la liste des mots juste ?
        public bool TesteMot(string mot)
        {
            return motsPossibles.Contains(mot.ToLower());
        }

        public int Points(string mot)
        {
            int p = 0;

            int longueur = mot.Length;
            // 3-4 letters score 1, 5 gives 2, 6 gives 3, 7 gives 5, 8 or more give 8; shorter
            // words score 0.
            if (longueur >= 8)
            {
                p = 8;
            }
            else if (longueur >= 7)
            {
                p = 5;
            }
            else if (longueur >= 6)
            {
                p = 3;
            }
            else if (longueur >= 5)
            {
                p = 2;
            }
            else if (longueur >= 3)
            {
                p = 1;
            }

            return p;
        }
    }

    // Un dé de lettre dans le boggle. N'existe que dans cet assembly => internal.
    internal class DeLettre
    {
        int pos;
        char[] lettre = new char[6];
        /// <summary>
        /// Shared generator so dice created in quick succession do not show the same face.
        /// </summary>
        static Random rand = new Random();

        // constructeur : déclare les lettres du dé
        public DeLettre(char[] lettres)
        {
            // Copies at most six faces; more would overflow the array.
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
