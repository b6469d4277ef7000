namespace Jeu2Mots
{
	using System;
	using System.Threading.Tasks;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PageMotLong : ContentPage
	{
		
		private MotPlusLong.MotLong motLong;
		private Dico.IDictionnaire dictionnaire;
		
		public PageMotLong(Dico.IDictionnaire dico)
		{
			
			this.InitializeComponent();
			
			dictionnaire = dico;			
			motLong = new MotPlusLong.MotLong(dico);						
			Init();
		}
		
		/// <summary>
		/// Sets every letter button back to "-" and disabled before DebutPartie starts a new game,
		/// so letters from the last game cannot be tapped.
		/// </summary>
		private void Init()
		{
			// Reset à blanc du mot
			foreach(View v in gridMotLong.Children)
			{
				if (v is Button b)
				{
					b.IsEnabled = false;
					b.Text = "-";
				}
			}
			
			// Initialisation d'une partie
			motLong.DebutPartie();
			proposer.IsEnabled = false;
			abandon.IsEnabled = false;
			effacer.IsEnabled = false;
			
			// Effacement proposition
			proposition.Text = "";
		}
		
		private void TireLettre(char c)
		{
			// Où placer la lettre
			int i = (motLong.LettreTirees - 1);
			// LettreTirees counts the letter just drawn, so it is one-based; the third letter (i =
			// 2) goes to row 0, column 2, the fourth (i = 3) to row 1, column 0, filling the 3x3
			// grid left to right, top to bottom.
			int ligne = i / 3;
			int colonne = i % 3;
			
			foreach(View v in gridMotLong.Children)
			{
				if (Grid.GetColumn(v) == colonne && Grid.GetRow(v) == ligne)
				{
					if (v is Button b)
					{
						b.Text = Char.ToUpper(c).ToString();
						b.IsEnabled = true;
						break;
					}
				}
			}
			
			// The three action buttons stay disabled until the engine reports the draw is
			// complete, so no word can be submitted from a partial grid.
			proposer.IsEnabled = motLong.PartiePrete;
			abandon.IsEnabled = motLong.PartiePrete;
			effacer.IsEnabled = motLong.PartiePrete;
		}
		
		private  void TireConsonne(Object sender, EventArgs e)
		{
			try
			{
				// A failed draw, such as one past the grid, is shown as an alert and places no
				// letter.
				char c = motLong.TireConsonne();
				
				TireLettre(c);
			}
			catch(System.Exception ex)
			{
				DisplayAlert(Ressources.Textes.Erreur, ex.Message, Ressources.Textes.Fermer);
			}
		}
		
		private  void TireVoyelle(Object sender, EventArgs e)
		{
			try
			{
				char c = motLong.TireVoyelle();
				
				TireLettre(c);
			}
			catch(System.Exception ex)
			{
				DisplayAlert(Ressources.Textes.Erreur, ex.Message, Ressources.Textes.Fermer);
			}
		}
		
		private void EffacerMotLong(Object sender, EventArgs e)
		{
			// Réactivation des lettres
			foreach(View v in gridMotLong.Children)
			{
				if (v is Button b)
				{
					b.IsEnabled = true;			
				}
			}
			
			// Suppression de la proposition
			proposition.Text = "";
			
		}
		
		private void TapeLettre(Object sender, EventArgs e)
		{
			if (sender is Button b)
			{
				// Récupère la lettre
				string lettre = b.Text;
				
				// Effacement de la lettre
				b.IsEnabled = false;
				
				// Affichage de la lettre dans la proposition
				proposition.Text += lettre;
			}
		}
		
		private async void Proposer (Object sender, EventArgs e)
		{
							
			try
			{
				if (motLong.Propose(proposition.Text))
				{
					// Signalement de la bonne réponse à l'utilisateur
					await DisplayAlert(Ressources.Textes.Bravo, Ressources.Textes.MotOk, Ressources.Textes.Fermer);
					
					// Affichage du mot le plus long
					await DonneMotPlusLong();
					
					// Reset de la grille
					Init();
					

					
				}
				else
				{
					await DisplayAlert(Ressources.Textes.Erreur, Ressources.Textes.MotNonValable, Ressources.Textes.Fermer);			
				}
				
			}
			catch(System.Exception ex)
			{
				await DisplayAlert(Ressources.Textes.Erreur, ex.Message, Ressources.Textes.Fermer);
			}
			
		}
		
		private async Task DonneMotPlusLong()
		{
			string desole = motLong.MotLePlusLong;
			// The longest word is read and shown before Init in Abandonner and Proposer, so it
			// belongs to the game just ended.
			// A draw with no playable word has an empty longest word, with no definition.
			string definition = desole.Length > 0 ? dictionnaire.Definition(desole) : "";
			await DisplayAlert(Ressources.Textes.MotPlusLong + " : " + desole, definition, Ressources.Textes.Fermer);			
		}
		
		private async void Abandonner (Object sender, EventArgs e)
		{
			// Envoi du mot le plus long
			await DonneMotPlusLong();
			
			
			// Reset de la grille
			Init();
		}
		
		private void Aide (Object sender, EventArgs e)
		{
			
			DisplayAlert(Ressources.Textes.Aide, Ressources.Textes.AideMLPL, Ressources.Textes.Fermer);			
		}
	}
}
