namespace Pendu
{
    /// <summary>
    /// Les valeurs du type de jeu représentant les difficultés dans
    /// le choix du mot.
    /// </summary>
    public enum Difficulte { FACILE, MOYEN, DIFFICILE };
}
