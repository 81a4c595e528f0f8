using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AnonymousCounting;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Anonymisation;
using Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Epop3;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Versionnalisation;
using Quatevia.Pmsi.Paprica.Oqn.Tri;
using Ext = Quatevia.Pmsi.Paprica.Oqn.Metier.Constantes.FicPaprica.Extension;
using Pre = Quatevia.Pmsi.Paprica.Oqn.Metier.Constantes.FicPaprica.Prefixe;
using Quatevia.ePOP3;


namespace Quatevia.Pmsi.Paprica.Oqn.Metier {
    /// <summary>
    /// Holds the state of one preparation run in static members: the FINESS numbers, the period,
    /// the work-file names, the convention indicators and the counters. All of it is shared across
    /// the whole process, and Initialiser and ReinitIndicateursConvEHPA set it afresh for each run.
    /// </summary>
    public class Moteur {
        // Chaine numero Finess
        private static string _chaineNoFiness;
        public static string ChaineNoFiness {
            set
            {
                _chaineNoFiness = value;

            }
            get
            {
                return _chaineNoFiness;
            }
        }

        // Chaine numero Finess EPMSI
        private static string _chaineNoFinessEpmsi;
        public static string ChaineNoFinessEpmsi {
            set {
                _chaineNoFinessEpmsi = value;
            }
            get {
                return _chaineNoFinessEpmsi;
            }
        }

        // Chaine periode de 1 mois
        private static string _chainePeriode;
        public static string ChainePeriode {
            set {
                _chainePeriode = value;
            }
            get {
                return _chainePeriode;
            }
        }

        // Chaine annee de 4 chiffres
        private static string _chaineAnnee;
        public static string ChaineAnnee {
            set {
                _chaineAnnee = value;
            }
            get {
                return _chaineAnnee;
            }
        }

        // Chaine signature pour Datim
        private static string _chaineSignatureDatim;
        public static string ChaineSignatureDatim
        {
            get
            {
                return _chaineSignatureDatim;
            } set {
                _chaineSignatureDatim = value;
            }
        }

        // Chaine signature de version
        private static string _chaineSignatureVersion;
        public static string ChaineSignatureVersion
        {
            get
            {
                return _chaineSignatureVersion;
            }
            set
            {
                _chaineSignatureVersion = value;
            }
        }

        // FichierBDD Paprica
        private static string _fichierBddPaprica;
        public static string FichierBddPaprica
        {
            get
            {
                return _fichierBddPaprica;
            }
            set
            {
                _fichierBddPaprica = value;
            }
        }

        // Chaîne de la string de connexion ODBC
        public static string ChaineProviderBddPaprica {
            get {
                return Constants.Chaines.strConnOdbcPaprica + _fichierBddPaprica;
            }
        }

        // Fichier RPSS
        private static string _fichierRPPSS;
        public static string FichierRPSS
        {
            get
            {
                return _fichierRPPSS;
            }
            set
            {
                _fichierRPPSS = value;
            }
        }

        // Fichier RPPSSFiltre
        private static string _fichierRPSSFiltre;
        public static string FichierRPSSFiltre
        {
            get
            {
                return _fichierRPSSFiltre;
            }
            set
            {
                _fichierRPSSFiltre = value;
            }
        }

        // Fichier RPSSFiltreTrie
        private static string _fichierRPSSFiltreTrie;
        public static string FichierRPSSFiltreTrie
        {
            get
            {
                return _fichierRPSSFiltreTrie;
            }
            set
            {
                _fichierRPSSFiltreTrie = value;
            }
        }

        // Fichier RPSSFiltreTrieESMS
        private static string _fichierRPSSFiltreTrieEsms;
        public static string FichierRPSSFiltreTrieESMS
        {
            get
            {
                return _fichierRPSSFiltreTrieEsms;
            }
            set
            {
                _fichierRPSSFiltreTrieEsms = value;
            }
        }

        // Fichier RAPSS
        private static string _fichierRAPSS;
        public static string FichierRAPSS
        {
            get
            {
                return _fichierRAPSS;
            }
            set
            {
                _fichierRAPSS = value;
            }
        }

        // Fichier RAPSS anonymisé
        private static string _fichierRAPSSDef;
        public static string FichierRAPSSDef
        {
            get
            {
                return _fichierRAPSSDef;
            }
            set
            {
                _fichierRAPSSDef = value;
            }
        }

        //Fichier Erreurs bloquantes
        private static string _fichierErrBloq;
        public static string FichierErrBloq
        {
            get
            {
                return _fichierErrBloq;
            }
            set
            {
                _fichierErrBloq = value;
            }
        }

        //Fichier Erreurs non bloquantes
        private static string _fichierErrNonBloq;
        public static string FichierErrNonBloq
        {
            get
            {
                return _fichierErrNonBloq;
            }
            set
            {
                _fichierErrNonBloq = value;
            }
        }

