/*
 * Lets the user look up a word's definition in a dictionary and add or remove words in a personal
 * dictionary, with word counts shown for both. Each change to the personal dictionary is written
 * out in full to the local file "perso.dic" and then the counts are refreshed. Every action
 * depends on the dictionary passed to the constructor.
 */
using Dico;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Jeu2Mots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageDico : ContentPage
    {
        IDictionnaire dictionnaire;

        public PageDico(IDictionnaire dico)
        {
            // Must run first, because Nombres and Images set properties on controls that it
            // creates.
            InitializeComponent();

            // Assigned before Nombres is called, since Nombres reads both counts from it.
            dictionnaire = dico;

            Nombres();
            Images();
        }

        void Images()
        {
            // The icons are embedded resources, so they are loaded from the assembly that contains
            // this page.
            Assembly assembly = typeof(PageDico).GetTypeInfo().Assembly;

            find.Source = ImageSource.FromResource(
                "Jeu2Mots.Ressources.find.png", assembly);

            add.Source = ImageSource.FromResource(
                "Jeu2Mots.Ressources.add.png", assembly);

            del.Source = ImageSource.FromResource(
                "Jeu2Mots.Ressources.remove.png", assembly);
        }

        void Nombres()
        {
            nbrMotsDico.Text = dictionnaire.NombreMots.ToString();
            nbrMotsPerso.Text = dictionnaire.NombreMotsPerso.ToString();
        }

        /// <summary>
        /// Does nothing when the input is empty. An unknown word gets its own message, and any
        /// other error shows the exception text.
        /// </summary>
        private void Chercher(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(mot.Text))
                {
                    def.Text = dictionnaire.Definition(mot.Text);
                }
            }
            catch (MotInconnu)
            {
                DisplayAlert("Erreur", "Le mot " + mot.Text + 
                    " n'existe pas dans le dictionnaire", "Ok");
            }
            catch (Exception ex)
            {
                DisplayAlert("Erreur", ex.Message, "Ok");
            }
        }

        async Task SauverDico()
        {
            // ReplaceExisting makes each save overwrite the previous file instead of adding to it.
            var file = await PCLStorage.FileSystem.Current.LocalStorage.CreateFileAsync(
             "perso.dic", PCLStorage.CreationCollisionOption.ReplaceExisting);
            var stream = await file.OpenAsync(PCLStorage.FileAccess.ReadAndWrite);

            // The dictionary writes its personal words into the opened stream.
            await dictionnaire.SauvePerso(stream);
        }

        private async void Ajouter(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(mot.Text))
                {
                    // The word is added in memory first and then saved. The counts are refreshed
                    // only after the user closes the confirmation alert.
                    dictionnaire.AjoutePerso(mot.Text, def.Text);
                    await SauverDico();
                    await DisplayAlert("Ajout", "Le mot " + mot.Text +
                        " a été ajouté au dictionnaire personnel", "Ok");

                    Nombres();
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Erreur", ex.Message, "Ok");
            }
        }

        private async void Supprimer(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(mot.Text))
                {
                    dictionnaire.SupprimePerso(mot.Text);
                    await SauverDico();
                    await DisplayAlert("Suppression", "Le mot " + mot.Text + 
                        " a été supprimé du dictionnaire personnel", "Ok");

                    Nombres();
                }
            }
            catch (MotInconnu)
            {
                await DisplayAlert("Erreur", "Le mot " + mot.Text + 
                    " n'existe pas dans le dictionnaire personnel", "Ok");
            }
            catch (Exception ex)
            {
                await DisplayAlert("Erreur", ex.Message, "Ok");
            }
        }
    }
}
