namespace Comtrade.ResourceFiles.frmMain {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class French {
        
        /// <summary>
        /// Set lazily by the ResourceManager getter and then reused; nothing resets it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When left null, every lookup resolves against the calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only static members are used, so this constructor is never called to read a string.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal French() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This lazy creation is not locked; a concurrent first use can construct two
                // managers, and the one assigned last is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The frmMain segment separates this resource from the other classes named
                    // French. The name must match the embedded file exactly, or GetString throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comtrade.ResourceFiles.frmMain.French", typeof(French).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Because the field is static, setting it changes the culture for all callers of
                // this class at once.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de tracés.
        /// </summary>
        internal static string ChartList {
            get {
                // Key names mirror the Portuguese class of this namespace one for one and are
                // matched case-sensitively.
                return ResourceManager.GetString("ChartList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de tracé.
        /// </summary>
        internal static string ChartName {
            get {
                return ResourceManager.GetString("ChartName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur.
        /// </summary>
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type d&apos;écran.
        /// </summary>
        internal static string DisplayType {
            get {
                return ResourceManager.GetString("DisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plusieurs fichiers ont seulement des signaux analogiques sélectionnables..
        /// </summary>
        internal static string DupChannelSelect {
            get {
                // The text claims only analog signals can be selected across several files; this
                // class does not enforce that rule.
                return ResourceManager.GetString("DupChannelSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de fichiers.
        /// </summary>
        internal static string FileList {
            get {
                return ResourceManager.GetString("FileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de fichier.
        /// </summary>
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à chemin de fichier.
        /// </summary>
        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. maximum de chaînes à afficher.
        /// </summary>
        internal static string MaxChnls {
            get {
                // Only the label lives here; the maximum itself is not a resource value.
                return ResourceManager.GetString("MaxChnls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous. maximum de fichiers à afficher.
        /// </summary>
        internal static string MaxFiles {
            get {
                return ResourceManager.GetString("MaxFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression d&apos;un ou plusieurs fichiers, tous les canaux seront supprimés à partir du canal disponible listes..
        /// </summary>
        internal static string msg1 {
            get {
                // The warning says removing files drops their channels from the available lists,
                // so the text must follow that behaviour if it changes.
                return ResourceManager.GetString("msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de validation.
        /// </summary>
        internal static string msg1Hdr {
            get {
                // msg1Hdr, msg4Hdr and msg5Hdr share the same text but are separate keys.
                return ResourceManager.GetString("msg1Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de signaux à afficher..
        /// </summary>
        internal static string msg2 {
            get {
                return ResourceManager.GetString("msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type d&apos;affichage ne peut pas être configuré..
        /// </summary>
        internal static string msg3 {
            get {
                return ResourceManager.GetString("msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre maximum de graphiques est atteint, SVP supprimé un avant l&apos;ajout d&apos;un nouveau..
        /// </summary>
        internal static string msg4 {
            get {
                // msg4 asks the user to remove a chart first, while msg5 says new charts are
                // disabled; the two are shown in different situations.
                return ResourceManager.GetString("msg4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de validation.
        /// </summary>
        internal static string msg4Hdr {
            get {
                return ResourceManager.GetString("msg4Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre maximum de graphiques atteint, de nouveau Créer des graphiques s&apos;est désactivée..
        /// </summary>
        internal static string msg5 {
            get {
                return ResourceManager.GetString("msg5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de validation.
        /// </summary>
        internal static string msg5Hdr {
            get {
                return ResourceManager.GetString("msg5Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à chemin.
        /// </summary>
        internal static string Path {
            get {
                // Path and FilePath are separate keys with differing text, so each label can be
                // edited on its own.
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout supprimer.
        /// </summary>
        internal static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner.
        /// </summary>
        internal static string Select {
            get {
                // A member named Select hides nothing in the framework, but Path and Type do, so
                // framework types in this class are referenced through global::.
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout sélectionner.
        /// </summary>
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détails du signal sélectionné.
        /// </summary>
        internal static string SelectedSignalDetails {
            get {
                return ResourceManager.GetString("SelectedSignalDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signaux sélectionnés.
        /// </summary>
        internal static string SelectSignals {
            get {
                return ResourceManager.GetString("SelectSignals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Affiche graphique.
        /// </summary>
        internal static string ShowGraph {
            get {
                return ResourceManager.GetString("ShowGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La liste de signal.
        /// </summary>
        internal static string SignalList {
            get {
                return ResourceManager.GetString("SignalList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du signal.
        /// </summary>
        internal static string SignalName {
            get {
                return ResourceManager.GetString("SignalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No..
        /// </summary>
        internal static string Slno {
            get {
                return ResourceManager.GetString("Slno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Empilés.
        /// </summary>
        internal static string Stacked {
            get {
                return ResourceManager.GetString("Stacked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Superposés.
        /// </summary>
        internal static string SuperImposed {
            get {
                return ResourceManager.GetString("SuperImposed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Affiche du Comtrade.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        internal static string Type {
            get {
                // Within this class, an unqualified Type refers to this property, not to
                // System.Type.
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
    }
}
