namespace Comtrade.ResourceFiles.frmGrphicalView {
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
        /// Assigned once on first access to ResourceManager and reused for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, which leaves culture selection to the current thread's CurrentUICulture
        /// at each call.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// This is never required, because every member of the class is static.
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
                // There is no lock here, so a race on first use can create two managers; the
                // second simply replaces the first.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The namespace segment frmGrphicalView in this base name is what separates
                    // this resource from the other French classes. It must match the embedded name
                    // exactly, or lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comtrade.ResourceFiles.frmGrphicalView.French", typeof(French).Assembly);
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
                // The value is shared across all threads and callers of this class, so setting it
                // affects every later lookup.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un marqueur.
        /// </summary>
        internal static string addmarker {
            get {
                // Key names here are case-sensitive and identical across the French, Spanish and
                // Portuguese classes of this namespace.
                return ResourceManager.GetString("addmarker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligne graphique.
        /// </summary>
        internal static string chartalign {
            get {
                return ResourceManager.GetString("chartalign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages du graphe.
        /// </summary>
        internal static string chartsetting {
            get {
                return ResourceManager.GetString("chartsetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graphique.
        /// </summary>
        internal static string clmnChrtHdr {
            get {
                return ResourceManager.GetString("clmnChrtHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select.
        /// </summary>
        internal static string clmnSelectHdr {
            get {
                return ResourceManager.GetString("clmnSelectHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signal.
        /// </summary>
        internal static string clmnSignalHdr {
            get {
                return ResourceManager.GetString("clmnSignalHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de début.
        /// </summary>
        internal static string clmnStrtTimeHdr {
            get {
                return ResourceManager.GetString("clmnStrtTimeHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de déclenchement.
        /// </summary>
        internal static string clmnTrigTimeHdr {
            get {
                return ResourceManager.GetString("clmnTrigTimeHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Curseur.
        /// </summary>
        internal static string Cursor {
            get {
                // Cursor and cursorHdr hold separate keys with the same text, so each can be
                // reworded independently.
                return ResourceManager.GetString("Cursor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Curseur.
        /// </summary>
        internal static string cursorHdr {
            get {
                return ResourceManager.GetString("cursorHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Différences .
        /// </summary>
        internal static string DeltaValues {
            get {
                // The stored text ends in a space, and GetString returns that space as part of the
                // string.
                return ResourceManager.GetString("DeltaValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Masquer le signal.
        /// </summary>
        internal static string HideSignal {
            get {
                return ResourceManager.GetString("HideSignal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marqueur.
        /// </summary>
        internal static string Marker {
            get {
                return ResourceManager.GetString("Marker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration du marqueur.
        /// </summary>
        internal static string markersetting {
            get {
                return ResourceManager.GetString("markersetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre maximum de marqueurs utilisés..
        /// </summary>
        internal static string msg1 {
            get {
                // msg1 and msg1Hdr are separate keys, and the header text is looked up on its own.
                return ResourceManager.GetString("msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de Validation.
        /// </summary>
        internal static string msg1Hdr {
            get {
                return ResourceManager.GetString("msg1Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de zoomer au-dessus d&apos;une seule unité..
        /// </summary>
        internal static string msg2 {
            get {
                // The limit of one unit is written into the message text, so it must be edited by
                // hand if the zoom limit changes.
                return ResourceManager.GetString("msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de Validation.
        /// </summary>
        internal static string msg2Hdr {
            get {
                // This key is kept separate from msg1Hdr even though the text is the same.
                return ResourceManager.GetString("msg2Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de zoomer en dessous de cinquante unités..
        /// </summary>
        internal static string msg3 {
            get {
                // The fifty-unit limit appears literally in this text and does not follow any
                // constant in code.
                return ResourceManager.GetString("msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez la valeur du marqueur à supprimer..
        /// </summary>
        internal static string msg4 {
            get {
                return ResourceManager.GetString("msg4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre le zoom à 100%.
        /// </summary>
        internal static string resetzoom {
            get {
                return ResourceManager.GetString("resetzoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montrer le signal.
        /// </summary>
        internal static string ShowSignal {
            get {
                return ResourceManager.GetString("ShowSignal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher l&apos;axe du temps.
        /// </summary>
        internal static string showxAxis {
            get {
                return ResourceManager.GetString("showxAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom.
        /// </summary>
        internal static string Zoom {
            get {
                // Zoom, zoomin and zoomout are three distinct keys; a missing one returns null
                // instead of throwing.
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom in.
        /// </summary>
        internal static string zoomin {
            get {
                return ResourceManager.GetString("zoomin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom out.
        /// </summary>
        internal static string zoomout {
            get {
                return ResourceManager.GetString("zoomout", resourceCulture);
            }
        }
    }
}
