using System;
using System.Collections.Generic;
using Dico;
using System.Linq;

namespace MotPlusLong
{
    /// <summary>
    /// Longest-word game: nine letters drawn from shuffled vowel and consonant pools, then words
    /// checked against that draw.
    /// </summary>
    public sealed class MotLong
    {
        // Jeu de test
        HashSet<Lettre> voyelles = new HashSet<Lettre>();
        /// <summary>
        /// Letters use reference equality, so these sets never merge duplicates; each entry adds
        /// its count of copies to the pool.
        /// </summary>
        HashSet<Lettre> consonnes = new HashSet<Lettre>();

        // Tirage actuel
        List<char> voyellesJeu = new List<char>();
        List<char> consonnesJeu = new List<char>();

        // Lettres dans le jeu
        List<char> lettres = new List<char>();

        // Dictionnaire de consultation
        IDictionnaire dico;

        // Partie en cours ?
        bool enCours;

        // Aucun mot proposé ?
        bool aucunMotTrouve = true;

        // Mot maximal trouvé ?
        bool motMaxiTrouve = false;

        // Score
        int score;

        // Constructeur
        public MotLong(IDictionnaire d)
        {
            dico = d;

            // On remplit les jeux de test
            voyelles.Add(new Lettre('a', 10));
            consonnes.Add(new Lettre('b', 3));
            consonnes.Add(new Lettre('c', 5));
            consonnes.Add(new Lettre('d', 3));
            voyelles.Add(new Lettre('e', 13));
            consonnes.Add(new Lettre('f', 4));
            consonnes.Add(new Lettre('g', 3));
            consonnes.Add(new Lettre('h', 4));
            voyelles.Add(new Lettre('i', 10));
            consonnes.Add(new Lettre('j', 2));
            consonnes.Add(new Lettre('k', 1));
            consonnes.Add(new Lettre('l', 3));
            consonnes.Add(new Lettre('m', 4));
            consonnes.Add(new Lettre('n', 4));
            voyelles.Add(new Lettre('o', 6));
            consonnes.Add(new Lettre('p', 5));
            consonnes.Add(new Lettre('q', 2));
            consonnes.Add(new Lettre('r', 4));
            consonnes.Add(new Lettre('s', 8));
            consonnes.Add(new Lettre('t', 4));
            voyelles.Add(new Lettre('u', 4));
            consonnes.Add(new Lettre('v', 3));
            consonnes.Add(new Lettre('w', 1));
            voyelles.Add(new Lettre('y', 1));
            consonnes.Add(new Lettre('z', 1));
        }

        // Début d'une partie
        public void DebutPartie()
        {
            // Remet les compteurs à zéro
            lettres.Clear();
            voyellesJeu.Clear();
            consonnesJeu.Clear();

            // Tire le jeu de lettres
            Tire(voyelles, voyellesJeu);
            Tire(consonnes, consonnesJeu);

            enCours = true;
            aucunMotTrouve = true;
            motMaxiTrouve = false;
            score = 0;

            // Cleared so the word list and the longest word are rebuilt once the new draw is
            // complete.
            motsPossibles = null;
            motPlusLong = null;
        }
        IEnumerable<string> motsPossibles;
        string motPlusLong;

        /// <summary>
        /// Collects every dictionary word playable with the draw and keeps the first longest one,
        /// or an empty word if none is playable.
        /// </summary>
        void ChercheMots()
        {
            motsPossibles = new List<string>();
            foreach (string mot in dico.Liste())
            {
                if (Teste(mot))
                {
                    (motsPossibles as List<string>).Add(mot);
                }
            }

            motPlusLong = motsPossibles.FirstOrDefault() ?? "";
            foreach(string mot in motsPossibles)
            {
                if (mot.Length>motPlusLong.Length)
                {
                    motPlusLong = mot;
                }
            }
        }

        // Tirage d'un jeu de lettres
        void Tire(HashSet<Lettre> lettres,List<char> tirage)
        {
            // génère un jeu de lettres dans le jeu grâce au hashtable
            foreach (Lettre l in lettres)
            {
                // Pools are refilled from counts at each game, e.g. 10 'a' and 13 'e' among the
                // vowels.
                for (int i = 0; i < l.Nombre; i++)
                {
                    tirage.Add(l.Valeur);
                }
            }

            // Mélange du contenu de la liste pour simuler le tirage aléatoire
            Random rand = new Random();
            // Each position swaps with a random one in the whole list.
            for (int i = 0; i < tirage.Count; i++)
            {
                int r = rand.Next(tirage.Count);
                char t = tirage[i];
                tirage[i] = tirage[r];
                tirage[r] = t;
            }
        }

        // Méthodes à utiliser pour tirer une lettre
        public char TireVoyelle()
        {
            return TireLettre(voyellesJeu);
        }

        public char TireConsonne()
        {
            return TireLettre(consonnesJeu);
        }

        char TireLettre(List<char> liste)
        {
            if (liste.Count == 0)
            {
                throw new Exception(Jeu2Mots.Ressources.Textes.PlusDeLettres);
            }

            // The draw stops at nine letters; asking for more throws instead of dropping a letter.
            if (lettres.Count == 9)
            {
                throw new Exception(Jeu2Mots.Ressources.Textes.TropDeLettres);
            }

            // Takes from the end of the shuffled pool, so removal does not shift the list.
            char lettreTiree = liste.Last();
            liste.RemoveAt(liste.Count - 1);
            lettres.Add(lettreTiree);

            // The ninth letter triggers the word search.
            if (PartiePrete)
            {
                ChercheMots();
            }

            return lettreTiree;
        }

        // Accès au nombre de lettres générées
        public int LettreTirees
        {
            get { return lettres.Count; }
        }

        // Partie prête à commencer => 9 lettres tirées
        public bool PartiePrete
        {
            get { return lettres.Count == 9; }
        }

        // Propose un mot
        public bool Propose(string mot)
        {
            // Checked before scoring: only a valid word wins or scores, and any proposal ends the
            // game.
            bool existe = Teste(mot);

            // An empty or invalid proposal marks the game as lost.
            this.aucunMotTrouve = !existe;
            if (existe && mot.Length >= this.MotLePlusLong.Length)
            {
                this.motMaxiTrouve = true;
            }

            // Ten points per letter of a valid word, e.g. 70 for a 7-letter word.
            score = existe ? 10 * mot.Length : 0;
            enCours = false;

            return existe;
        }

        // Test un mot
        public bool Teste(string mot)
        {
            bool existe = false;
            // Lower-cased to match the drawn letters and dictionary keys.
            mot = mot.ToLower();
            if (dico.Contient(mot))
            {
                existe = true;
                foreach (char lettre in mot)
                {
                    // Each letter may be used no more often than it was drawn, e.g. "elle" needs
                    // two 'e' and two 'l'.
                    if (mot.Count(c => c == lettre) > lettres.Count(c => c == lettre))
                    {
                        existe = false;
                        break;
                    }
                }
            }

            return existe;
        }

        // Retourne les mots possibles
        public IEnumerable<string> MotsPossibles
        {
            get { return motsPossibles; }
        }

        public string MotLePlusLong
        {
            get
            {
                // Computed lazily the first time if the search has not run yet.
                if (motPlusLong==null)
                {
                    ChercheMots();
                }
                return motPlusLong;
            }
        }

        public bool Gagnee
        {
            get { return this.motMaxiTrouve; }
        }

        public bool Perdue
        {
            get { return this.aucunMotTrouve; }
        }

        public int Score
        {
            get { return score; }
        }

        public bool EnCours
        {
            get { return enCours; }
        }
    }
}
