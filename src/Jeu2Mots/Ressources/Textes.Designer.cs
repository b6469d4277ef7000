namespace Jeu2Mots.Ressources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Textes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Textes() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jeu2Mots.Ressources.Textes", typeof(Textes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Abandon {
            get {
                return ResourceManager.GetString("Abandon", resourceCulture);
            }
        }
        
        public static string Aide {
            get {
                return ResourceManager.GetString("Aide", resourceCulture);
            }
        }
        
        public static string AideBoggle {
            get {
                return ResourceManager.GetString("AideBoggle", resourceCulture);
            }
        }
        
        public static string AideMLPL {
            get {
                return ResourceManager.GetString("AideMLPL", resourceCulture);
            }
        }
        
        public static string AidePendu {
            get {
                return ResourceManager.GetString("AidePendu", resourceCulture);
            }
        }
        
        public static string Bravo {
            get {
                return ResourceManager.GetString("Bravo", resourceCulture);
            }
        }
        
        public static string Consonne {
            get {
                return ResourceManager.GetString("Consonne", resourceCulture);
            }
        }
        
        public static string Effacer {
            get {
                return ResourceManager.GetString("Effacer", resourceCulture);
            }
        }
        
        public static string Erreur {
            get {
                return ResourceManager.GetString("Erreur", resourceCulture);
            }
        }
        
        public static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        public static string Jeu2Mots {
            get {
                return ResourceManager.GetString("Jeu2Mots", resourceCulture);
            }
        }
        
        public static string MotNonValable {
            get {
                return ResourceManager.GetString("MotNonValable", resourceCulture);
            }
        }
        
        public static string MotOk {
            get {
                return ResourceManager.GetString("MotOk", resourceCulture);
            }
        }
        
        public static string MotPlusLong {
            get {
                return ResourceManager.GetString("MotPlusLong", resourceCulture);
            }
        }
        
        public static string MPossibles {
            get {
                return ResourceManager.GetString("MPossibles", resourceCulture);
            }
        }
        
        public static string MPropose {
            get {
                return ResourceManager.GetString("MPropose", resourceCulture);
            }
        }
        
        public static string Perdu {
            get {
                return ResourceManager.GetString("Perdu", resourceCulture);
            }
        }
        
        public static string PlusDeLettres {
            get {
                return ResourceManager.GetString("PlusDeLettres", resourceCulture);
            }
        }
        
        public static string Points {
            get {
                return ResourceManager.GetString("Points", resourceCulture);
            }
        }
        
        public static string Proposer {
            get {
                return ResourceManager.GetString("Proposer", resourceCulture);
            }
        }
        
        public static string Proposition {
            get {
                return ResourceManager.GetString("Proposition", resourceCulture);
            }
        }
        
        public static string Recommencer {
            get {
                return ResourceManager.GetString("Recommencer", resourceCulture);
            }
        }
        
        public static string Solution {
            get {
                return ResourceManager.GetString("Solution", resourceCulture);
            }
        }
        
        public static string Tab1 {
            get {
                return ResourceManager.GetString("Tab1", resourceCulture);
            }
        }
        
        public static string Tab2 {
            get {
                return ResourceManager.GetString("Tab2", resourceCulture);
            }
        }
        
        public static string Tab3 {
            get {
                return ResourceManager.GetString("Tab3", resourceCulture);
            }
        }
        
        public static string Tirage {
            get {
                return ResourceManager.GetString("Tirage", resourceCulture);
            }
        }
        
        public static string TropDeLettres {
            get {
                return ResourceManager.GetString("TropDeLettres", resourceCulture);
            }
        }
        
        public static string Voyelle {
            get {
                return ResourceManager.GetString("Voyelle", resourceCulture);
            }
        }
    }
}
