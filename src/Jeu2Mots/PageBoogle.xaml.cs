/*
 * Runs a 4x4 letter-grid word game page. It builds a button grid, lets the player tap adjacent
 * letters into a word, checks that word with the Boggle object, and lists found words in a sorted
 * collection bound to the solutions view. The fields curLigne and curCol remember the last tapped
 * cell between taps, and Annuler resets them. Melanger deals a new grid and clears the list, while
 * Resoudre fills the list with every possible word.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Dico;
using ConstruitMot;

namespace Jeu2Mots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageBoogle : ContentPage
    {
        Boggle jeu;
        IDictionnaire dico;
        DeviceOrientation orientation;
        ObservableCollection<string> mots = new ObservableCollection<string>();
        /// <summary>
        /// A value of -1 means no letter has been chosen yet, so the first tap is accepted anywhere
        /// on the grid.
        /// </summary>
        int curLigne = -1;
        int curCol = -1;


        public PageBoogle(IDictionnaire dico)
        {
            InitializeComponent();
            this.dico = dico;

            jeu = new Boggle(dico);
            // Init must run before Melanger, because Afficher only fills buttons that already
            // exist in the grid.
            Init();
            Melanger(null, null);
            solutions.FlowItemsSource = mots;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            DeviceInfo.SetSize(width, height);
            // The layout is switched only when the orientation actually changes, and SetSize is
            // called first so GetOrientation reads the new size.
            if (orientation != DeviceInfo.GetOrientation())
            {
                orientation = DeviceInfo.GetOrientation();
                if (orientation == DeviceOrientation.LANDSCAPE) screen.Orientation = StackOrientation.Horizontal;
                else screen.Orientation = StackOrientation.Vertical;
            }
        }

        void Init()
        {
            int nbLignes = 4;
            int nbColonnes = 4;
            for (int i = 0; i < nbLignes; i++)
            {
                for (int j = 0; j < nbColonnes; j++)
                {
                    Button btn = new Button();
                    // Where a button appears is set by Grid.SetRow and Grid.SetColumn, not by its
                    // index in Children.
                    gridBoogle.Children.Insert(0, btn);
                    btn.Text = "-";
                    btn.Style = Application.Current.Resources["roundButton"] as Style;
                    Grid.SetColumn(btn, j);
                    Grid.SetRow(btn, i);
                    btn.Clicked += Taper;
                }
            }
        }

        void Taper(object sender, EventArgs args)
        {
            if (sender is Button btn)
            {
                int ligne = Grid.GetRow(btn);
                int col = Grid.GetColumn(btn);
                string lettre = btn.Text;
                // Accepts a tap on any cell touching the last one. From (1,1), tapping (2,2)
                // passes because both differences are 1, while (3,1) fails because the row
                // difference is 2. Used cells are disabled, so a letter cannot be reused.
                if (curCol == -1 || curLigne == -1 || (Math.Abs(ligne - curLigne) <= 1 && Math.Abs(col - curCol) <= 1))
                {
                    enCours.Text += lettre;
                    btn.IsEnabled = false;
                    curLigne = ligne;
                    curCol = col;
                }
            }
        }

        void Afficher()
        {
            possibles.Text = jeu.NombreSolutions.ToString();
            foreach (var vue in gridBoogle.Children)
            {
                if (vue is Button btn)
                {
                    int ligne = Grid.GetRow(btn);
                    int col = Grid.GetColumn(btn);
                    btn.Text = jeu.Lettre(ligne, col).ToString().ToUpper();
                    btn.IsEnabled = true;
                }
            }
        }

        void Melanger(object sender, EventArgs e)
        {
            jeu.Initialise();
            mots.Clear();
            Afficher();
            trouves.Text = mots.Count.ToString();
        }

        void Trier()
        {
            var tri = mots.ToList();
            tri.Sort();
            // The collection is replaced, not sorted in place, so it must be rebound to the view
            // or the view would keep showing the old instance.
            mots = new ObservableCollection<string>(tri);
            solutions.FlowItemsSource = mots;
        }

        void Resoudre(object sender, EventArgs e)
        {
            mots.Clear();
            foreach (string mot in jeu.MotsPossibles) mots.Add(mot);
            Trier();
        }

        async void Solutions_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (solutions.FlowLastTappedItem is string mot)
            {
                await DisplayAlert(mot, dico.Definition(mot), Ressources.Textes.Fermer);
            }
        }

        void Proposer(object sender, EventArgs e)
        {
            if (jeu.TesteMot(enCours.Text))
            {
                // A word that was already found is ignored silently.
                if (mots.IndexOf(enCours.Text) == -1)
                {
                    mots.Add(enCours.Text);
                    trouves.Text = mots.Count.ToString();
                    Trier();
                }
            }
            else DisplayAlert(Ressources.Textes.Erreur, Ressources.Textes.MotNonValable, Ressources.Textes.Fermer);
            // Runs whether or not the word was valid, clearing the current word and re-enabling
            // every letter.
            Annuler(sender, e);
        }

        void Annuler(object sender, EventArgs e)
        {
            curLigne = curCol = -1;
            enCours.Text = "";
            foreach (var vue in gridBoogle.Children)
            {
                if (vue is Button btn)
                {
                    btn.IsEnabled = true;
                }
            }
        }

        void Help(object sender, EventArgs e)
        {
            DisplayAlert(Ressources.Textes.Aide, Ressources.Textes.AideBoggle, Ressources.Textes.Fermer);
        }
    }
}
