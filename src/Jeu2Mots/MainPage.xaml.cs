/*
 * Builds the home menu: the constructor creates a tree dictionary, fills it from the embedded
 * resource, sets four menu images from embedded resources, then starts loading a personal word
 * file from local storage. Each button handler pushes a new game or dictionary page that is given
 * the same dictionary instance, so words loaded at startup are shared by all pages.
 */
using Jeu2Mots.Ressources;
using PCLStorage;
using System;
using System.Reflection;
using Xamarin.Forms;

namespace Jeu2Mots
{
    public partial class MainPage : ContentPage
    {
        Dico.IDictionnaire dico;

        public MainPage()
        {
            dico = new Dico.DictionnaireTree();
            InitializeComponent();

            var assembly = typeof(MainPage).GetTypeInfo().Assembly;
            var liste = assembly.GetManifestResourceNames();
            var stream = assembly.GetManifestResourceStream("Jeu2Mots.Ressources.dico");
            dico.ChargeDico(stream);

            motLong.Source = ImageSource.FromResource("Jeu2Mots.Ressources.motlong.png", assembly);
            pendu.Source = ImageSource.FromResource("Jeu2Mots.Ressources.pendu.png", assembly);
            boggle.Source = ImageSource.FromResource("Jeu2Mots.Ressources.boggle.png", assembly);
            book.Source = ImageSource.FromResource("Jeu2Mots.Ressources.livre.png", assembly);

            // Not awaited, since a constructor cannot await; the page can appear before perso.dic
            // is read, so a page opened early may lack the personal words.
            ChargeDicos();
        }

        async void ChargeDicos()
        {
            IFolder localStorage = PCLStorage.FileSystem.Current.LocalStorage;
            try
            {
                IFile file = await localStorage.GetFileAsync("perso.dic");
                var s = await file.OpenAsync(PCLStorage.FileAccess.Read);
                await dico.ChargePerso(s);
            }
            catch
            {
                // Any exception, including a missing perso.dic, lands here and shows an alert
                // instead of leaving the async void method.
                await DisplayAlert("aie", "aie", "aie");
            }
        }

        private async void MotLong(object sender, EventArgs e)
        {
            PageMotLong page = new PageMotLong(dico);
            await Navigation.PushAsync(page);
        }
        private async void Pendu(object sender, EventArgs e)
        {
            PagePendu page = new PagePendu(dico);
            await Navigation.PushAsync(page);
        }

        private async void Boogle(object sender, EventArgs e)
        {
            PageBoogle page = new PageBoogle(dico);
            await Navigation.PushAsync(page);
        }

        private async void GereDico(object sender, EventArgs e)
        {
            PageDico page = new PageDico(dico);
            await Navigation.PushAsync(page);
        }
    }
}
