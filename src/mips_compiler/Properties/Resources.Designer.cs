namespace mips_compiler.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("mips_compiler.Properties.Resources", typeof(Resources).Assembly);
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
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __create_alu {
            get {
                object obj = ResourceManager.GetObject("__create_alu", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __create_line {
            get {
                object obj = ResourceManager.GetObject("__create_line", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __create_mem {
            get {
                object obj = ResourceManager.GetObject("__create_mem", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __create_mux {
            get {
                object obj = ResourceManager.GetObject("__create_mux", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __create_text {
            get {
                object obj = ResourceManager.GetObject("__create_text", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap __help_1 {
            get {
                object obj = ResourceManager.GetObject("__help_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __open {
            get {
                object obj = ResourceManager.GetObject("__open", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon __save {
            get {
                object obj = ResourceManager.GetObject("__save", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon joiner_cursor_38 {
            get {
                object obj = ResourceManager.GetObject("joiner_cursor_38", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MipserDP_17 {
            get {
                object obj = ResourceManager.GetObject("MipserDP_17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon moove_icon_07 {
            get {
                object obj = ResourceManager.GetObject("moove_icon_07", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à
        ///
        ///module main ();////Component layers
        ///    input RST,CLK_2KHz;
        ///    output red1, red2, red3, redN, greenN, red4,yellow4 , flash;
        ///    R13 pow_1(green1,red1A);
        ///R13 pow_2(green2,red2A);
        ///R13 pow_3(green3,red3A);
        ///R13 pow_4(green4,red4A),
        ///    R17 pow_A(greenA,redA);//4 Main relays
        ///
        ///    inverter pow_5(red2,green2);
        ///    inverter pow_6(red3,green3);/ ainsi que d&apos;autres lignes vides...
        /// </summary>
        internal static string prog1 {
            get {
                return ResourceManager.GetString("prog1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à /////Component layers
        ///module main();
        ///module main(
        ///input RST,CLK_2KHz,
        ///output red1, red2, red3, redN, greenN, red4,yellow4, flash);
        ///	R13 pow_1(green1,red1A);
        ///	R13 pow_2(green2,red2A);
        ///	R13 pow_3(green3,red3A);
        ///	R13 pow_4(green4,red4A),
        ///	R17 pow_A(greenA,redA);//4 Main relays
        ///	inverter pow_5(red2,green2);
        ///	inverter pow_6(red3,green3);
        ///	inverter pow_7(red4,green4);
        ///	inverter pow_8(redA, greenA);/////Control and timing
        ///	control mycon(CLK_2KHz,RST,T0,Tam,Tal,T1,T2,T3,T4,BAlm ...
        /// </summary>
        internal static string prog2 {
            get {
                return ResourceManager.GetString("prog2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à /////Component layers
        ///module main();
        ///module main(
        ///input RST,CLK_2KHz,
        ///output red1, red2, red3, redN, greenN, red4,yellow4, flash);
        ///	R13 pow_1(green1,red1A);
        ///	R13 pow_2(green2,red2A);
        ///	R13 pow_3(green3,red3A);
        ///	R13 pow_4(green4,red4A),
        ///	R17 pow_A(greenA,redA);//4 Main relays
        ///	inverter pow_5(red2,green2);
        ///	inverter pow_6(red3,green3);
        ///	inverter pow_7(red4,green4);
        ///	inverter pow_8(redA, greenA);/////Control and timing
        ///	control mycon(CLK_2KHz,RST,T0,Tam,Tal,T1,T2,T3,T4,BAlm ...
        /// </summary>
        internal static string prog3 {
            get {
                return ResourceManager.GetString("prog3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon zoom75_01_2 {
            get {
                object obj = ResourceManager.GetObject("zoom75_01_2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Icon semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon zoom75_01_3 {
            get {
                object obj = ResourceManager.GetObject("zoom75_01_3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