        // Fichier RSFA
        private static string _fichierRsfa;
        public static string FichierRSFA
        {
            get
            {
                return _fichierRsfa;
            }
            set
            {
                _fichierRsfa = value;
            }
        }

        // Fichier CTLF
        private static string _fichierCtlf;
        public static string FichierCTLF
        {
            get
            {
                return _fichierCtlf;
            }
            set
            {
                _fichierCtlf = value;
            }
        }

        // Fichier STA
        private static string _fichierSta;
        public static string FichierSTA
        {
            get
            {
                return _fichierSta;
            }
            set
            {
                _fichierSta = value;
            }
        }

        // Fichier LEG temporaire
        private static string _fichierLegTmp;
        public static string FichierLEGTmp
        {
            get
            {
                return _fichierLegTmp;
            }
            set
            {
                _fichierLegTmp = value;
            }
        }

        // Fichier LEG
        private static string _fichierLeg;
        public static string FichierLEG
        {
            get
            {
                return _fichierLeg;
            }
            set
            {
                _fichierLeg = value;
            }
        }

        // Fichier Log LEG
        private static string _fichierLogLeg;
        public static string FichierLogLEG
        {
            get
            {
                return _fichierLogLeg;
            }
            set
            {
                _fichierLogLeg = value;
            }
        }

        // Fichier TRA
        private static string _fichierTra;
        public static string FichierTRA
        {
            get
            {
                return _fichierTra;
            }
            set
            {
                _fichierTra = value;
            }
        }

        // Fichier FmtTra
        private static string _fichierFmtTra;
        public static string FichierFmtTRA
        {
            get
            {
                return _fichierFmtTra;
            }
            set
            {
                _fichierFmtTra = value;
            }
        }

        // Fichier source Log
        private static string _fichierLog;
        public static string FichierLog
        {
            get
            {
                return _fichierLog;
            }
            set
            {
                _fichierLog = value;
            }
        }

        // Fichier source DIFF
        private static string _fichierDiff;
        public static string FichierDiff
        {
            get
            {
                return _fichierDiff;
            }
            set
            {
                _fichierDiff = value;
            }
        }

        // Fichier FmtRPSSPriv
        private static string _fichierFmtRpssPriv;
        public static string FichierFmtRPSSPriv
        {
            get
            {
                return _fichierFmtRpssPriv;
            }
            set
            {
                _fichierFmtRpssPriv = value;
            }
        }

        // Fichier nom FmtRSF
        private static string _fichierFmtRsf;
        public static string FichierFmtRSF
        {
            get
            {
                return _fichierFmtRsf;
            }
            set
            {
                _fichierFmtRsf = value;
            }
        }

        // Chaine numero Finess normalisé
        private static string _chaineNoFinessGeo;
        public static string ChaineNoFinessGeo
        {
            get
            {
                return _chaineNoFinessGeo;
            }
            set
            {
                _chaineNoFinessGeo = value;
            }
        }

        // Chaine racine pour la sauvegarde des fichiers de travail
        // format NNNNNNNNN.AAAA.MM
        private static string _chaineNomFichierSauvegarde;
        public static string ChaineNomFichierSauvegarde
        {
            get
            {
                return _chaineNomFichierSauvegarde;
            }
            set
            {
                _chaineNomFichierSauvegarde = value;
            }
        }

        // Entier du numero de verification de fichiers
        private static int _entierVerifFichiers;
        public static int EntierVerificationFichiers
        {
            get
            {
                return _entierVerifFichiers;
            }
            set
            {
                _entierVerifFichiers = value;
            }
        }

        // Fichier d'import des conventions Fichier Excel
        private static string _fichierImportConvEhpa;
        public static string FichierImportConvEHPA
        {
            get
            {
                return _fichierImportConvEhpa;
            }
            set
            {
                _fichierImportConvEhpa = value;
            }
        }

        //BooleenOKpourImportConventions = True ou False tels que 
        //True = Export des p/s FINESS Paprica OK pour import des conventions
        //False Export des p/s FINESS Paprica KO => pas d'import
        private static bool _boolOkpourImportConvEhpa;
        public static bool BooleenOKpourImportConventions
        {
            get
            {
                return _boolOkpourImportConvEhpa;
            }
            set
            {
                _boolOkpourImportConvEhpa = value;
            }
        }

        // Booleen d'indication du traitement de la table CONV_EHPA est effectué
        private static bool _boolTraitFinessEhpaEffectue;
        public static bool BoolTraitFinessEHPAEffectue
        {
            set
            {
                _boolTraitFinessEhpaEffectue = value;
            }
            get
            {
                return _boolTraitFinessEhpaEffectue;
            }
        }

