using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dico
{
    /// <summary>
    /// Thrown when a word is absent from both the main and the personal list.
    /// </summary>
    public class MotInconnu : Exception
    {
        public MotInconnu() : base()
        {
        }
    }

    /// <summary>
    /// Dictionary stored as a first-child/next-sibling letter tree, with definitions kept in maps
    /// keyed by the normalised word.
    /// </summary>
    public class DictionnaireTree : IDictionnaire
    {
        // Dictionnaire en arbre interne à cette classe
        Noeud racine;

        // Dictionnaire interne
        Dictionary<string, string> definitions;

        // Definitions perso
        Dictionary<string, string> definitionsPerso;

        // Table des règles de conversion des accents
        Dictionary<char, char> regles = new Dictionary<char, char>();

        // Constructeur
        public DictionnaireTree()
        {
            // Accented vowels map to their bare letter so words are stored and looked up without
            // accents.
            regles['é'] = regles['è'] = regles['ê'] = 'e';
            regles['à'] = regles['â'] = 'a';
            regles['î'] = 'i';
            regles['ô'] = 'o';
            regles['ù'] = regles['û'] = 'u';
        }

        // PROPRIETES
        // Vérifie si le dictionnaire est chargé
        public bool DicoCharge
        {
            get { return racine != null; }
        }

        // Nb de mots
        public int NombreMots
        {
            get { return definitions.Count; }
        }

        // Nb de définitions perso
        public int NombreMotsPerso
        {
            get
            {
                if (definitionsPerso != null)
                {
                    return definitionsPerso.Count;
                }

                return 0;
            }
        }

        // METHODES
        // Charge un diko
        async Task<Dictionary<string, string>> Charger(System.IO.Stream stream)
        {
            Dictionary<string, string> defs = new Dictionary<string, string>();
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            string ligne = reader.ReadLine();
            // Reading stops at the end of the stream or at the first empty line.
            while (ligne != null && ligne != "")
            {
                string mot = "";
                string definition = "";
                SplitLine(ligne, ref mot, ref definition);

                // On ne garde pas les mots avec tiret ou espaces
                if (!mot.Contains("-") && !mot.Contains(" "))
                {
                    // The first word kept gives the root letter; later words with other first
                    // letters hang off it as siblings.
                    if (racine == null)
                    {
                        racine = new Noeud(mot[0], mot.Length == 1);
                    }
                    racine.Ajouter(mot);
                    defs[mot] = definition;
                }
                // Both the main and the personal list feed the same tree, and this returns only
                // this stream's definitions.
                ligne = await reader.ReadLineAsync();
            }

            return defs;
        }

        // Charge le dictionnaire
        public async Task ChargeDico(System.IO.Stream stream)
        {
            definitions = await Charger(stream);
        }

        // Splitte une ligne de fichier en un mot et un ensemble de définitions
        void SplitLine(string ligne,ref string mot,ref string definition)
        {
            // Explose la ligne avec le séparateur
            string[] parties = ligne.Split(',');

            // Le premier élément est le mot
            mot = RemoveAccents(parties[0].ToLower().Trim());

            // Le reste est la définition
            definition = "";
            // Commas inside the definition are dropped when the parts are joined, e.g. "a,b,c"
            // gives the word "a" and definition "bc".
            for (int i=1;i<parties.Length;i++)
            {
                definition += parties[i];
            }

            // Remplace les sauts de ligne textuels
            definition = definition.Replace("\\n", "\n");
        }

        // Fonction qui supprime les accents du mot
        string RemoveAccents(string mot)
        {
            string sansAccent = "";

            for (int i=0;i<mot.Length;i++)
            {
                if (regles.ContainsKey(mot[i]))
                {
                    sansAccent += regles[mot[i]];
                }
                else
                {
                    sansAccent += mot[i];
                }
            }

            return sansAccent;
        }

        // Contient un mot ?
        public bool Contient(string mot)
        {
            // An empty word would index past its end in the tree walk.
            if (racine == null || mot.Length == 0)
            {
                return false;
            }

            return racine.Contient(mot);
        }

        // Contient un début de mot ?
        public bool ContientDebut(string mot)
        {
            // An empty start would index past its end in the tree walk, as in Contient.
            if (racine == null || mot.Length == 0)
            {
                return false;
            }

            return racine.ContientDebut(mot);
        }

        // Retourne un mot de x lettres choisi au hasard dans le dico
        public string DonneMotAleatoire(int lettres)
        {
            // Words of exactly the requested length; if none, Next(0) gives 0 and indexing the
            // empty array throws.
            IEnumerable<string> selection = Liste().Where(mot => mot.Length == lettres);

            // Choisit un mot au hasard dans la sélection
            Random rand = new Random();
            int i = rand.Next(selection.Count());

            return selection.ToArray()[i];
        }

        // Retourne la liste de tous les mots
        public IEnumerable<string> Liste()
        {
            // Words come from the definition keys, not the tree, and the personal list is appended
            // after the main one.
            IEnumerable<string> liste = definitions.Keys;
            if (definitionsPerso!=null)
            {
                liste = liste.Concat(definitionsPerso.Keys);
            }
            return liste;
        }

        /* Méthodes ajoutées après le TP */
        public IEnumerable<string> MotsCommencantPar(string partial)
        {
            // Returns null, not an empty list, before any load.
            if (racine == null)
            {
                return null;
            }

            return racine.Completer(partial);
        }

        // Liste des mots contenant les lettres demandées
        public IEnumerable<string> MotsContenant(string lettres)
        {
            return Liste().Where(mot => IsStringContain(mot,lettres));
        }

        // Test si un mot contient les lettres
        bool IsStringContain(string mot,string lettres)
        {
            // Only presence is checked, not how many times each letter occurs.
            bool contient = true;
            for (int i=0;i<lettres.Length;i++)
            {
                // Une lettre est absente, on arrete
                if (mot.IndexOf(lettres[i])<0)
                {
                    contient = false;
                    break;
                }
            }

            return contient;
        }

        // Liste les mots qui contiennent exactement ces lettres
        public IEnumerable<string> MotsContenantExact(string lettres)
        {
            return Liste().Where(mot => IsAna(mot, lettres));
        }

        // Test si mot a exactement les même lettres que le second
        bool IsAna(string mot,string lettres)
        {
            // Equal length, and each letter of lettres takes one letter of mot, so "aab" does not
            // match "abb".
            bool egal = true;
            
            if (mot.Length!=lettres.Length)
            {
                egal = false;
            }
            else
            {
                for (int i=0;i<lettres.Length;i++)
                {
                    char lettre = lettres[i];
                    int position = mot.IndexOf(lettre);
                    if(position<0)
                    {
                        egal = false;
                        break;
                    }
                    mot = mot.Remove(position, 1);
                }
            }

            return egal;
        }

        // Retourne la définition d'un mot, dict. perso compris
        public string Definition(string mot)
        {
            // The key is normalised the same way as at load, so accented or capitalised input
            // finds the entry.
            string ajuste = RemoveAccents(mot.ToLower().Trim());

            string def = "";

            // A personal definition takes precedence over the main one.
            if (definitionsPerso!=null && definitionsPerso.ContainsKey(ajuste))
            {
                def = definitionsPerso[ajuste];
            }
            else if (definitions.ContainsKey(ajuste))
            {
                def = definitions[ajuste];
            }
            else
            {
                throw new MotInconnu();
            }
            return def;
        }

        // Charge le dico perso
        public async Task ChargePerso(System.IO.Stream flux)
        {
            definitionsPerso = await Charger(flux);
        }

        // Sauvegarde le diko perso
        public async Task SauvePerso(System.IO.Stream flux)
        {
            System.IO.StreamWriter writer = new System.IO.StreamWriter(flux);
            // Nothing to write when no personal word was ever added or loaded.
            foreach(KeyValuePair<string,string> paire in definitionsPerso ?? new Dictionary<string, string>())
            {
                // Written back as "word,definition"; line breaks inside definitions are written as
                // the textual \n that SplitLine reads back.
                string ligne = paire.Key + "," + paire.Value?.Replace("\n", "\\n");
                await writer.WriteLineAsync(ligne);
            }
            writer.Close();
        }

        // Ajoute un mot au dico perso
        public void AjoutePerso(string mot,string definition)
        {
            // The personal map is created on first addition.
            if (definitionsPerso==null)
            {
                definitionsPerso = new Dictionary<string, string>();
            }
            mot = RemoveAccents(mot.ToLower().Trim());
            definitionsPerso[mot] = definition;
            // The tree root must already exist, so a dictionary has to be loaded before adding.
            racine.Ajouter(mot);
        }

        // Supprime un mot du dico perso
        public void SupprimePerso(string mot)
        {
            // The word is normalised as in AjoutePerso, and it leaves the tree unless the main
            // list holds it too.
            mot = RemoveAccents(mot.ToLower().Trim());
            if (definitionsPerso?.ContainsKey(mot) != true)
            {
                throw new MotInconnu();
            }
            definitionsPerso.Remove(mot);
            if (!definitions.ContainsKey(mot))
            {
                racine.Supprimer(mot);
            }
        }
    }


    // Classe interne de noeud pour l'arbre de mots
    internal class Noeud
    {
        // Lettre du noeud actuel
        char lettre;

        // Fin d'un mot ?
        bool fin;

        // Noeud vers les lettres suivantes
        Noeud fils;

        // Noeud contenant la lettre d'après
        Noeud frere;

        // Constructeur
        internal Noeud(char lettre,bool fin)
        {
            this.lettre = lettre;
            this.fin = fin;
        }

        // Ajouter un mot
        internal void Ajouter(string mot)
        {
            Ajouter(mot, 0);
        }

        /// <summary>
        /// At each node the letter either matches and descends to the child, or moves on to the
        /// next sibling.
        /// </summary>
        void Ajouter(string mot,int rang)
        {
            char lettreActuelle = mot[rang];
            bool dernier = rang == mot.Length - 1;

            if (lettreActuelle==lettre)
            {
                if (dernier)
                {
                    fin = true;
                }
                else
                {
                    if (fils == null)
                    {
                        // The new child already holds the next letter, so the recursive call
                        // matches it.
                        fils = new Noeud(mot[rang + 1], false);
                    }
                    fils.Ajouter(mot, rang + 1);
                }
            }
            else
            {
                if (frere == null)
                {
                    // A new sibling holds the current letter and is marked as a word end if this
                    // is the last letter.
                    frere = new Noeud(lettreActuelle, dernier);
                }

                frere.Ajouter(mot, rang);
            }
        }

        // Contient un mot ?
        internal bool Contient(string mot)
        {
            return Contient(mot, 0);
        }

        /// <summary>
        /// A prefix that only continues an existing word is not a word unless its end node is
        /// flagged.
        /// </summary>
        bool Contient(string mot, int rang)
        {
            bool resultat = false;

            char lettreActuelle = mot[rang];
            bool dernier = rang == mot.Length - 1;

            if (lettreActuelle == lettre)
            {
                if (dernier)
                {
                    // Test d'un caractère
                    resultat = fin;
                }
                else if (fils != null)
                {
                    // Test le prochain caractère
                    resultat = fils.Contient(mot, rang + 1);
                }
            }
            else if (frere != null)
            {
                resultat = frere.Contient(mot, rang);
            }
            return resultat;
        }

        // Retourne la liste de tous les mots
        internal IEnumerable<string> Liste()
        {
            List<string> mots = new List<string>();
            string chaine = "";
            Liste(ref mots, ref chaine, 0);
            return mots;
        }

        // Retourne la liste de mots
        void Liste(ref List<string> mots,ref string mot,int rang)
        {
            mot += lettre;
            if (fin)
            {
                mots.Add(mot);
            }

            if (fils!=null)
            {
                fils.Liste(ref mots, ref mot, rang + 1);
            }

            mot = mot.Substring(0, mot.Length - 1);

            if (frere!=null)
            {
                frere.Liste(ref mots, ref mot, rang);
            }
        }

        // Contient le début d'un mot ?
        internal bool ContientDebut(string mot)
        {
            return ContientDebut(mot, 0);
        }

        bool ContientDebut(string mot, int rang)
        {
            bool resultat = false;

            char lettreActuelle = mot[rang];
            bool dernier = rang == mot.Length - 1;

            if (lettre == lettreActuelle)
            {
                if (dernier)
                {
                    resultat = true;
                }
                else if (fils != null)
                {
                    resultat = fils.ContientDebut(mot, rang + 1);
                }
            }
            else if (frere != null)
            {
                resultat = frere.ContientDebut(mot, rang);
            }
            return resultat;
        }

        // Méthodes ajoutées après le TP

        // Complétion de mot
        internal IEnumerable<string> Completer(string partial)
        {
            List<string> mots = new List<string>();
            // The prefix is the start of each completion, so only the letters below it are
            // appended.
            string chaine = partial;
            Completer(ref mots, ref chaine, partial, 0);
            return mots;
        }

        /// <summary>
        /// First follows the prefix down the tree, then lists every word below its last letter.
        /// </summary>
        void Completer(ref List<string> mots,ref string mot,string partial,int rang)
        {
            if (rang < partial.Length)
            {
                char lettreActuelle = partial[rang];
                if (lettre == lettreActuelle)
                {
                    if (fils != null)
                    {
                        fils.Completer(ref mots, ref mot, partial, rang + 1);
                    }
                }
                else if (frere != null)
                {
                    frere.Completer(ref mots, ref mot, partial, rang);
                }
            }
            else
            {
                mot += lettre;
                if (fin)
                {
                    mots.Add(mot);
                }

                if (fils != null)
                {
                    fils.Completer(ref mots, ref mot, partial, rang + 1);
                }

                mot = mot.Substring(0, mot.Length - 1);

                if (frere != null)
                {
                    frere.Completer(ref mots, ref mot, partial, rang);
                }
            }
        }

        // suppression du mot
        internal void Supprimer(string mot)
        {
            Supprimer(mot, 0);
        }

        /// <summary>
        /// Only clears the end flag; nodes stay in the tree so longer words are kept.
        /// </summary>
        void Supprimer(string mot,int rang)
        {
            char lettreActuelle = mot[rang];
            bool dernier = rang == mot.Length - 1;

            if (lettreActuelle==lettre)
            {
                if (dernier)
                {
                    fin = false;
                }
                else if (fils!=null)
                {
                    fils.Supprimer(mot, rang + 1);
                }
            }
            else if (frere!=null)
            {
                frere.Supprimer(mot, rang);
            }
        }
    }
}
