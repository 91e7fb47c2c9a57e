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
    internal class Portuguese {
        
        /// <summary>
        /// Filled on the first ResourceManager access and held until the process ends.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// While null, each lookup uses the calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Instances serve no purpose, because all access goes through static members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Portuguese() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check is not synchronised; simultaneous first calls may create two managers,
                // and the last assignment is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must exactly match the embedded Portuguese resource under
                    // frmGrphicalView; any difference raises MissingManifestResourceException on
                    // lookup.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comtrade.ResourceFiles.frmGrphicalView.Portuguese", typeof(Portuguese).Assembly);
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
                // This is a single static value for the whole class, so changing it affects all
                // threads at once.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adicionar Marcador.
        /// </summary>
        internal static string addmarker {
            get {
                // Keys match the French and Spanish classes of this namespace one for one and are
                // compared case-sensitively.
                return ResourceManager.GetString("addmarker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à alinhar gráfico.
        /// </summary>
        internal static string chartalign {
            get {
                return ResourceManager.GetString("chartalign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuração do Gráfico.
        /// </summary>
        internal static string chartsetting {
            get {
                return ResourceManager.GetString("chartsetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gráfico.
        /// </summary>
        internal static string clmnChrtHdr {
            get {
                return ResourceManager.GetString("clmnChrtHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Selecionar.
        /// </summary>
        internal static string clmnSelectHdr {
            get {
                return ResourceManager.GetString("clmnSelectHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sinal.
        /// </summary>
        internal static string clmnSignalHdr {
            get {
                return ResourceManager.GetString("clmnSignalHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tempo inicial.
        /// </summary>
        internal static string clmnStrtTimeHdr {
            get {
                return ResourceManager.GetString("clmnStrtTimeHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tempo de disparo.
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
                // Cursor and cursorHdr are distinct keys that currently carry the same text.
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
        ///   Recherche une chaîne localisée semblable à Diferenças .
        /// </summary>
        internal static string DeltaValues {
            get {
                // The stored text includes a trailing space, which is returned along with it.
                return ResourceManager.GetString("DeltaValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ocultar Sinal.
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
        ///   Recherche une chaîne localisée semblable à Configurações do Marcador.
        /// </summary>
        internal static string markersetting {
            get {
                return ResourceManager.GetString("markersetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Número máximo de marcadores alcançado..
        /// </summary>
        internal static string msg1 {
            get {
                // The text reports that the marker limit has been reached; it does not state the
                // limit itself.
                return ResourceManager.GetString("msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erro de Validação.
        /// </summary>
        internal static string msg1Hdr {
            get {
                // msg1Hdr and msg2Hdr have identical text but remain separate keys.
                return ResourceManager.GetString("msg1Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Não se pode ampliar acima de uma simples unidade..
        /// </summary>
        internal static string msg2 {
            get {
                // The one-unit zoom bound is written into the text, so it needs a manual edit if
                // the bound changes.
                return ResourceManager.GetString("msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erro de Validação.
        /// </summary>
        internal static string msg2Hdr {
            get {
                return ResourceManager.GetString("msg2Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Não se pode ampliar abaixo de cinquenta unidades..
        /// </summary>
        internal static string msg3 {
            get {
                // The fifty-unit bound lives only in the text and does not follow any value in
                // code.
                return ResourceManager.GetString("msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Selecione o marcador(valor) que deseja excluir.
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
        ///   Recherche une chaîne localisée semblable à Mostrar Sinal.
        /// </summary>
        internal static string ShowSignal {
            get {
                return ResourceManager.GetString("ShowSignal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mostrar Eixo do tempo.
        /// </summary>
        internal static string showxAxis {
            get {
                return ResourceManager.GetString("showxAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aampliar.
        /// </summary>
        internal static string Zoom {
            get {
                // The text differs from the Spanish Zoom entry, so each language resource is
                // edited on its own.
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
