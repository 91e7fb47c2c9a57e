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
    internal class Spanish {
        
        /// <summary>
        /// Created on first use and reused afterwards; it is never reset.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// A null value defers to CurrentUICulture of the thread doing the lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// This is never needed, because the class exposes only static members.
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
                // No lock is taken, so a first-use race may build two managers; the later
                // assignment is the one kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name includes frmGrphicalView, which keeps this Spanish resource
                    // distinct from the one under frmChartSetting. It must match the embedded name
                    // exactly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comtrade.ResourceFiles.frmGrphicalView.Spanish", typeof(Spanish).Assembly);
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
                // This is static, so the culture applies to every lookup through this class on any
                // thread.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Agregar Marcador.
        /// </summary>
        internal static string addmarker {
            get {
                // Key names are case-sensitive and shared with the French and Portuguese classes
                // of this namespace.
                return ResourceManager.GetString("addmarker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alinear plano.
        /// </summary>
        internal static string chartalign {
            get {
                return ResourceManager.GetString("chartalign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuración de Planos.
        /// </summary>
        internal static string chartsetting {
            get {
                return ResourceManager.GetString("chartsetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plano.
        /// </summary>
        internal static string clmnChrtHdr {
            get {
                return ResourceManager.GetString("clmnChrtHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seleccionar.
        /// </summary>
        internal static string clmnSelectHdr {
            get {
                return ResourceManager.GetString("clmnSelectHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Señal.
        /// </summary>
        internal static string clmnSignalHdr {
            get {
                return ResourceManager.GetString("clmnSignalHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tiempo Inicio.
        /// </summary>
        internal static string clmnStrtTimeHdr {
            get {
                return ResourceManager.GetString("clmnStrtTimeHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tiempo Activación.
        /// </summary>
        internal static string clmnTrigTimeHdr {
            get {
                return ResourceManager.GetString("clmnTrigTimeHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cursor.
        /// </summary>
        internal static string Cursor {
            get {
                // Cursor and cursorHdr are separate keys even though their text is the same.
                return ResourceManager.GetString("Cursor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cursor.
        /// </summary>
        internal static string cursorHdr {
            get {
                return ResourceManager.GetString("cursorHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diferencias .
        /// </summary>
        internal static string DeltaValues {
            get {
                // The returned text ends with a space taken from the resource.
                return ResourceManager.GetString("DeltaValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ocultar Señal.
        /// </summary>
        internal static string HideSignal {
            get {
                return ResourceManager.GetString("HideSignal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marcador.
        /// </summary>
        internal static string Marker {
            get {
                return ResourceManager.GetString("Marker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuración del Marcador.
        /// </summary>
        internal static string markersetting {
            get {
                return ResourceManager.GetString("markersetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à El máximo de marcadores usados..
        /// </summary>
        internal static string msg1 {
            get {
                // msg1 states that the marker limit has been reached, without giving the number.
                return ResourceManager.GetString("msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error de Validación.
        /// </summary>
        internal static string msg1Hdr {
            get {
                return ResourceManager.GetString("msg1Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No se puede hacer zoom arriba de una unidad simple..
        /// </summary>
        internal static string msg2 {
            get {
                // The limit of one unit is fixed in this text and must be edited if the zoom rule
                // changes.
                return ResourceManager.GetString("msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error de Validación.
        /// </summary>
        internal static string msg2Hdr {
            get {
                return ResourceManager.GetString("msg2Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No se puede hacer zoom debajo de informacion de cincuenta unidades..
        /// </summary>
        internal static string msg3 {
            get {
                // The fifty-unit limit appears only in this text, not in any code-side constant.
                return ResourceManager.GetString("msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seleccione el marcador(valor) que desea remover..
        /// </summary>
        internal static string msg4 {
            get {
                return ResourceManager.GetString("msg4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reinicializar Escala.
        /// </summary>
        internal static string resetzoom {
            get {
                return ResourceManager.GetString("resetzoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mostrar Señal.
        /// </summary>
        internal static string ShowSignal {
            get {
                return ResourceManager.GetString("ShowSignal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mostrar Eje del Tiempo.
        /// </summary>
        internal static string showxAxis {
            get {
                return ResourceManager.GetString("showxAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ampliar.
        /// </summary>
        internal static string Zoom {
            get {
                // A key missing from the resource file makes this getter return null rather than
                // throw.
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ampliar+.
        /// </summary>
        internal static string zoomin {
            get {
                return ResourceManager.GetString("zoomin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ampliar-.
        /// </summary>
        internal static string zoomout {
            get {
                return ResourceManager.GetString("zoomout", resourceCulture);
            }
        }
    }
}
