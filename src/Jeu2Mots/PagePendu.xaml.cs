/*
 * Runs a hangman game page in which a grid of 26 letter buttons feeds guesses to a Partie. After
 * each guess, the page refreshes the gallows image and the masked word, and once the game ends it
 * shows an alert with the word's definition. OnSizeAllocated rebuilds the grid whenever the
 * orientation changes, and that rebuild calls DebutPartie, so rotating the device discards the
 * game in progress. jeu is first set only through Init, which the first size allocation triggers.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dico;
using Pendu;
using Jeu2Mots.Ressources;

namespace Jeu2Mots
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class PagePendu : ContentPage
    {
        private Partie jeu;
        private IDictionnaire dico;
        /// <summary>
        /// Null until the first OnSizeAllocated, so that first call always differs from the stored
        /// value and builds the grid.
        /// </summary>
        private StackOrientation? orientation;

        public PagePendu(IDictionnaire dico)
        {
            InitializeComponent();
            this.dico = dico;

            var assembly = typeof( MainPage ).GetTypeInfo().Assembly;
            // Shows the first gallows image before any game exists; Update later picks the image
            // from the error count.
            pendu.Source = ImageSource.FromResource( "Jeu2Mots.pendus.1.png", assembly );

        }

        private void Init()
        {
            gridPendu.Children.Clear();
            gridPendu.ColumnDefinitions.Clear();
            gridPendu.RowDefinitions.Clear();

            int nbLignes, nbColonnes;

            // Portrait uses 7 rows by 4 columns and landscape 4 rows by 7 columns; both give 28
            // cells for 26 letters, leaving two cells empty.
            if( DeviceInfo.IsOrientationPortrait() )
            {
                nbLignes = 7;
                nbColonnes = 4;
            }
            else
            {
                nbLignes = 4;
                nbColonnes = 7;
            }
            for( int i = 0; i < nbLignes; i++ )
            {
                gridPendu.RowDefinitions.Add( new RowDefinition() { Height = GridLength.Star } );
            }
            for( int i = 0; i < nbColonnes; i++ )
            {
                gridPendu.ColumnDefinitions.Add( new ColumnDefinition() { Width = GridLength.Star } );
            }

            // Letters fill the grid row by row: in portrait with 4 columns, 'E' (i = 4) wraps to
            // row 1, column 0. Buttons start disabled and are enabled by DebutPartie.
            char lettre = 'A';
            int ligneCourante = 0;
            int colonneCourante = 0;
            for( int i = 0; i < 26; i++ )
            {
                var b = new Button();
                gridPendu.Children.Add( b );
                b.Style = Application.Current.Resources[ "roundButton" ] as Style;
                b.Text = lettre.ToString();
                b.IsEnabled = false;
                b.Clicked += Click;

                Grid.SetColumn( b, colonneCourante );
                Grid.SetRow( b, ligneCourante );

                colonneCourante++;
                if( colonneCourante == gridPendu.ColumnDefinitions.Count )
                {
                    colonneCourante = 0;
                    ligneCourante++;
                }
                lettre++;
            }

            DebutPartie( null, null );
        }

        protected override void OnSizeAllocated( double width, double height )
        {
            base.OnSizeAllocated( width, height );
            DeviceInfo.SetSize( width, height );
            StackOrientation? ancienne = orientation;
            // Horizontal and Vertical only serve as two distinct markers for portrait and
            // landscape, so a change of orientation can be detected.
            orientation = DeviceInfo.IsOrientationPortrait() ? StackOrientation.Horizontal : StackOrientation.Vertical;
            if( ancienne != orientation )
            {
                Init();
            }
        }


        private void Click( object sender, EventArgs args )
        {
            if( sender is Button b )
            {
                // Each button's text is one letter, so its first character is the guess.
                char c = b.Text[ 0 ];
                jeu.Propose( c );
                Update();
                b.IsEnabled = false;
            }
        }

        private void DebutPartie( object sender, EventArgs e )
        {
            jeu = new Partie( Difficulte.MOYEN, dico );
            MajButtons( true );
            Update();
        }

        private async void Update()
        {
            // The image index is the error count plus one: zero errors shows 1.png and three
            // errors shows 4.png.
            string path = "Jeu2Mots.pendus." + (jeu.Erreurs + 1).ToString() + ".png";
            var assembly = typeof( PagePendu ).GetTypeInfo().Assembly;
            pendu.Source = ImageSource.FromResource( path, assembly );

            mot.Text = jeu.Mot;
            
            string msg = "";
            if( jeu.Gagne )
            {
                msg = jeu.MotCache + " - " + Textes.Bravo;
            }
            else if( jeu.Perdu )
            {
                msg = Textes.Perdu + " " + jeu.MotCache;
            }

            // Once the game is won or lost, every letter button is disabled after the alert
            // closes.
            if( jeu.Gagne || jeu.Perdu )
            {
                await DisplayAlert( msg, dico.Definition( jeu.MotCache ), Textes.Fermer );
                MajButtons( false );
            }
        }

        private void MajButtons( bool b )
        {
            foreach( View v in gridPendu.Children )
            {
                // Every button in the grid except again follows the given state.
                if( v is Button btn && btn != again )
                {
                    btn.IsEnabled = b;
                }
            }
        }

        private void Aide( object sender, EventArgs e )
        {
            // The returned task is not awaited, so the handler returns before the alert is
            // dismissed.
            DisplayAlert( Textes.Aide, Textes.AidePendu, Textes.Fermer );
        }
    }
}