        // Booleen d'indication sur les conventions 
        // True = Il y au moins 1 conventions sur les FINESS PMSI du RPSS
        // False = Pas de conventions sur les FINESS PMSI du RPSS 
        private static bool _boolPresenceFinessConvRpss;
        public static bool BoolPresenceFinessConventionsRPSS
        {
            get
            {
                return _boolPresenceFinessConvRpss;
            }
            set
            {
                _boolPresenceFinessConvRpss = value; ;
            }
        }

        // FichierEHPAJoursSuppr
        public static string FichierEHPAJoursSuppr {
            get {
                // The path is rebuilt on every read from the log directory and the current name
                // root, so it follows any change to ChaineRacineNomTraitement.
                return RepAppli.Log + ChaineRacineNomTraitement + FicAppli.Extensions.ficLogEHPAJoursSuppr;
            }
        } 

        // Booleen d'indication si conventions validées
        // True = Les conventions ont été saisies ou validées
        // False = Les conventions n'ont ni saisies ni validées
        private static bool _boolConvValidees;
        public static bool BoolConventionsValidees
        {
            get
            {
                return _boolConvValidees;
            }
            set
            {
                _boolConvValidees = value;
            }
        }

        // Chaine numeros FINESS ESMS à partir des bornes bas et haut (tables)
        private static string _stringListeFinessESMS;
        public static string ChaineListeFinessESMS
        {
            get
            {
                return _stringListeFinessESMS;
            }
            set
            {
                _stringListeFinessESMS = value;
            }
        }

        // BoolESMS
        private static bool _boolESMS;
        public static bool BoolESMS
        {
            get
            {
                return _boolESMS;
            }
            set
            {
                _boolESMS = value;
            }
        }

        // Booleen d'indication d'affichage de la saisie des conventions
        private static bool _afficherSaisieConv;
        public static bool AfficherSaisieConventions
        {
            set
             {
                _afficherSaisieConv = value;
            }
            get
            {
                return _afficherSaisieConv;
            }
        }

        // Booleen d'indication de la saisie des conventions
        private static bool _boolSaisirConvEhpa;
        public static bool BooleenSaisirConventions
        {
            get
            {
                return _boolSaisirConvEhpa;
            }
            set
            {
                _boolSaisirConvEhpa = value;
            }
        }

        // Booleen d'indication de la saisie des conventions
        private static bool _boolSaisieConv;
        public static bool BoolSaisieConventions
        {
            get
            {
                return _boolSaisieConv;
            }
            set
            {
                _boolSaisieConv = value;
            }
        }

        // Booleen d'indication de l'export des fichiers conventions vers la BDD ePmsi
        // True = Envoyer le fichier d'import des conventions vers la BDD ePmsi
        // False = Ne pas envoyer le fichier d'import des conventions vers la BDD ePmsi
        private static bool _boolEnvFicConvEhpa;
        public static bool EnvoyerFicConventionsePmsi {
            get {
                return _boolEnvFicConvEhpa;
            }
            set
            {
                _boolEnvFicConvEhpa = value;
            }
        }

        // Booleen d'indication de la sauvegarde du fichier d'import "FINESS_EHPA.xls" dans le répertoire des Exports
        // True = Sauvegarder le fichier d'import des conventions dans le répertoire d'échange avec l'EPMSI "Export"
        // False = Ne pas sauvegarder le fichier d'import des conventions dans le répertoire d'échange avec l'EPMSI "Export"
        private static bool _boolFicConvImportSauvegarde;
        public static bool BooleenSauvegarderFicConventionsImport
        {
            get
            {
                return _boolFicConvImportSauvegarde;
            }
            set
            {
                _boolFicConvImportSauvegarde = value;
            }
        }

        // Booleen d'indication du succés de l'ananonymisation des finess EHPA
        // True = Valides
        // False = Non valides
        private static bool _boolAnonFinessEhpaOk;
        public static bool FinessEHPAnonValides
        {
            get
            {
                return _boolAnonFinessEhpaOk;
            }
            set
            {
                _boolAnonFinessEhpaOk = value;
            }
        }

        // Booleen d'indication BCP = true pour le traitement
        // True = Le traitement peut commencer
        // False = Le traitement ne peut pas commencer
        private static bool _blnOKPourTraitement;
        public static bool BooleenOKPourTraitement
        {
            get
            {
                return _blnOKPourTraitement;
            }
            set
            {
                _blnOKPourTraitement = value;
            }
        }

        // Array des clefs FINESS ESMS
        private static System.Collections.Hashtable _hshFinessESMSEtab;
        public static System.Collections.Hashtable FinessESMSEtab
        {
            get
            {
                return _hshFinessESMSEtab;
            }
            set
            {
                _hshFinessESMSEtab = value;
            }
        }


        // Array des clefs FINESS EHPA Paprica
        private static System.Collections.Hashtable _hshFinessEhpaPaprica;
        public static System.Collections.Hashtable FinessEHPAPaprica
        {
            get
            {
                return _hshFinessEhpaPaprica;
            }
            set
            {
                _hshFinessEhpaPaprica = value;
            }
        }

