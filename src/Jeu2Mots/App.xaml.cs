using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jeu2Mots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Les pages s'empilent par Navigation.PushAsync depuis le menu principal
            MainPage = new NavigationPage(new MainPage());
        }
    }
}
