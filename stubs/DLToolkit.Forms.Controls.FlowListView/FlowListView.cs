// Remplaçant du contrôle FlowListView de DLToolkit, qui n'est pas servi ici : une ListView
// qui montre FlowItemsSource en lignes de FlowColumnCount cellules faites par
// FlowColumnTemplate ; seuls les membres appelés par Jeu2Mots.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        IEnumerable elements;
        List<object> liste = new List<object>();

        public FlowListView()
        {
            ItemTemplate = new DataTemplate(CreeLigne);
        }

        public int FlowColumnCount { get; set; } = 1;

        public DataTemplate FlowColumnTemplate { get; set; }

        public object FlowLastTappedItem { get; private set; }

        public event EventHandler<ItemTappedEventArgs> FlowItemTapped;

        public IEnumerable FlowItemsSource
        {
            get { return elements; }
            set
            {
                if (elements is INotifyCollectionChanged ancienne) ancienne.CollectionChanged -= Changement;
                elements = value;
                if (elements is INotifyCollectionChanged nouvelle) nouvelle.CollectionChanged += Changement;
                Lignes();
            }
        }

        void Changement(object sender, NotifyCollectionChangedEventArgs e)
        {
            Lignes();
        }

        // Découpe les éléments en lignes de FlowColumnCount
        void Lignes()
        {
            liste = elements?.Cast<object>().ToList() ?? new List<object>();
            var lignes = new List<List<object>>();
            for (int i = 0; i < liste.Count; i += FlowColumnCount)
            {
                lignes.Add(liste.Skip(i).Take(FlowColumnCount).ToList());
            }
            ItemsSource = lignes;
        }

        // Une ligne : une grille d'autant de colonnes, chaque cellule liée à son élément
        object CreeLigne()
        {
            var grille = new Grid();
            var cellule = new ViewCell { View = grille };
            cellule.BindingContextChanged += (s, e) =>
            {
                grille.Children.Clear();
                if (!(cellule.BindingContext is List<object> ligne)) return;
                for (int i = 0; i < ligne.Count; i++)
                {
                    var vue = (View)FlowColumnTemplate.CreateContent();
                    object element = ligne[i];
                    vue.BindingContext = element;
                    var tape = new TapGestureRecognizer();
                    tape.Tapped += (o, a) =>
                    {
                        FlowLastTappedItem = element;
                        FlowItemTapped?.Invoke(this, new ItemTappedEventArgs(null, element, liste.IndexOf(element)));
                    };
                    vue.GestureRecognizers.Add(tape);
                    grille.Children.Add(vue, i, 0);
                }
            };
            return cellule;
        }
    }
}