        // Entier du nombre de fichiers de traitement
        private static int _entierNbFichTraitement;
        public static int EntierNbFichiersTraitement
        {
            get
            {
                return _entierNbFichTraitement;
            }
            set
            {
                _entierNbFichTraitement = value;
            }
        }

        // Entier du nombre de numeros d'anonynisation disctincts
        private static int _entierNbNumAnoDistincts;
        public static int EntierNbNumAnoDistincts
        {
            get
            {
                return _entierNbNumAnoDistincts;
            }
            set
            {
                _entierNbNumAnoDistincts = value;
            }
        }

        // Entier du nombre de lignes RPSS HORS periode PAPRICA
        private static long _longNbRPSSErrHorsPeriode;
        /// <summary>
        /// The RPSS line counters are long values, so counts beyond the int range are kept without
        /// overflow.
        /// </summary>
        public static long EntierNbRPSSErrHorsPeriode
        {
            get
            {
                return _longNbRPSSErrHorsPeriode;
            }
            set
            {
                _longNbRPSSErrHorsPeriode = value;
            }
        }

        // Entier du nombre de lignes RPSS avec erreurs de format
        private static long _longNbRPSSErrFormat;
        public static long EntierNbRPSSErrFormat
        {
            get
            {
                return _longNbRPSSErrFormat;
            }
            set
            {
                _longNbRPSSErrFormat = value;
            }
        }

        // Entier du nombre de lignes RPSS lignes sans RSFA correspondant
        // ou sans date de sejour ou date FINESS
        private static long _longNbRPSSSansRsfaSejFact;
        public static long EntierNbRPSSSansRSFSejFact
        {
            get
            {
                return _longNbRPSSSansRsfaSejFact;
            }
            set
            {
                _longNbRPSSSansRsfaSejFact = value;
            }
        }

        // Fichier d'anonymisation
        private static string _fichierAno;
        public static string FichierAno
        {
            get
            {
                return _fichierAno;
            }
            set
            {
                _fichierAno = value;
            }
        }

        // Fichier de log d'anonymisation
        private static string _fichierLogAno;
        public static string FichierLogAno
        {
            get
            {
                return _fichierLogAno;
            }
            set
            {
                _fichierLogAno = value;
            }
        }

        // Fichier d'erreur d'anonymisation
        private static string _fichierErrAno;
        public static string FichierErrAno
        {
            get
            {
                return _fichierErrAno;
            }
            set
            {
                _fichierErrAno = value;
            }
        }

        // Fichier des erreurs FMT3 en FMT4
        private static string _fichierFmt3EnFmt4;
        public static string FichierFmt3EnFmt4
        {
            get
            {
                return _fichierFmt3EnFmt4;
            }
            set
            {
                _fichierFmt3EnFmt4 = value;
            }
        }

        // Chaine racine pour le nom des fichers de travail et de sortie
        private static string _chaineRacineNomTraitement;
        public static string ChaineRacineNomTraitement
        {
            get
            {
                return _chaineRacineNomTraitement;
            }
            set
            {
                _chaineRacineNomTraitement = value;
            }
        }

        // Booleen indiquant si l'export est realisé
        private static bool _boolExportReady;
        public static bool BoolExportReady
        {
            get
            {
                return _boolExportReady;
            }
            set
            {
                _boolExportReady = value;
            }
        }

