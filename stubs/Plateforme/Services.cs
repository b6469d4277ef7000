// Plateforme de console, stand-in d'Android ou d'iOS : les services que Xamarin.Forms demande
// à la plateforme, réduits à ce que l'application appelle. Aucun rendu.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Plateforme
{
    class Services : IPlatformServices, ISystemResourcesProvider
    {
        // Un seul fil : les appels au fil principal se font tout de suite
        public bool IsInvokeRequired => false;

        public void BeginInvokeOnMainThread(Action action) => action();

        public string RuntimePlatform => "Console";

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        // Taille d'un texte en caractères de 10 sur 20
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string texte = Texte(view) ?? "";
            return new SizeRequest(new Size(10 * texte.Length, 20));
        }

        // Le texte d'une vue qui en porte un (libellé, bouton, saisie), sinon null
        internal static string Texte(VisualElement vue) => vue.GetType().GetProperty("Text")?.GetValue(vue) as string;

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        // Ce que l'application n'appelle pas
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }
}
