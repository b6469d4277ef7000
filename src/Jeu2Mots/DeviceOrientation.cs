using Xamarin.Forms;
using System.Diagnostics.CodeAnalysis;
using Dico;
using Xamarin.Forms.Xaml;
using Jeu2Mots.Ressources;

namespace Jeu2Mots
{
    /// <summary>
    /// UNKNOWN comes first, so a default value of this enum is UNKNOWN.
    /// </summary>
    public enum DeviceOrientation
    {
        UNKNOWN, LANDSCAPE, PORTRAIT
    }
}
