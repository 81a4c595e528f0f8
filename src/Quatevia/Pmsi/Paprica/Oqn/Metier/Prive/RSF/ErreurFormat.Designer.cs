using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.RSF;
namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.RSF
{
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
    internal class ErreurFormat
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErreurFormat() {
        }
        
        /// <summary>
        ///   Retourne l'instance mise en cache de ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.RSF.ErreurFormat", typeof(ErreurFormat).Assembly);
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
        ///   Recherche une chaîne localisée semblable à L&apos;âge est erroné : {0}.
        /// </summary>
        internal static string ERR_AGE_ERRONE {
            get {
                return ResourceManager.GetString("ERR_AGE_ERRONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le bénéficiaire a une mauvaise valeur de CPC alors qu&apos;il existe un sejour sur la période [Enregistrement {0}]..
        /// </summary>
        internal static string ERR_B_AVEC_MAUV_CPC {
            get {
                return ResourceManager.GetString("ERR_B_AVEC_MAUV_CPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : L&apos;assuré est déclaré bénéficiaire de l&apos;assurance CMU alors qu&apos;il est redevable [Enregistrement {0}].
        /// </summary>
        internal static string ERR_BENEFICIARE_CMU {
            get {
                return ResourceManager.GetString("ERR_BENEFICIARE_CMU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le redevable a une mauvaise valeur de CPC alors qu&apos;il existe un sejour sur la période [Enregistrement {0}].
        /// </summary>
        internal static string ERR_C_AVEC_MAUV_CPC {
            get {
                return ResourceManager.GetString("ERR_C_AVEC_MAUV_CPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de l&apos;acte source sur la ligne 1 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_CODE_ACTE1 {
            get {
                return ResourceManager.GetString("ERR_CODE_ACTE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de l&apos;acte source sur la ligne 2 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_CODE_ACTE2 {
            get {
                return ResourceManager.GetString("ERR_CODE_ACTE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de l&apos;acte source sur la ligne 3 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_CODE_ACTE3 {
            get {
                return ResourceManager.GetString("ERR_CODE_ACTE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de l&apos;acte source sur la ligne 4 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_CODE_ACTE4 {
            get {
                return ResourceManager.GetString("ERR_CODE_ACTE4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code de l&apos;acte source sur la ligne 5 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_CODE_ACTE5 {
            get {
                return ResourceManager.GetString("ERR_CODE_ACTE5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence : Le montant de la base de remboursement selon convention stipulé en amont dans l&apos;expédition xml n&apos;est pas égal à la somme du montant total de la base de remboursement des soins réalisés et des soins ne donnant pas lieu à prise en charge calculé par nos soins : {0}.
        /// </summary>
        internal static string ERR_COHER_AB_TOTAL_BR {
            get {
                return ResourceManager.GetString("ERR_COHER_AB_TOTAL_BR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence : Le montant total facturé pour l&apos;ensemble des actes entrant dans le calcul du montant total à rembourser selon convention stipulé en amont dans l&apos;expédition xml n&apos;est pas égal à la somme des montants totaux facturés des soins réalisés et des soins ne donnant pas lieu à prise en charge calculée par nos soins : {0}.
        /// </summary>
        internal static string ERR_COHER_AB_TOTAL_FACT {
            get {
                return ResourceManager.GetString("ERR_COHER_AB_TOTAL_FACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence : Le montant total à rembourser selon convention stipulé en amont dans l&apos;expédition xml n&apos;est pas égal à la somme du montant total à rembourser des soins réalisés et des soins ne donnant pas lieu à prise en charge calculé par nos soins : {0}.
        /// </summary>
        internal static string ERR_COHER_AB_TOTAL_REMB {
            get {
                return ResourceManager.GetString("ERR_COHER_AB_TOTAL_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence : Le montant total facturé pour l&apos;ensemble des actes entrant dans le calcul du montant total à rembourser selon convention stipulé en amont dans l&apos;expédition xml n&apos;est pas égal à la somme des montants totaux facturés des soins réalisés calculé par nos soins : {0}.
        /// </summary>
        internal static string ERR_COHER_AC_TOTAL_FACT {
            get {
                return ResourceManager.GetString("ERR_COHER_AC_TOTAL_FACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence : Le montant total à rembourser selon convention stipulé en amont dans l&apos;expédition xml n&apos;est pas égal à la somme du montant total à rembourser des soins réalisés et des soins ne donnant pas lieu à prise en charge calculé par nos soins : {0}.
        /// </summary>
        internal static string ERR_COHER_AC_TOTAL_REMB {
            get {
                return ResourceManager.GetString("ERR_COHER_AC_TOTAL_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de l&apos;acte source hors prise en charge sur la ligne 1 de la feuille de soins est erronée : {0}.
        /// </summary>
        internal static string ERR_DATE_ACTE1 {
            get {
                return ResourceManager.GetString("ERR_DATE_ACTE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de l&apos;acte source hors prise en charge sur la ligne 2 de la feuille de soins est erronée : {0}.
        /// </summary>
        internal static string ERR_DATE_ACTE2 {
            get {
                return ResourceManager.GetString("ERR_DATE_ACTE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de l&apos;acte source hors prise en charge sur la ligne 3 de la feuille de soins est erronée : {0}.
        /// </summary>
        internal static string ERR_DATE_ACTE3 {
            get {
                return ResourceManager.GetString("ERR_DATE_ACTE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de l&apos;acte source hors prise en charge sur la ligne 4 de la feuille de soins est erronée : {0}.
        /// </summary>
        internal static string ERR_DATE_ACTE4 {
            get {
                return ResourceManager.GetString("ERR_DATE_ACTE4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de l&apos;acte source hors prise en charge sur la ligne 5 de la feuille de soins est erronée : {0}.
        /// </summary>
        internal static string ERR_DATE_ACTE5 {
            get {
                return ResourceManager.GetString("ERR_DATE_ACTE5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Différence entre la base de remboursement totale stipuler en aval et la base de remboursement totale calculée : {0}.
        /// </summary>
        internal static string ERR_DIFF_BR_CALCUL {
            get {
                return ResourceManager.GetString("ERR_DIFF_BR_CALCUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Différence entre le montant de remboursement total stipuler en aval et le montant de remboursement total calculée : {0}.
        /// </summary>
        internal static string ERR_DIFF_MR_CALCUL {
            get {
                return ResourceManager.GetString("ERR_DIFF_MR_CALCUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Facture d&apos;annulation avec référence non nulle [Enregistrement {0}]..
        /// </summary>
        internal static string ERR_FACTURE_ANNULATION {
            get {
                return ResourceManager.GetString("ERR_FACTURE_ANNULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Facture nulle [Enregistrement {0}]..
        /// </summary>
        internal static string ERR_FACTURE_NULLE {
            get {
                return ResourceManager.GetString("ERR_FACTURE_NULLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le code activité de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_ACTIVITE {
            get {
                return ResourceManager.GetString("ERR_FMT_ACTIVITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le  code association de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_ASSOC {
            get {
                return ResourceManager.GetString("ERR_FMT_ASSOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la CCAM de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_CCAM {
            get {
                return ResourceManager.GetString("ERR_FMT_CCAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la clé de l&apos;immatriculation du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_CLE_IMMAT {
            get {
                return ResourceManager.GetString("ERR_FMT_CLE_IMMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le code de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COD_ACTE {
            get {
                return ResourceManager.GetString("ERR_FMT_COD_ACTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le code civilité du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_COD_CIV {
            get {
                return ResourceManager.GetString("ERR_FMT_COD_CIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le code d&apos;une prestation applicable à un bien médical : {0}.
        /// </summary>
        internal static string ERR_FMT_COD_LPP {
            get {
                return ResourceManager.GetString("ERR_FMT_COD_LPP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le code de la prise en charge 1 de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COD_PRISE_CHARGE {
            get {
                return ResourceManager.GetString("ERR_FMT_COD_PRISE_CHARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le code de remboursement exceptionnel de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COD_REMB_EXC {
            get {
                return ResourceManager.GetString("ERR_FMT_COD_REMB_EXC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le Code UCD de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COD_UCD {
            get {
                return ResourceManager.GetString("ERR_FMT_COD_UCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le coefficient de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COEF {
            get {
                return ResourceManager.GetString("ERR_FMT_COEF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le coefficient fractionnaire de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COEF_FRACT {
            get {
                return ResourceManager.GetString("ERR_FMT_COEF_FRACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le coefficient du prix de vente proposé par le fabricant case 226 (MCO) de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_COEF_MCO {
            get {
                return ResourceManager.GetString("ERR_FMT_COEF_MCO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le cpc du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_CPC {
            get {
                return ResourceManager.GetString("ERR_FMT_CPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Erreur de format sur la date de l&apos;acte source :{0}.
        /// </summary>
        internal static string ERR_FMT_DAT_ACTE {
            get {
                return ResourceManager.GetString("ERR_FMT_DAT_ACTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la date de début de séjour du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_DATDEB_SEJOUR {
            get {
                return ResourceManager.GetString("ERR_FMT_DATDEB_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la date d&apos;entrée du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_DATENT {
            get {
                return ResourceManager.GetString("ERR_FMT_DATENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la date de fin de séjour du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_DATFIN_SEJOUR {
            get {
                return ResourceManager.GetString("ERR_FMT_DATFIN_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la date de naissance du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_DATNAISS {
            get {
                return ResourceManager.GetString("ERR_FMT_DATNAISS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la date de sortie du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_DATSOR {
            get {
                return ResourceManager.GetString("ERR_FMT_DATSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 1 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT1 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 10 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT10 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 11 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT11 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 12 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT12 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 13 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT13 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 14 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT14 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 15 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT15 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 16 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT16 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 2 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT2 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 3 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT3 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 4 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT4 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 5 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT5 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 6 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT6 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 7 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT7 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 8 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT8 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le denent source à la ligne 9 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_FMT_DENT9 {
            get {
                return ResourceManager.GetString("ERR_FMT_DENT9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la dépense matériel d&apos;un acte : {0}.
        /// </summary>
        internal static string ERR_FMT_DMT {
            get {
                return ResourceManager.GetString("ERR_FMT_DMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le dénombrement de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_DNBR {
            get {
                return ResourceManager.GetString("ERR_FMT_DNBR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur l&apos;établissément prescripteur de la PEC des soins : {0}.
        /// </summary>
        internal static string ERR_FMT_ETAB {
            get {
                return ResourceManager.GetString("ERR_FMT_ETAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur l&apos;état du liquidé : {0}.
        /// </summary>
        internal static string ERR_FMT_ETAT_LIQUID {
            get {
                return ResourceManager.GetString("ERR_FMT_ETAT_LIQUID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur une extension de la référence du document : {0}.
        /// </summary>
        internal static string ERR_FMT_EXT_DOC {
            get {
                return ResourceManager.GetString("ERR_FMT_EXT_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le guichet régional : {0}.
        /// </summary>
        internal static string ERR_FMT_GD_REG {
            get {
                return ResourceManager.GetString("ERR_FMT_GD_REG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur l&apos;immatriculation du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_IMMAT {
            get {
                return ResourceManager.GetString("ERR_FMT_IMMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la justification de l&apos;exonération du ticket modérateur de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_JUSTIF_EXO_TM {
            get {
                return ResourceManager.GetString("ERR_FMT_JUSTIF_EXO_TM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la matricule de l&apos;assuré : {0}.
        /// </summary>
        internal static string ERR_FMT_MBR {
            get {
                return ResourceManager.GetString("ERR_FMT_MBR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la modalité de l&apos;acte source 1 : {0}.
        /// </summary>
        internal static string ERR_FMT_MOD1 {
            get {
                return ResourceManager.GetString("ERR_FMT_MOD1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la modalité de l&apos;acte source 2 : {0}.
        /// </summary>
        internal static string ERR_FMT_MOD2 {
            get {
                return ResourceManager.GetString("ERR_FMT_MOD2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la modalité de l&apos;acte source 3 : {0}.
        /// </summary>
        internal static string ERR_FMT_MOD3 {
            get {
                return ResourceManager.GetString("ERR_FMT_MOD3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la modalité de l&apos;acte source 4 : {0}.
        /// </summary>
        internal static string ERR_FMT_MOD4 {
            get {
                return ResourceManager.GetString("ERR_FMT_MOD4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant honoraire de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_HON {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_HON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant honoraire remboursé de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_REMB {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant honoraire AMC remboursé de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_REMB_AMC {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_REMB_AMC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant restant dû par la CAM de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_REMB_NOEMIE {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_REMB_NOEMIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des dépenses de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_TOT_DEP {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_TOT_DEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des écarts indemnisables perçus au titre de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_TOT_ECART_INDEM {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_TOT_ECART_INDEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant unitaire des écarts indemnisables perçus au titre de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_MONT_UNIT_ECART_INDEM {
            get {
                return ResourceManager.GetString("ERR_FMT_MONT_UNIT_ECART_INDEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_MT {
            get {
                return ResourceManager.GetString("ERR_FMT_MT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la nature de l&apos;opération de récupération : {0}.
        /// </summary>
        internal static string ERR_FMT_NAT_OP_REC_NOEMIE {
            get {
                return ResourceManager.GetString("ERR_FMT_NAT_OP_REC_NOEMIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la nature de l&apos;opération de télétransmission des données : {0}.
        /// </summary>
        internal static string ERR_FMT_NATURE_OP {
            get {
                return ResourceManager.GetString("ERR_FMT_NATURE_OP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le numero entité : {0}.
        /// </summary>
        internal static string ERR_FMT_NUM_ENT {
            get {
                return ResourceManager.GetString("ERR_FMT_NUM_ENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le numéro de facture ou bordereau : {0}.
        /// </summary>
        internal static string ERR_FMT_NUM_FAC {
            get {
                return ResourceManager.GetString("ERR_FMT_NUM_FAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le numéro FINESS géographique : {0}.
        /// </summary>
        internal static string ERR_FMT_NUM_FINESS_GEO {
            get {
                return ResourceManager.GetString("ERR_FMT_NUM_FINESS_GEO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le numéro FINESS juridique : {0}.
        /// </summary>
        internal static string ERR_FMT_NUM_FINESS_JUR {
            get {
                return ResourceManager.GetString("ERR_FMT_NUM_FINESS_JUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le numéro de phase de facturation : {0}.
        /// </summary>
        internal static string ERR_FMT_PHASE {
            get {
                return ResourceManager.GetString("ERR_FMT_PHASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le prix d&apos;achat unitaire de la partie du panier (RSFC commentaire 301 On met systématiquement 1 centime) de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_PRIX_ACHAT_UNIT {
            get {
                return ResourceManager.GetString("ERR_FMT_PRIX_ACHAT_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le prix unitaire HT de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_PRIX_UNI {
            get {
                return ResourceManager.GetString("ERR_FMT_PRIX_UNI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur la quantité de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_QTE {
            get {
                return ResourceManager.GetString("ERR_FMT_QTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le rang du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_RANG {
            get {
                return ResourceManager.GetString("ERR_FMT_RANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le rang de naissance du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_RANG_NAISS {
            get {
                return ResourceManager.GetString("ERR_FMT_RANG_NAISS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le sexe du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_FMT_SEXE {
            get {
                return ResourceManager.GetString("ERR_FMT_SEXE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format de la tarification LPP est erroné : {0}.
        /// </summary>
        internal static string ERR_FMT_TAR_REF_LPP {
            get {
                return ResourceManager.GetString("ERR_FMT_TAR_REF_LPP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total de la base de remboursement de la partie hospitalisée : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_BASE_REMB_PH {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_BASE_REMB_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des factures des phases 3 (MR provisoire) de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_FACT {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_FACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total facturé TTC de la partie hospitalisée : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_FACT_PH {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_FACT_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des honoraires HT facturés de l&apos;expédition.
        /// </summary>
        internal static string ERR_FMT_TOT_HON_FACT {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_HON_FACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des honoraires HT remboursés de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_HON_REMB {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_HON_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des participations assuré de l&apos;expedition : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_PART_ASS {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_PART_ASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des honoraires remboursés par d&apos;autres organismes complémentaires de la partie hono de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_REMB_OC_HONO {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_REMB_OC_HONO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des prestations remboursés par d&apos;autres organismes complémentaires de la parties hospitalisée : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_REMB_OC_PH {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_REMB_OC_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le montant total des remboursements de prestations hospitalières de la partie PH de l&apos;expedition : {0}.
        /// </summary>
        internal static string ERR_FMT_TOT_REMB_PH {
            get {
                return ResourceManager.GetString("ERR_FMT_TOT_REMB_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le tx de remboursement de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_FMT_TX_REMB {
            get {
                return ResourceManager.GetString("ERR_FMT_TX_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format sur le type de contrat pour l&apos;AMC : {0}.
        /// </summary>
        internal static string ERR_FMT_TYP_CONTRAT_AMC {
            get {
                return ResourceManager.GetString("ERR_FMT_TYP_CONTRAT_AMC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de code de remboursement de type A embarqué dans le message xml..
        /// </summary>
        internal static string ERR_PAS_DE_A {
            get {
                return ResourceManager.GetString("ERR_PAS_DE_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre d&apos;actes sur la ligne 1 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_QUANTITE_ACTE1 {
            get {
                return ResourceManager.GetString("ERR_QUANTITE_ACTE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre d&apos;actes sur la ligne 2 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_QUANTITE_ACTE2 {
            get {
                return ResourceManager.GetString("ERR_QUANTITE_ACTE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre d&apos;actes sur la ligne 3 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_QUANTITE_ACTE3 {
            get {
                return ResourceManager.GetString("ERR_QUANTITE_ACTE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre d&apos;actes sur la ligne 4 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_QUANTITE_ACTE4 {
            get {
                return ResourceManager.GetString("ERR_QUANTITE_ACTE4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre d&apos;actes sur la ligne 5 de la feuille de soins est erroné : {0}.
        /// </summary>
        internal static string ERR_QUANTITE_ACTE5 {
            get {
                return ResourceManager.GetString("ERR_QUANTITE_ACTE5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur RSF sans séjour associé, en effet le type de message est &quot;décompte autonome&quot;, au moins une feuille de soins doit être au format CI-NORS..
        /// </summary>
        internal static string ERR_RSF_SANS_SEJ {
            get {
                return ResourceManager.GetString("ERR_RSF_SANS_SEJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur dans le type: doublon : {0}.
        /// </summary>
        internal static string ERR_RSFA_DOUBLON {
            get {
                return ResourceManager.GetString("ERR_RSFA_DOUBLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type A&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFA_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFA_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type B&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFB_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFB_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type C&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFC_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFC_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type H&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFH_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFH_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type I&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFI_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFI_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type M&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFM_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFM_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La longueur de la zone &apos;type P&apos; est faux: longueur = {0}.
        /// </summary>
        internal static string ERR_RSFP_LONG {
            get {
                return ResourceManager.GetString("ERR_RSFP_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de format le type A est en double.
        /// </summary>
        internal static string ERR_TYPEA_ENDOUBLE {
            get {
                return ResourceManager.GetString("ERR_TYPEA_ENDOUBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type d&apos;enregistrement est inconnu: {0}.
        /// </summary>
        internal static string ERR_TYPENR_INCONNU {
            get {
                return ResourceManager.GetString("ERR_TYPENR_INCONNU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur l&apos;activité de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_ACTIVITE {
            get {
                return ResourceManager.GetString("ERR_VAL_ACTIVITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code association de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_ASSOC {
            get {
                return ResourceManager.GetString("ERR_VAL_ASSOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la CCAM de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_CCAM {
            get {
                return ResourceManager.GetString("ERR_VAL_CCAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la clé de l&apos;immatriculation du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_CLE_IMMAT {
            get {
                return ResourceManager.GetString("ERR_VAL_CLE_IMMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_COD_ACTE {
            get {
                return ResourceManager.GetString("ERR_VAL_COD_ACTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code civilité du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_COD_CIV {
            get {
                return ResourceManager.GetString("ERR_VAL_COD_CIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code régime de la prise en charge 5 de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_COD_PCH_GR_REG {
            get {
                return ResourceManager.GetString("ERR_VAL_COD_PCH_GR_REG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code nature assurance de la prise en charge 7 de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_COD_PCH_NAT_ASS {
            get {
                return ResourceManager.GetString("ERR_VAL_COD_PCH_NAT_ASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code de remboursement exceptionnel de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_COD_REMB_EXC {
            get {
                return ResourceManager.GetString("ERR_VAL_COD_REMB_EXC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le cpc du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_CPC {
            get {
                return ResourceManager.GetString("ERR_VAL_CPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_DAT_ACTE {
            get {
                return ResourceManager.GetString("ERR_VAL_DAT_ACTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date de début de séjour du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_DATDEB_DATFIN_SEJOUR {
            get {
                return ResourceManager.GetString("ERR_VAL_DATDEB_DATFIN_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;établissement n&apos;y a pas séjourné : la date de début de séjour sans hébergement (J30M) ne peut être renseignée en même temps qu&apos;un code NGAP 00 950 sur la feuille de soins correspondante : {0}.
        /// </summary>
        internal static string ERR_VAL_DATDEB_SEJOUR {
            get {
                return ResourceManager.GetString("ERR_VAL_DATDEB_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date d&apos;entrée du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_DATENT {
            get {
                return ResourceManager.GetString("ERR_VAL_DATENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date d&apos;entrée ou de sortie : {0}.
        /// </summary>
        internal static string ERR_VAL_DATENT_DATSOR {
            get {
                return ResourceManager.GetString("ERR_VAL_DATENT_DATSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date de fin de séjour du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_DATFIN_SEJOUR {
            get {
                return ResourceManager.GetString("ERR_VAL_DATFIN_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date de naissance ou le sexe du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_DATNAI_SEX_RSFA {
            get {
                return ResourceManager.GetString("ERR_VAL_DATNAI_SEX_RSFA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date de naissance du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_DATNAISS {
            get {
                return ResourceManager.GetString("ERR_VAL_DATNAISS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la date de sortie du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_DATSOR {
            get {
                return ResourceManager.GetString("ERR_VAL_DATSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 1 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT1 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 10 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT10 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 11 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT11 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 12 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT12 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 13 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT13 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 14 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT14 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 15 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT15 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 16 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT16 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 2 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT2 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 3 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT3 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 4 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT4 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 5 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT5 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 6 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT6 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 7 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT7 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 8 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT8 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le denent source à la ligne 9 de la feuille de soins : {0}.
        /// </summary>
        internal static string ERR_VAL_DENT9 {
            get {
                return ResourceManager.GetString("ERR_VAL_DENT9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur l&apos;état du liquidé : {0}.
        /// </summary>
        internal static string ERR_VAL_ETAT_LIQUID {
            get {
                return ResourceManager.GetString("ERR_VAL_ETAT_LIQUID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur une extension de la référence du document : {0}.
        /// </summary>
        internal static string ERR_VAL_EXT_DOC {
            get {
                return ResourceManager.GetString("ERR_VAL_EXT_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le filler1: {0}.
        /// </summary>
        internal static string ERR_VAL_FILLER1 {
            get {
                return ResourceManager.GetString("ERR_VAL_FILLER1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le guichet régionnal : {0}.
        /// </summary>
        internal static string ERR_VAL_GD_REG {
            get {
                return ResourceManager.GetString("ERR_VAL_GD_REG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la justi le cas échéant du caractère non pris en charge au titre du remboursement maladie de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_JUSTI_EXO_TM {
            get {
                return ResourceManager.GetString("ERR_VAL_JUSTI_EXO_TM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la justification de l&apos;exonération du ticket modérateur de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_JUSTIF_EXO_TM {
            get {
                return ResourceManager.GetString("ERR_VAL_JUSTIF_EXO_TM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant d&apos;honoraire remboursé de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_MONT_REMB {
            get {
                return ResourceManager.GetString("ERR_VAL_MONT_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_MT {
            get {
                return ResourceManager.GetString("ERR_VAL_MT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le nature d&apos;assurance : {0}.
        /// </summary>
        internal static string ERR_VAL_NAT_ASS {
            get {
                return ResourceManager.GetString("ERR_VAL_NAT_ASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le code interruption du droit de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_NAT_INTER {
            get {
                return ResourceManager.GetString("ERR_VAL_NAT_INTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la nature de l&apos;opération de récupération : {0}.
        /// </summary>
        internal static string ERR_VAL_NAT_OP_REC_NOEMIE {
            get {
                return ResourceManager.GetString("ERR_VAL_NAT_OP_REC_NOEMIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la nature de l&apos;opération de télétransmission des données : {0}.
        /// </summary>
        internal static string ERR_VAL_NATURE_OP {
            get {
                return ResourceManager.GetString("ERR_VAL_NATURE_OP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le numéro de facture ou  bordereau : {0}.
        /// </summary>
        internal static string ERR_VAL_NUM_FAC {
            get {
                return ResourceManager.GetString("ERR_VAL_NUM_FAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur la quantité de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_QTE {
            get {
                return ResourceManager.GetString("ERR_VAL_QTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le sexe du bénéficiaire : {0}.
        /// </summary>
        internal static string ERR_VAL_SEXE {
            get {
                return ResourceManager.GetString("ERR_VAL_SEXE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total de la base de remboursement de la partie hospitalisée : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_BASE_REMB_PH {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_BASE_REMB_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant facturé total TTC de la partie hospitalisée : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_FACT_PH {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_FACT_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total des honoraire HT facturés dans l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_HON_FACT {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_HON_FACT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total des honoraires HT remboursés de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_HON_REMB {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_HON_REMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total des participations assuré de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_PART_ASS {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_PART_ASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total des honoraires remboursés PS des autres organismes complémentaires de la partie Hono de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_REMB_OC_HONO {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_REMB_OC_HONO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total Part AMC des prestations couvertes par les boitiers télétransmissibles d&apos;autres organismes complémentaires de la partie hospitalisée : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_REMB_OC_PH {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_REMB_OC_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le montant total des remboursements de prestations hospitalières de la partie PH de l&apos;expédition : {0}.
        /// </summary>
        internal static string ERR_VAL_TOT_REMB_PH {
            get {
                return ResourceManager.GetString("ERR_VAL_TOT_REMB_PH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de valeur sur le tx de remboursement de l&apos;acte source : {0}.
        /// </summary>
        internal static string ERR_VAL_TX_REMB {
            get {
                return ResourceManager.GetString("ERR_VAL_TX_REMB", resourceCulture);
            }
        }
    }
}
