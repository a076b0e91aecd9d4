namespace GalviDex.Platform {
    /// <summary>
    ///   Eine Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class cmono {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal cmono() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalviDex.Platform.cmono", typeof(cmono).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowBentLeft_16x12 {
            get {
                object obj = ResourceManager.GetObject("ArrowBentLeft_16x12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowLeft_16x16 {
            get {
                object obj = ResourceManager.GetObject("ArrowLeft_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowLeft_24x24 {
            get {
                object obj = ResourceManager.GetObject("ArrowLeft_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowLeft_32x32 {
            get {
                object obj = ResourceManager.GetObject("ArrowLeft_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowLeft_48x48 {
            get {
                object obj = ResourceManager.GetObject("ArrowLeft_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRectangularOut_16x16 {
            get {
                object obj = ResourceManager.GetObject("ArrowRectangularOut_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRectangularOut_24x24 {
            get {
                object obj = ResourceManager.GetObject("ArrowRectangularOut_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRectangularOut_32x32 {
            get {
                object obj = ResourceManager.GetObject("ArrowRectangularOut_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRectangularOut_48x48 {
            get {
                object obj = ResourceManager.GetObject("ArrowRectangularOut_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRight_16x16 {
            get {
                object obj = ResourceManager.GetObject("ArrowRight_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRight_24x24 {
            get {
                object obj = ResourceManager.GetObject("ArrowRight_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRight_32x32 {
            get {
                object obj = ResourceManager.GetObject("ArrowRight_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ArrowRight_48x48 {
            get {
                object obj = ResourceManager.GetObject("ArrowRight_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssembleAddCutting_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssembleAddCutting_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssembleAddMachine_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssembleAddMachine_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssembleDelCutting_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssembleDelCutting_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssembleDelMachine_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssembleDelMachine_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssembleMatchingNo_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssembleMatchingNo_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssembleMatchingYes_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssembleMatchingYes_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AssemblyToToolList_24x24 {
            get {
                object obj = ResourceManager.GetObject("AssemblyToToolList_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BackToSearch_24x24 {
            get {
                object obj = ResourceManager.GetObject("BackToSearch_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Barcode_16x16 {
            get {
                object obj = ResourceManager.GetObject("Barcode_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Barcode_24x24 {
            get {
                object obj = ResourceManager.GetObject("Barcode_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Barcode_32x32 {
            get {
                object obj = ResourceManager.GetObject("Barcode_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Barcode_48x48 {
            get {
                object obj = ResourceManager.GetObject("Barcode_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowIn_16x16 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowIn_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowIn_24x24 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowIn_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowIn_32x32 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowIn_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowIn_48x48 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowIn_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowOut_16x16 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowOut_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowOut_24x24 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowOut_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowOut_32x32 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowOut_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BowlArrowOut_48x48 {
            get {
                object obj = ResourceManager.GetObject("BowlArrowOut_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonArrowADown_24x24 {
            get {
                object obj = ResourceManager.GetObject("ButtonArrowADown_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonArrowAUp_24x24 {
            get {
                object obj = ResourceManager.GetObject("ButtonArrowAUp_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonPlay_16x16 {
            get {
                object obj = ResourceManager.GetObject("ButtonPlay_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonPlay_24x24 {
            get {
                object obj = ResourceManager.GetObject("ButtonPlay_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonPlay_32x32 {
            get {
                object obj = ResourceManager.GetObject("ButtonPlay_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonPlay_48x48 {
            get {
                object obj = ResourceManager.GetObject("ButtonPlay_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonPlayDown_24x24 {
            get {
                object obj = ResourceManager.GetObject("ButtonPlayDown_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ButtonPlayUp_24x24 {
            get {
                object obj = ResourceManager.GetObject("ButtonPlayUp_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Certificate_16x16 {
            get {
                object obj = ResourceManager.GetObject("Certificate_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Certificate_24x24 {
            get {
                object obj = ResourceManager.GetObject("Certificate_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Certificate_32x32 {
            get {
                object obj = ResourceManager.GetObject("Certificate_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Certificate_48x48 {
            get {
                object obj = ResourceManager.GetObject("Certificate_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ClipboardDocument_16x16 {
            get {
                object obj = ResourceManager.GetObject("ClipboardDocument_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ClipboardDocument_24x24 {
            get {
                object obj = ResourceManager.GetObject("ClipboardDocument_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ClipboardDocument_32x32 {
            get {
                object obj = ResourceManager.GetObject("ClipboardDocument_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ClipboardDocument_48x48 {
            get {
                object obj = ResourceManager.GetObject("ClipboardDocument_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CurrencyDollar_16x16 {
            get {
                object obj = ResourceManager.GetObject("CurrencyDollar_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CurrencyDollar_24x24 {
            get {
                object obj = ResourceManager.GetObject("CurrencyDollar_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CurrencyDollar_32x32 {
            get {
                object obj = ResourceManager.GetObject("CurrencyDollar_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CurrencyDollar_48x48 {
            get {
                object obj = ResourceManager.GetObject("CurrencyDollar_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CuttingData_24x24 {
            get {
                object obj = ResourceManager.GetObject("CuttingData_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CuttingDataExpert_24x24 {
            get {
                object obj = ResourceManager.GetObject("CuttingDataExpert_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Database_16x16 {
            get {
                object obj = ResourceManager.GetObject("Database_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Database_24x24 {
            get {
                object obj = ResourceManager.GetObject("Database_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Database_32x32 {
            get {
                object obj = ResourceManager.GetObject("Database_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Database_48x48 {
            get {
                object obj = ResourceManager.GetObject("Database_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Details_24x24 {
            get {
                object obj = ResourceManager.GetObject("Details_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Diskette_16x16 {
            get {
                object obj = ResourceManager.GetObject("Diskette_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Diskette_24x24 {
            get {
                object obj = ResourceManager.GetObject("Diskette_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Diskette_32x32 {
            get {
                object obj = ResourceManager.GetObject("Diskette_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Diskette_48x48 {
            get {
                object obj = ResourceManager.GetObject("Diskette_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Document_16x16 {
            get {
                object obj = ResourceManager.GetObject("Document_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Document_24x24 {
            get {
                object obj = ResourceManager.GetObject("Document_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Document_32x32 {
            get {
                object obj = ResourceManager.GetObject("Document_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Document_48x48 {
            get {
                object obj = ResourceManager.GetObject("Document_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DocumentCompare_32x32 {
            get {
                object obj = ResourceManager.GetObject("DocumentCompare_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DocumentEdit_32x32 {
            get {
                object obj = ResourceManager.GetObject("DocumentEdit_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DocumentEmpty_16x16 {
            get {
                object obj = ResourceManager.GetObject("DocumentEmpty_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DocumentEmpty_24x24 {
            get {
                object obj = ResourceManager.GetObject("DocumentEmpty_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DocumentEmpty_32x32 {
            get {
                object obj = ResourceManager.GetObject("DocumentEmpty_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DocumentEmpty_48x48 {
            get {
                object obj = ResourceManager.GetObject("DocumentEmpty_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dotdotdot_16x16 {
            get {
                object obj = ResourceManager.GetObject("dotdotdot_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dotdotdot_24x24 {
            get {
                object obj = ResourceManager.GetObject("dotdotdot_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Factory_16x16 {
            get {
                object obj = ResourceManager.GetObject("Factory_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Factory_24x24 {
            get {
                object obj = ResourceManager.GetObject("Factory_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Factory_32x32 {
            get {
                object obj = ResourceManager.GetObject("Factory_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Factory_48x48 {
            get {
                object obj = ResourceManager.GetObject("Factory_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Filter_16x16 {
            get {
                object obj = ResourceManager.GetObject("Filter_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Filter_24x24 {
            get {
                object obj = ResourceManager.GetObject("Filter_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Filter_32x32 {
            get {
                object obj = ResourceManager.GetObject("Filter_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Filter_48x48 {
            get {
                object obj = ResourceManager.GetObject("Filter_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FlowChart_16x16 {
            get {
                object obj = ResourceManager.GetObject("FlowChart_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FlowChart_24x24 {
            get {
                object obj = ResourceManager.GetObject("FlowChart_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FlowChart_32x32 {
            get {
                object obj = ResourceManager.GetObject("FlowChart_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FlowChart_48x48 {
            get {
                object obj = ResourceManager.GetObject("FlowChart_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderA_16x16 {
            get {
                object obj = ResourceManager.GetObject("FolderA_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderA_24x24 {
            get {
                object obj = ResourceManager.GetObject("FolderA_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderA_32x32 {
            get {
                object obj = ResourceManager.GetObject("FolderA_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderA_48x48 {
            get {
                object obj = ResourceManager.GetObject("FolderA_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAArrowDown_16x16 {
            get {
                object obj = ResourceManager.GetObject("FolderAArrowDown_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAArrowDown_24x24 {
            get {
                object obj = ResourceManager.GetObject("FolderAArrowDown_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAArrowDown_32x32 {
            get {
                object obj = ResourceManager.GetObject("FolderAArrowDown_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAArrowDown_48x48 {
            get {
                object obj = ResourceManager.GetObject("FolderAArrowDown_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAOpen_16x12 {
            get {
                object obj = ResourceManager.GetObject("FolderAOpen_16x12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAOpen_16x16 {
            get {
                object obj = ResourceManager.GetObject("FolderAOpen_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAOpen_24x24 {
            get {
                object obj = ResourceManager.GetObject("FolderAOpen_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAOpen_32x32 {
            get {
                object obj = ResourceManager.GetObject("FolderAOpen_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap FolderAOpen_48x48 {
            get {
                object obj = ResourceManager.GetObject("FolderAOpen_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Globe_16x16 {
            get {
                object obj = ResourceManager.GetObject("Globe_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Globe_24x24 {
            get {
                object obj = ResourceManager.GetObject("Globe_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Globe_32x32 {
            get {
                object obj = ResourceManager.GetObject("Globe_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Globe_48x48 {
            get {
                object obj = ResourceManager.GetObject("Globe_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap House_16x16 {
            get {
                object obj = ResourceManager.GetObject("House_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap House_24x24 {
            get {
                object obj = ResourceManager.GetObject("House_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap House_32x32 {
            get {
                object obj = ResourceManager.GetObject("House_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap House_48x48 {
            get {
                object obj = ResourceManager.GetObject("House_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap House_48x481 {
            get {
                object obj = ResourceManager.GetObject("House_48x481", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap InfoButton_16x16 {
            get {
                object obj = ResourceManager.GetObject("InfoButton_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap InfoButton_24x24 {
            get {
                object obj = ResourceManager.GetObject("InfoButton_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap InfoButton_32x32 {
            get {
                object obj = ResourceManager.GetObject("InfoButton_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap InfoButton_48x48 {
            get {
                object obj = ResourceManager.GetObject("InfoButton_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Label_16x16 {
            get {
                object obj = ResourceManager.GetObject("Label_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Label_24x24 {
            get {
                object obj = ResourceManager.GetObject("Label_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Label_32x32 {
            get {
                object obj = ResourceManager.GetObject("Label_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Label_48x48 {
            get {
                object obj = ResourceManager.GetObject("Label_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LightBulbFilled_48x48 {
            get {
                object obj = ResourceManager.GetObject("LightBulbFilled_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LightBulbOff_48x48 {
            get {
                object obj = ResourceManager.GetObject("LightBulbOff_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LinesMiddle_16x16 {
            get {
                object obj = ResourceManager.GetObject("LinesMiddle_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LinesMiddle_24x24 {
            get {
                object obj = ResourceManager.GetObject("LinesMiddle_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LinesMiddle_32x32 {
            get {
                object obj = ResourceManager.GetObject("LinesMiddle_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LinesMiddle_48x48 {
            get {
                object obj = ResourceManager.GetObject("LinesMiddle_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lock_16x16 {
            get {
                object obj = ResourceManager.GetObject("Lock_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lock_24x24 {
            get {
                object obj = ResourceManager.GetObject("Lock_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lock_32x32 {
            get {
                object obj = ResourceManager.GetObject("Lock_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lock_48x48 {
            get {
                object obj = ResourceManager.GetObject("Lock_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LockWithArrow_32x32 {
            get {
                object obj = ResourceManager.GetObject("LockWithArrow_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LockWithPlus_32x32 {
            get {
                object obj = ResourceManager.GetObject("LockWithPlus_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MagicWand_24x24 {
            get {
                object obj = ResourceManager.GetObject("MagicWand_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MatchC {
            get {
                object obj = ResourceManager.GetObject("MatchC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MatchM {
            get {
                object obj = ResourceManager.GetObject("MatchM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Notebook_24x24 {
            get {
                object obj = ResourceManager.GetObject("Notebook_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NotebookAdd_24x24 {
            get {
                object obj = ResourceManager.GetObject("NotebookAdd_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Paragraph_16x16 {
            get {
                object obj = ResourceManager.GetObject("Paragraph_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Paragraph_24x24 {
            get {
                object obj = ResourceManager.GetObject("Paragraph_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Paragraph_32x32 {
            get {
                object obj = ResourceManager.GetObject("Paragraph_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Paragraph_48x48 {
            get {
                object obj = ResourceManager.GetObject("Paragraph_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Pen_16x16 {
            get {
                object obj = ResourceManager.GetObject("Pen_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Pen_24x24 {
            get {
                object obj = ResourceManager.GetObject("Pen_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Pen_32x32 {
            get {
                object obj = ResourceManager.GetObject("Pen_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Pen_48x48 {
            get {
                object obj = ResourceManager.GetObject("Pen_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Preset_24x24 {
            get {
                object obj = ResourceManager.GetObject("Preset_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PresettingExport_24x24 {
            get {
                object obj = ResourceManager.GetObject("PresettingExport_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PriceLabel_16x16 {
            get {
                object obj = ResourceManager.GetObject("PriceLabel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PriceLabel_24x24 {
            get {
                object obj = ResourceManager.GetObject("PriceLabel_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PriceLabel_32x32 {
            get {
                object obj = ResourceManager.GetObject("PriceLabel_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PriceLabel_48x48 {
            get {
                object obj = ResourceManager.GetObject("PriceLabel_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_16x16 {
            get {
                object obj = ResourceManager.GetObject("Printer_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_16x16_I {
            get {
                object obj = ResourceManager.GetObject("Printer_16x16_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_24x24 {
            get {
                object obj = ResourceManager.GetObject("Printer_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_24x24_I {
            get {
                object obj = ResourceManager.GetObject("Printer_24x24_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_32x32 {
            get {
                object obj = ResourceManager.GetObject("Printer_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_32x32_I {
            get {
                object obj = ResourceManager.GetObject("Printer_32x32_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_48x48 {
            get {
                object obj = ResourceManager.GetObject("Printer_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Printer_48x48_I {
            get {
                object obj = ResourceManager.GetObject("Printer_48x48_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_16x16 {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_16x16_I {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_16x16_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_24x24 {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_24x24_I {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_24x24_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_32x32 {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_32x32_I {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_32x32_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_48x48 {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap QuestionButton_48x48_I {
            get {
                object obj = ResourceManager.GetObject("QuestionButton_48x48_I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ReadingGlass_16x16 {
            get {
                object obj = ResourceManager.GetObject("ReadingGlass_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ReadingGlass_24x24 {
            get {
                object obj = ResourceManager.GetObject("ReadingGlass_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ReadingGlass_32x32 {
            get {
                object obj = ResourceManager.GetObject("ReadingGlass_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ReadingGlass_48x48 {
            get {
                object obj = ResourceManager.GetObject("ReadingGlass_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Redraw_24x24 {
            get {
                object obj = ResourceManager.GetObject("Redraw_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Redraw_32x32 {
            get {
                object obj = ResourceManager.GetObject("Redraw_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap RedrawBatch_24x24 {
            get {
                object obj = ResourceManager.GetObject("RedrawBatch_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap RedrawBatch_32x32 {
            get {
                object obj = ResourceManager.GetObject("RedrawBatch_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Rename_32x32 {
            get {
                object obj = ResourceManager.GetObject("Rename_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Scroll_16x16 {
            get {
                object obj = ResourceManager.GetObject("Scroll_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Scroll_24x24 {
            get {
                object obj = ResourceManager.GetObject("Scroll_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Scroll_32x32 {
            get {
                object obj = ResourceManager.GetObject("Scroll_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Scroll_48x48 {
            get {
                object obj = ResourceManager.GetObject("Scroll_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchAltCode_16x16 {
            get {
                object obj = ResourceManager.GetObject("SearchAltCode_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchAltCode_48x48 {
            get {
                object obj = ResourceManager.GetObject("SearchAltCode_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchAssembly_16x16 {
            get {
                object obj = ResourceManager.GetObject("SearchAssembly_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchAssembly_48x48 {
            get {
                object obj = ResourceManager.GetObject("SearchAssembly_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchCompontent_16x16 {
            get {
                object obj = ResourceManager.GetObject("SearchCompontent_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchCompontent_48x48 {
            get {
                object obj = ResourceManager.GetObject("SearchCompontent_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchONum_16x16 {
            get {
                object obj = ResourceManager.GetObject("SearchONum_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchONum_48x48 {
            get {
                object obj = ResourceManager.GetObject("SearchONum_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchToolList_16x16 {
            get {
                object obj = ResourceManager.GetObject("SearchToolList_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SearchToolList_48x48 {
            get {
                object obj = ResourceManager.GetObject("SearchToolList_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ShapeContour_24x24 {
            get {
                object obj = ResourceManager.GetObject("ShapeContour_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SortedByT_24x24 {
            get {
                object obj = ResourceManager.GetObject("SortedByT_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap StatisticsTableDown_16x16 {
            get {
                object obj = ResourceManager.GetObject("StatisticsTableDown_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap StatisticsTableDown_24x24 {
            get {
                object obj = ResourceManager.GetObject("StatisticsTableDown_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap StatisticsTableDown_32x32 {
            get {
                object obj = ResourceManager.GetObject("StatisticsTableDown_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap StatisticsTableDown_48x48 {
            get {
                object obj = ResourceManager.GetObject("StatisticsTableDown_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Trashcan_16x16 {
            get {
                object obj = ResourceManager.GetObject("Trashcan_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Trashcan_24x24 {
            get {
                object obj = ResourceManager.GetObject("Trashcan_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Trashcan_32x32 {
            get {
                object obj = ResourceManager.GetObject("Trashcan_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Trashcan_48x48 {
            get {
                object obj = ResourceManager.GetObject("Trashcan_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Truck_16x16 {
            get {
                object obj = ResourceManager.GetObject("Truck_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Truck_24x24 {
            get {
                object obj = ResourceManager.GetObject("Truck_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Truck_32x32 {
            get {
                object obj = ResourceManager.GetObject("Truck_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Truck_48x48 {
            get {
                object obj = ResourceManager.GetObject("Truck_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TwoDocuments_16x16 {
            get {
                object obj = ResourceManager.GetObject("TwoDocuments_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TwoDocuments_24x24 {
            get {
                object obj = ResourceManager.GetObject("TwoDocuments_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TwoDocuments_32x32 {
            get {
                object obj = ResourceManager.GetObject("TwoDocuments_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap TwoDocuments_48x48 {
            get {
                object obj = ResourceManager.GetObject("TwoDocuments_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
