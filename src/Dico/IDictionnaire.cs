/*
 * Declares a word dictionary contract with a main list and a personal list, each loaded
 * asynchronously from a caller-supplied stream; the personal list can also be saved and edited
 * word by word, and queries cover whole words, starts, contained letters, definitions and random
 * picks by length.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dico
{
    public interface IDictionnaire
    {
        bool DicoCharge { get; }
        int NombreMots { get; }
        int NombreMotsPerso { get; }
        Task ChargeDico(System.IO.Stream flux);
        Task ChargePerso(System.IO.Stream flux);
        Task SauvePerso(System.IO.Stream flux);
        bool Contient(string mot);
        bool ContientDebut(string mot);
        string DonneMotAleatoire(int lettres);
        IEnumerable<string> Liste();
        IEnumerable<string> MotsCommencantPar(string partial);
        IEnumerable<string> MotsContenant(string lettres);
        IEnumerable<string> MotsContenantExact(string lettres);
        string Definition(string mot);
        void AjoutePerso(string mot, string definition);
        void SupprimePerso(string mot);
    }
}
