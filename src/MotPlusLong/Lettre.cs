/*
 * Holds a letter and its count as a read-only pair; MotLong.Tire adds that letter to a draw pool
 * that many times.
 */
namespace MotPlusLong
{
    public sealed class Lettre
    {
        char lettre;
        int nombre;

        // Constructeur
        public Lettre(char l,int n)
        {
            lettre = l;
            nombre = n;
        }

        public char Valeur
        {
            get { return lettre; }
        }

        public int Nombre
        {
            get { return nombre; }
        }
    }
}
