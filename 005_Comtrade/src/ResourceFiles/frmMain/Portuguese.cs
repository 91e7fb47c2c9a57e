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
    internal class Portuguese {
        
        /// <summary>
        /// Initialised on first access to ResourceManager and kept for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This stays null unless Culture is assigned, so lookups then follow the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so creating an instance is never required.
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
                // No synchronisation is used; two threads arriving first may each create a
                // manager, and the later assignment replaces the earlier one.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This must be the exact embedded name under frmMain; a mismatch turns every
                    // property into a MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comtrade.ResourceFiles.frmMain.Portuguese", typeof(Portuguese).Assembly);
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
                // The setting is shared by the whole class and all threads, not scoped to a form.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lista dos planos.
        /// </summary>
        internal static string ChartList {
            get {
                // Keys here must stay spelled and cased as in the .resx, because GetString
                // compares them case-sensitively.
                return ResourceManager.GetString("ChartList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nome do plano.
        /// </summary>
        internal static string ChartName {
            get {
                return ResourceManager.GetString("ChartName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Escolher.
        /// </summary>
        internal static string Color {
            get {
                // The key is Color, but the Portuguese text differs from the French colour word,
                // so the translations are not aligned word for word.
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tipo de apresentação.
        /// </summary>
        internal static string DisplayType {
            get {
                return ResourceManager.GetString("DisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Múltiplos arquivos há somente como selecionar somente sinais globais..
        /// </summary>
        internal static string DupChannelSelect {
            get {
                // The text describes a rule for multiple files; the rule itself is enforced
                // elsewhere, not in this class.
                return ResourceManager.GetString("DupChannelSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lista dos Arquivos.
        /// </summary>
        internal static string FileList {
            get {
                return ResourceManager.GetString("FileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nome do Arquivo.
        /// </summary>
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caminho do Arquivo.
        /// </summary>
        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Máximo de canais apresenta.
        /// </summary>
        internal static string MaxChnls {
            get {
                // MaxChnls and MaxFiles are labels only; no limit value is stored in these
                // resources.
                return ResourceManager.GetString("MaxChnls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Máximo de arquivos apresenta.
        /// </summary>
        internal static string MaxFiles {
            get {
                return ResourceManager.GetString("MaxFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Excluindo um ou mais arquivos, todos canais serão eliminados da lista de canais disponíveis..
        /// </summary>
        internal static string msg1 {
            get {
                // This text warns that removing files also removes their channels, so it should
                // stay in step with that behaviour.
                return ResourceManager.GetString("msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erro de Validação.
        /// </summary>
        internal static string msg1Hdr {
            get {
                return ResourceManager.GetString("msg1Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nenhum sinal para ser apresentado..
        /// </summary>
        internal static string msg2 {
            get {
                return ResourceManager.GetString("msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tipo de apresentação não pôde ser configurado..
        /// </summary>
        internal static string msg3 {
            get {
                return ResourceManager.GetString("msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Máximo de planos alcançados, por favor, remova um antes de acrescentar um novo..
        /// </summary>
        internal static string msg4 {
            get {
                // msg4 and msg5 both concern the chart limit but are distinct keys with their own
                // headers.
                return ResourceManager.GetString("msg4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erro de Validação.
        /// </summary>
        internal static string msg4Hdr {
            get {
                // This is a separate header key from msg1Hdr and msg5Hdr despite the identical
                // text.
                return ResourceManager.GetString("msg4Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Máximo de planos alcançados, a traçagem de novos planos é desativada..
        /// </summary>
        internal static string msg5 {
            get {
                return ResourceManager.GetString("msg5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erro de Validação.
        /// </summary>
        internal static string msg5Hdr {
            get {
                return ResourceManager.GetString("msg5Hdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caminho.
        /// </summary>
        internal static string Path {
            get {
                // Path and FilePath are different keys, so changing one label leaves the other
                // untouched.
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remover tudo.
        /// </summary>
        internal static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Selecionar.
        /// </summary>
        internal static string Select {
            get {
                // The property names Path, Select, Type and Color hide framework names inside this
                // class. That is why types here are written with a global:: prefix.
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Selecionar Tudo.
        /// </summary>
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Detalhes do Sinal Selecionado.
        /// </summary>
        internal static string SelectedSignalDetails {
            get {
                return ResourceManager.GetString("SelectedSignalDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sinais Selecionados.
        /// </summary>
        internal static string SelectSignals {
            get {
                return ResourceManager.GetString("SelectSignals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graficar.
        /// </summary>
        internal static string ShowGraph {
            get {
                return ResourceManager.GetString("ShowGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lista dos Sinais.
        /// </summary>
        internal static string SignalList {
            get {
                return ResourceManager.GetString("SignalList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nome do sinal.
        /// </summary>
        internal static string SignalName {
            get {
                return ResourceManager.GetString("SignalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No.
        /// </summary>
        internal static string Slno {
            get {
                return ResourceManager.GetString("Slno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Empilhado.
        /// </summary>
        internal static string Stacked {
            get {
                return ResourceManager.GetString("Stacked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sobrepostos.
        /// </summary>
        internal static string SuperImposed {
            get {
                return ResourceManager.GetString("SuperImposed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visualizador dos Eventos Comtrade.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tipo.
        /// </summary>
        internal static string Type {
            get {
                // Inside this class, a bare reference to Type binds to this property rather than
                // System.Type.
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
    }
}
