// Plateforme de console, stand-in d'Android ou d'iOS : crée la vraie App, montre la page du
// dessus de la pile de navigation sous forme de vues numérotées et joue les commandes du joueur.
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Plateforme
{
    public class Hote
    {
        readonly TextWriter sortie;
        readonly NavigationPage navigation;
        Dictionary<View, string> noms = new Dictionary<View, string>();

        // Les vues de la dernière page montrée, dans l'ordre de leurs numéros
        public List<View> Vues { get; } = new List<View>();

        public Hote(TextWriter sortie)
        {
            this.sortie = sortie;
            Device.PlatformServices = new Services();
            DependencyService.Register<ISystemResourcesProvider, Services>();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, Alerte);

            navigation = (NavigationPage)new Jeu2Mots.App().MainPage;
            Afficher();
        }

        public Page PageCourante => navigation.CurrentPage;

        // Une alerte est écrite puis fermée par son bouton
        void Alerte(Page page, AlertArguments alerte)
        {
            if (page.Parent != navigation) return;
            sortie.WriteLine("*** " + alerte.Title + " ***");
            sortie.WriteLine(alerte.Message);
            sortie.WriteLine("[" + (alerte.Accept ?? alerte.Cancel) + "]");
            // The alert is answered at once, as if its accept button were pressed when it has one
            // and its cancel button otherwise, whereas a phone waits for the player's tap.
            alerte.SetResult(alerte.Accept != null);
        }

        // Montre la page du dessus, mise en page comme sur un téléphone la première fois
        public void Afficher()
        {
            Page page = PageCourante;
            if (!page.IsPlatformEnabled)
            {
                // A fixed 360 by 640 size stands in for the screen, and a page is laid out only
                // the first time it is shown, while a phone's renderer sizes it to the real
                // screen.
                page.Layout(new Rectangle(0, 0, 360, 640));
                page.IsPlatformEnabled = true;
            }
            noms = page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.GetCustomAttribute<GeneratedCodeAttribute>() != null && f.GetValue(page) is View)
                .ToDictionary(f => (View)f.GetValue(page), f => f.Name);
            Vues.Clear();
            sortie.WriteLine("== " + page.GetType().Name + " ==");
            if (page is ContentPage contenu) Parcourir(contenu.Content, "");
        }

        void Parcourir(Element element, string position)
        {
            switch (element)
            {
                case ListView liste:
                    foreach (object ligne in liste.ItemsSource ?? new object[0])
                    {
                        if (liste.ItemTemplate?.CreateContent() is ViewCell cellule)
                        {
                            cellule.BindingContext = ligne;
                            Parcourir(cellule.View, "");
                        }
                        else Ecrire(new Label { Text = ligne.ToString() }, "");
                    }
                    break;
                case Grid grille:
                    foreach (View vue in grille.Children.OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn))
                    {
                        Parcourir(vue, " [" + Grid.GetRow(vue) + "," + Grid.GetColumn(vue) + "]");
                    }
                    break;
                case Layout mise:
                    foreach (Element enfant in mise.Children) Parcourir(enfant, "");
                    break;
                case View vue:
                    Ecrire(vue, position);
                    break;
            }
        }

        void Ecrire(View vue, string position)
        {
            string ligne = Vues.Count.ToString().PadLeft(3) + " " + vue.GetType().Name + position;
            if (noms.TryGetValue(vue, out string nom)) ligne += " " + nom;
            string texte = Services.Texte(vue);
            if (texte != null || vue is InputView) ligne += " \"" + texte + "\"";
            if (!vue.IsEnabled) ligne += " (désactivé)";
            Vues.Add(vue);
            sortie.WriteLine(ligne);
        }

        // Joue une commande ; rend false quand le joueur quitte
        public bool Executer(string commande)
        {
            if (commande.Trim() == "fin") return false;
            if (commande.Trim() == "retour")
            {
                if (navigation.StackDepth > 1) navigation.PopAsync();
            }
            else
            {
                string[] parties = commande.TrimStart().Split(new[] { ' ' }, 2);
                if (!int.TryParse(parties[0], out int n) || n < 0 || n >= Vues.Count)
                {
                    sortie.WriteLine("Commandes : N (toucher la vue N), N texte (taper dans la vue N), retour, fin");
                    return true;
                }
                View vue = Vues[n];
                if (parties.Length == 2 && vue is InputView saisie) saisie.Text = parties[1];
                else if (!vue.IsEnabled) sortie.WriteLine("La vue " + n + " est désactivée.");
                else if (vue is Button bouton) bouton.SendClicked();
                else if (vue is ImageButton image) image.SendClicked();
                else foreach (var tape in vue.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) tape.SendTapped(vue);
            }
            Afficher();
            return true;
        }
    }
}
