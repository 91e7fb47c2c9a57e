namespace Comtrade.ResourceFiles.frmChartSetting {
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
    internal class Spanish {
        
        /// <summary>
        /// Built lazily by the ResourceManager getter and held for the life of the process; it is
        /// never cleared.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set; with null, lookups fall back to the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only static members exist here, so no instance is ever required.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Spanish() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Unsynchronised lazy creation: concurrent first calls can each construct a
                // manager, and the last write wins with identical content.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This base name must match the embedded resource name exactly, including the
                    // frmChartSetting namespace that keeps it apart from the other Spanish
                    // classes. A mismatch surfaces as MissingManifestResourceException on the
                    // first lookup.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comtrade.ResourceFiles.frmChartSetting.Spanish", typeof(Spanish).Assembly);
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
                // This is a static setting shared by every caller of this class, not a per-thread
                // or per-form value.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aceptar.
        /// </summary>
        internal static string Apply {
            get {
                // The key strings are the same as in the French class of this namespace, so the
                // two classes can be swapped without renaming keys.
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancelar.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plano.
        /// </summary>
        internal static string Chart {
            get {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Planos.
        /// </summary>
        internal static string Charts {
            get {
                return ResourceManager.GetString("Charts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Altura.
        /// </summary>
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Los valores que ingresó no son aceptados. La altura del Plano debe ser entre 285 hasta 850 pixeles..
        /// </summary>
        internal static string Msg1 {
            get {
                // The message spells out the 285 to 850 pixel bound in the text itself, so it must
                // be edited by hand if that bound changes.
                return ResourceManager.GetString("Msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error de Validación.
        /// </summary>
        internal static string Msg1Title {
            get {
                // This key is kept apart from Msg2Title despite the identical text, so each can
                // change alone.
                return ResourceManager.GetString("Msg1Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à El valor que ingresó es inválido..
        /// </summary>
        internal static string Msg2 {
            get {
                return ResourceManager.GetString("Msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error de Validación.
        /// </summary>
        internal static string Msg2Title {
            get {
                return ResourceManager.GetString("Msg2Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La altura del Plano fue ajustada exitosamente..
        /// </summary>
        internal static string Msg3 {
            get {
                // This is a confirmation text with no paired title key, unlike Msg1 and Msg2.
                return ResourceManager.GetString("Msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ConfiguraciÃ³n de Planos.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