        // Fonction Lancer - Lancement de l'ensemble des traitements du Moteur
        public static void Lancer() {

            // Preparer le traitement PAPRICA
            // Si erreur - stop
            if (!PreTraitement.LancerPreTraitement()) {
                return;
            }

            // Creation et tri fichier RPSS Filtre et Trie
            Suivi.Renseigne(Constants.Chaines.strRpss, Cursors.WaitCursor);

            // Any non-zero return from the filter-and-sort step is treated as a missing RPSS file.
            // The cursor is reset before the blocking message box so the user is not left with a
            // wait cursor.
            if (Trier.CreaFicRpssFitlreTrie() != 0) {
                Suivi.Renseigne(Constants.Chaines.strFin, Cursors.Default);

                MessageBox.Show("Le fichier RPSS envoyé par le FINESS du bénéficiaire est absent du répertoire d’import 'Init'. Le traitement ne peut pas être réalisé. Veuillez recommencer le processus d’élaboration.", "Fichier RPSS absent : Arrêt du traitement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Initialisation du moteur prive
            MoteurPrive.Initialiser();

            // Verification des FINESS inconnus de RPSS
            Suivi.Renseigne(Constants.Chaines.strFinessCad);

            if (!VerificationRPSSRSF.Lancer()) {
                return;
            }


            // Validation des conventions vis-à-vis des FINESS envoyés par l'ESMS dans le RPSS
            Suivi.Renseigne(Constants.Chaines.strConvEhpa);

            // ESMS processing is enabled only when the RPSS carries at least one FINESS with a
            // convention and the conventions have been validated. It is computed before RAPSS
            // generation and the private engine run, so both see the final value.
            BoolESMS = (BoolPresenceFinessConventionsRPSS & BoolConventionsValidees);

            // Generation du RAPSS
            if (!GenererRAPSS.AppelLibRapss()) {
                MessageBox.Show("Erreur durant le processus de création du RAPSS", "Création RAPSS", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                Suivi.Renseigne(Constants.Chaines.strFin, Cursors.Default);
                return;
            }

            // Moteur Prive
            if (!MoteurPrive.Lancer()) {
                return;
            }
            // Distinct anonymous identifiers are counted only after the private engine has run,
            // and a failure stops the chain before anything is saved or zipped.
            if (!AnonymousIdCounter.CountDistinctAnonymousIds()) {
                return;
            }

            //Recalcul
            Suivi.Renseigne(Constants.Chaines.strRecalcul);

            //Sauvegarde
            if (!Sauvegarde.SauvegardeFichiersTraitement()) {
                Suivi.Renseigne(Constants.Chaines.strErrorSauvegardeFicTravail, Cursors.Default);
                return;
            }

            // EXPORT des fichiers de traitement
            // Creation ZIP
            if (!GenererZip.CreaZipEpop3()) {
                Suivi.Renseigne(Constants.Chaines.strErrorCreationZIPEpop3, Cursors.Default);
                return;
            }

            // Export pret
            BoolExportReady = true;

            // The instructions file is optional and is displayed only when the private engine has
            // written it.
            if (File.Exists(MoteurPrive.FicConsignes)) {
                Util.Affiche(MoteurPrive.FicConsignes);
            }

            Suivi.Renseigne(Constants.Chaines.strFinExport, Cursors.Default);
            MessageBox.Show("Fichier déposé dans la zone d’échange avec l’EPMSI.\nRetenir le nom du fichier pour faire l’import dans le PMSI.", "Fin de l'élaboration de la plateforme", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Fonction d'Initialisation du traitement avec les nom des fichiers d'entrée
        public static bool Initialiser(
            string ficRpss,
            string ficRsf,
            string ficHospPmsi,
            string ficMedAtu,
            bool hospPmsiChecked,
            ComboBox annee,
            ComboBox periode) {

            // Pour le RPSS on calcule le FINESS  car un message derreur est retourné si le fichier nest pas au bon format 
            if (ficRpss != string.Empty && File.Exists(ficRpss)) {
                // A first line that is missing, too short or without a well-formed FINESS stops
                // initialisation.
                if (!RenseignerFINESS(ficRpss)) {
                    return false;
                }
            }
            else {
                const string msgRpss = "Fichier RPSS non renseigné ou n'existe pas.\r\nMerci de bien vouloir sélectionner un fichier RPSS valide pour continuer.";
                MessageBox.Show(msgRpss, "Arrêt traitement : Consigne à respecter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The year and period are read from the two combo boxes only after the RPSS has been
            // accepted.
            Util.RecuperePeriode(annee, periode);

            FichierRPSS = ficRpss;
            MoteurPrive.FicRSFIni = ficRsf;


            // An empty drug-file path is allowed and skips the existence test. A non-empty path
            // that does not exist stops initialisation.
            if (ficMedAtu != string.Empty) {
                // Si la référentielle MedAtu est vide alors on ne le teste pas
                    if (File.Exists(ficMedAtu)) {
                        MoteurPrive.FichierMedAtu = ficMedAtu;
                        // The split drug file is written under FichCompOut.
                        // NettoyageRepAvantTraitement deletes that directory, so the split file
                        // does not outlive a cleanup.
                        MoteurPrive.FichierMedAtuSplit = RepAppli.FichCompOut + "MEDATU.TSV";
                        
                    }
                    else {
                        const string msgErrMedAtu = "Le fichier de médicament est absent du répertoire 'Export_FINESS'";
                        MessageBox.Show(msgErrMedAtu, "Le fichier de médicament est absent du répertoire 'Export_FINESS'", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
            }
            else {
                // With no drug file, both the source and split paths are set to the empty string,
                // so later steps can test either one for emptiness.
                MoteurPrive.FichierMedAtu = ficMedAtu;
                MoteurPrive.FichierMedAtuSplit = ficMedAtu;
            }


            // Nom du fichier de différents
            FichierDiff = RepAppli.Log + ChaineRacineNomTraitement + Ext.strDiff;

            // Nom du fichier de log
            FichierLog = RepAppli.Log + ChaineRacineNomTraitement + Ext.strLog;

            // Nom du fichier RAPSS
            FichierRAPSS = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strRapss;
            FichierRAPSSDef = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strRapssAnno;

            FichierErrBloq = RepAppli.Log + ChaineRacineNomTraitement + Ext.strErrBloq;
            FichierErrNonBloq = RepAppli.Log + ChaineRacineNomTraitement + Ext.strErrNonBloq;

            //Nom du fichier temporaire TRA
            FichierTRA = RepAppli.Wks + ChaineRacineNomTraitement + Ext.strTraTmp;

            // Nom du fichier STA
            FichierSTA = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strSta;

            FichierLEGTmp = RepAppli.Wks + ChaineRacineNomTraitement + Ext.strLegTmp;

            // Fichier CTLF
            FichierCTLF = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strCtlf;

            // Dans l'absolu, l'export n'est pas prêt
            BoolExportReady = false;

            // Dans l'absolu, preparer l'affichage des conventions - une fois que les tables prepa_ehpa_eco_budg et prepa_benef_eco_prod sont générées
            AfficherSaisieConventions = false;

            // Dans l'ansolu, l'export des données n'est pas possible 
            BoolExportReady = false;

            // Dans l'absolu, affichage des conventions EHPA OK = Validé en sortie de ValiderConvEHPA() générée par les consignes du fichier RAPSS
            BooleenOKpourImportConventions = false;

            // BoolESMS à False en absolu
            BoolESMS = false;

            // Le traitement n'est pas OK en absolu
            BooleenOKPourTraitement = false;

            // Nom du fichier Ano
            FichierAno = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strAno;

            // Nom du fichier LogAno
            FichierLogAno = RepAppli.Log + ChaineRacineNomTraitement + Ext.strLogAno;

            // Nom du fichier ErrAno
            FichierErrAno = RepAppli.Log + ChaineRacineNomTraitement + Ext.strErrAno;

            // Fichier RSFA
            FichierRSFA = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strRsfa;

            // Fichier CTLF
            FichierCTLF = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strCtlf;

            // Fichier LEG
            FichierLEG = RepAppli.Rapss + ChaineRacineNomTraitement + Ext.strLeg;

            // Fichier LogLEG
            FichierLogLEG = RepAppli.Log + ChaineRacineNomTraitement + Ext.strLogLeg;

            // Fichier RPSSFiltre
            FichierRPSSFiltre = RepAppli.Wks + Pre.strStrRpssFiltre + Ext.strTraRpss;

            // Fichier RPSSFiltreTrie
            FichierRPSSFiltreTrie = RepAppli.Wks + "RPSSFiltreTrie" + Ext.strTraRpss;

            // Création d'un fichier RPSS filtré avec la liste FINESS à AXER.
            FichierRPSSFiltreTrieESMS = RepAppli.Wks + "RPSSFiltreTrieESMS" + Ext.strTraRpss;

            return true;
        }

        // Fonction Initialiser le répertoire de travail de la sauvegarde
        public static bool InitialiseRepTravailSvg() {
            try {
                // On teste si le fichier path.ini existe
                if (File.Exists(FicAppli.allUsers)) {

                    var nomSession = string.Empty;
                    var nomTraitementTemp = string.Empty;


                    // The all-users path file takes precedence over the per-user one. The
                    // directories are derived from the application location only when neither file
                    // exists.
                    var iniFile = new Ini.IniFile(FicAppli.allUsers);

                    nomSession = iniFile.IniReadValue("NomSession", "uNomSession");
                    nomTraitementTemp = iniFile.IniReadValue("NomTraitementTemp", "uNomTraitementTemp");

                    // An empty temporary treatment name selects the session-only overload, and any
                    // other value is passed along with the session name.
                    if (nomTraitementTemp == string.Empty) {
                        RepAppli.RecalculeRepertoire(nomSession);
                    }
                    else {
                        RepAppli.RecalculeRepertoire(nomSession, nomTraitementTemp);
                    }
                    // On teste si le fichier path.ini existe
                }
                else if (File.Exists(FicAppli.user)) {
                    var nomSession = string.Empty;
                    var nomTraitementTemp = string.Empty;

                    var iniFile = new Ini.IniFile(FicAppli.user);

                    nomSession = iniFile.IniReadValue("NomSession", "uNomSession");
                    nomTraitementTemp = iniFile.IniReadValue("NomTraitementTemp", "uNomTraitementTemp");

                    // Alimente les structures avec chemins des repertoires
                   if (nomTraitementTemp == string.Empty) {
                        RepAppli.RecalculeRepertoire(nomSession);
                    }
                    else {
                        RepAppli.RecalculeRepertoire(nomSession, nomTraitementTemp);
                    }
                    // si fichier path.ini non existant, on calcule les répertoires à partir de la position de l'application
                }
                else {

                    // Recalcul du nom du repertoire à partir du nom d'utilisateur et de l'execution courante
                    RepAppli.RecalculeRepertoire();
                }

                // On retourne true si pas d'exception
                return true;
            }
            catch (Exception e) {
                const string message = "Erreur durant l'initialisation de répertoires.\n\n";
                string messageComplet = message + "Message : " + Environment.NewLine + Environment.NewLine + e.Message;

                MessageBox.Show(messageComplet, "Initialisation des répertoires", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }


        // La verification d'intégrité conciste à s'assurer que chaque élément sur lequel repose l'application
        // n'a subit aucune altération depuis sa compilation.

        // Fonction VerificationIntegriteApplication
        public static bool VerificationIntegriteApplication() {
            // Presence Paprica.mdb
            if (!VerificationPresenceBaseDonnees()) {
                return false;
            }

            // Calcul de la signature de l'application Paprica
            if (!SignatureApplicationPaprica()) {
                return false;
            }

            return true;
        }

        private static bool SignatureApplicationPaprica() {
            // The signature is computed over the application's startup directory.
            var signatureCode = SignatureApplication.Calcul(Application.StartupPath);

            // Si la vérification ne passe pas
            if (!SignatureApplication.Verification(signatureCode)) {
                return false;
            }

            //Sinon on renvoit la bonne signature
            ChaineSignatureVersion = signatureCode;

            return true;
        }

        //---------------------------------------------------------
        // Fonction VerificationPresenceBaseDonnees()
        //---------------------------------------------------------
        public static bool VerificationPresenceBaseDonnees() {

            // The database path is stored only if the file exists, and ChaineProviderBddPaprica is
            // built from this stored path.
            String fichierBdd = RepAppli.Bd + Constants.Globales.nomBaseDonnees;
            var fichierInfoBdd = new FileInfo(fichierBdd);

            if (!fichierInfoBdd.Exists) {
                MessageBox.Show("La base de données de Paprica est absente du répertoire 'Executable' de l’application", "Base de données Paprica", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            FichierBddPaprica = fichierBdd;
            return true;
        }


        // Fonction NettoyageRepAvantTraitement
        public static bool NettoyageRepAvantTraitement() {
            // Supprimer les fichiers dans le sous-repertoire de travail

            try {

                if (Directory.Exists(RepAppli.Wks)) {
                    Util.SupprimeFichiers(RepAppli.Wks);
                }

                string repAno = RepAppli.FichComp;
                // s'il est existant, purger le répertoire d'anonymisation
                if (Directory.Exists(repAno)) {
                    // Directory.Delete without the recursive flag fails on a non-empty directory.
                    // FichCompOut holds the LOG and tables folders of the transcoding, so it is
                    // removed with them, before FichComp.
                    if (Directory.Exists(RepAppli.FichCompOut)) {
                        Util.SupprimeFichiers(RepAppli.FichCompOut);
                        Directory.Delete(RepAppli.FichCompOut, true);
                    }
                    Util.SupprimeFichiers(RepAppli.FichComp);
                    Directory.Delete(RepAppli.FichComp);
                }
                if (Directory.Exists(RepAppli.Ehpa)) {
                    // Only the files in the EHPA directory are removed. The directory itself is
                    // kept, unlike the anonymisation directories above.
                    Util.SupprimeFichiers(RepAppli.Ehpa);                    
                }
                
                return true;
                
            } catch (Exception e) {
                MessageBox.Show( "Erreur durant le nettoyage des fichiers de travail précédents : " + e.Message, "Paprica - Nettoyage des fichiers de travail précédents", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        //Fonction RenseignerFINESS
        // Verification des dimensions du tableau et renseigne du FINESS
        public static bool RenseignerFINESS(string ficRPSS) {
            try {
                // The pattern has no anchors, but it is only tested against the 9-character
                // substring. So it accepts exactly "00" followed by 7 digits. For example
                // "001234567" passes and "011234567" fails.
                var regNumFiness = new Regex("[0]{2}[0-9]{7}");

                // Encoding.Default is the machine's ANSI code page, so the column offsets below
                // assume a single-byte encoding of the file.
                using (var sr = new StreamReader(ficRPSS, Encoding.Default)) {
                    //Le fichier a été préalablement vérifié dans VerificationIntegriteFichiersRPPSS
                    //On ne refait donc pas cette vérification

                    //Lecture du FINESS normalisé sur la première ligne et récupération du n°Finess normalisé

                    var ligne = sr.ReadLine();
                    // An empty file gives a null first line. It is reported here rather than left
                    // to fail on Substring below.
                    if (ligne == null) {
                        const string message =  "Le fichier d'origine - celui qui est récupéré directement à partir du DATIM - semble erroné. Il est nécessaire de vous rapprocher du support IT pour pouvoir aboutir au traitement Paprica";
                        MessageBox.Show(message, "Le fichier d'origine - celui qui est récupéré directement à partir du DATIM - semble erroné.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }


                    // The FINESS number is taken from columns 12 to 20 and the EPMSI number from
                    // columns 3 to 11 of the first line, both 9 characters long. A first line
                    // shorter than 21 characters makes Substring throw, and the catch below turns
                    // that into a warning and a false result.
                    ChaineNoFiness = ligne.Substring(Constants.FormatRPSS.numeroFinessGeoPos, Constants.FormatRPSS.numeroFinessGeoLng);
                    ChaineNoFinessEpmsi = ligne.Substring(Constants.FormatRPSS.numeroFinessPos, Constants.FormatRPSS.numeroFinessLng);
                }

                // The FINESS properties are already assigned before this check, so they keep the
                // read value even when the method returns false.
                return regNumFiness.IsMatch(ChaineNoFiness);

            } catch (Exception e) {
                var message = "Erreur durant le renseignement du n°Finess ESMS.\n" + "Message : " + Environment.NewLine + Environment.NewLine + e.Message;

                MessageBox.Show(message, "Verification structure du fichier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        // Fonction ReinitIndicateursConvEHPA
        public static void ReinitIndicateursConvEHPA() {
            BoolTraitFinessEHPAEffectue = false;
            BoolPresenceFinessConventionsRPSS = false;
            BoolConventionsValidees = false;

            BooleenSaisirConventions = false;
            BoolSaisieConventions = false;
            EnvoyerFicConventionsePmsi = false;
            BooleenSauvegarderFicConventionsImport = false;
            FinessEHPAnonValides = false;
            // After a reset, processing is allowed and convention entry is displayed. Every other
            // convention indicator starts out false.
            BooleenOKPourTraitement = true;
            AfficherSaisieConventions = true;
        }

        // Fonction TraiterFinessEHPA
        //------------------------------------------------------
        // Traiter les FINESS EHPA apparaissant dans la table
        // CONV_EHPA par rapport au fichier RPSS
        // fichier FINESS_EHPA.xls. 
        //------------------------------------------------------
        public static bool TraiterFinessEHPA() {
            // The anonymisation validity flag is cleared on every call, whatever the import
            // result.
            FinessEHPAnonValides = false;

            if (ImportFinessEHPA()) {
                // The "treatment done" flag mirrors the import result, so a failed import also
                // clears a previous success.
                BoolTraitFinessEHPAEffectue = true;
                return true;
            }

            BoolTraitFinessEHPAEffectue = false;
            return false;
        }

        // Fonction ImportFichierConvEHPA
        public static bool ImportFichierConvEHPA() {

            // Creer le fichier FINESS_EHPA.xls
            if (!EpureFichier.CreerFichier()) {
                return false;
            }

            if (!EpureFichier.GenerationFicLogErr()) {
                return false;
            }

            // Si Booleen OK pour import est "OK" ,
            // Cad: les Finess Paprica ont été exportés en EHPA. Mais attention, pas les conventions !
            // Allors On peut importer le fichier
            // Sinon rien.
            if (!BooleenOKpourImportConventions) {
                return false;
            }

            var convEhpa = new ImportConvention();

            // Importer le fichier Finess_EHPA.xls
            if (!convEhpa.ImporterFichierConvEHPA()) {
                return false;
            }

            // Génèrer la table PREPA_EHPA_CONV
            if (!convEhpa.GenererTableCONV_EHPA()) {
                return false;
            }
            return true;
        }

        // Fonction ImportFinessEHPA
        // Ici, il ne s'agit que d'EHPA, mais on generalise par "Finess", plutôt que "ehpa"
        public static bool ImportFinessEHPA() {
            var fineEhpa = new ImportFinessRPSS();


            // A failed import returns false without a message from this method.
            if (!fineEhpa.ImporterFichierFINESSEHPA()) {
                return false;
            }

            // Génèrer la table PREPA_FINESS_EHPA
            if (!fineEhpa.GenererTableFINESS_EHPA()) {

                const string erreur = "Les FINESS EHPA antérieures à cette nouvelle année ont été introduits de façon erronée dans les FINESS PMSI.\n" +
                                     "La plateforme PAPRICA doit être réinitialisée.\n" +
                                     "Merci de contacter la cellule Développement de l'QUATEVIA.\n\n" +
                                     "< Newsletter du  22/04/2016 \nLe non signalement des FINESS EHPA - Communiqué Développement - Site Ressources>\n\n";
                MessageBox.Show(erreur, "FINESS erronés", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }

            return true;
        }



        // Fonction GenererFichierExport
        public static bool GenererFichierExport(string repExport, string nomFic) {
            var bskt = new Basket("");
            // The exported file is looked up in the Export directory under the given name plus the
            // epop3 extension. The repExport argument is only the destination.
            var fichierASauvegarder = RepAppli.Export + nomFic + Ext.strEpop3;

            try {
                bskt.AddFile(fichierASauvegarder);
                // passer le fichier .eop3 dans répertoire export finess
                bskt.Export(repExport);

                return true;
            }
            catch (Exception e) {
                MessageBox.Show("Impossible d'exporter le '.eop3' " + e.Message, "Impossible d'exporter le '.eop3'", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }
    }
}
