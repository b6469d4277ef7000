/*
 * Lists device orientations; UNKNOWN comes first, so it is the enum's default value.
 */
namespace Jeu2Mots
{
    public enum DeviceOrientation
    {
        UNKNOWN, LANDSCAPE, PORTRAIT
    }
}
