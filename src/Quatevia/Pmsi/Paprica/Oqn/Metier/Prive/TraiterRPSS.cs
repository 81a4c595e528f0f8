using QUATEVIA.API.PP.UTILS.BD;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Prive
{
  public class TraiterRPSS
  {
    private static AccesBD accesBd;

    /// <summary>
    /// Assurer le chargement des resultats des processus effectues en amont
    /// C'est a dire: Chargement des fichiers de sortie des RPSS extraits, restreints aux RPSS qui ont passes les GRH.
    /// Conversion, Chargement, Mapping, Suppression de doublons
    /// Enregistrement dans la base locale de controle
    /// </summary>
    public static bool ChargerFicRPSS()
    {
      try
      {
        string fichierExportRpss = RepAppli.Wks + "\\" + "RPSS.exp";
        string fichierTriRpss = RepAppli.Wks + "\\" + "RPSS.Tri";
        // Suppression des fichiers RPSS.exp et RPSS.Tri présents dans le
        // répertoire de travail afin d'éviter de réimporter des éventuels fichiers non purgés
        // d'une session précédente ce qui aurait pour conséquence de générer des doublons dans
        // les tables workRPSS et RPSS liées: workRPSS.Lig1 = RPSS.CleF
        File.Delete(fichierExportRpss);
        File.Delete(fichierTriRpss);

        if (!File.Exists((Moteur.FichierRPSSFiltreTrie)))
        {
          var msgBoxImportLoupe = "Le fichier des RPSS réduit à des lignes valides et filtré du PMSI d'après les GRH valides, est introuvable !";
          MessageBox.Show(msgBoxImportLoupe, "Fichier d'import : problème d'accès", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        else
          Moteur.FichierFmtRPSSPriv = RepAppli.Fmt + "\\" + "RPSS.Fmt";

        if (!File.Exists(Moteur.FichierFmtRPSSPriv))
        {
          var msgBoxImportFmt = "Le fichier format RPSS utilisé pour la lecture du fichier RPSS est introuvable !";
          MessageBox.Show(msgBoxImportFmt, "Fichier format : problème d'accès", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        // Conversion du fichier d'entrée en fichier CSV délimité par des points-virgules
        if (TraiterRPSS.ConvertirFicCSV(Moteur.FichierRPSSFiltreTrie, "RPSS.exp", RepAppli.Wks, Moteur.FichierFmtRPSSPriv) != 0)
        {
          var msgBoxImport1 = "Impossible de convertir le fichier des RPSS réduit à des lignes valides et filtré du PMSI d'après les GRH valides!";
          MessageBox.Show(msgBoxImport1, "Fichier d'import non conforme : fichier vide ! ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        // The connection is held in a static field shared with ChargerFicTra and replaced on each
        // load.
        TraiterRPSS.accesBd = new AccesBD(Moteur.ChaineProviderBddPaprica);
        // Chargement du fichier dans la table WorkRPSSPriv
        if (!TraiterRPSS.accesBd.ImporterFichier(fichierExportRpss, "WorkRPSSPriv", 1))
        {
          var msgBx = "Problème d'import du fichier de variables provenant du laboratoire du PMSI réduit à des lignes valides et filtré d'après les GRH valides!";
          MessageBox.Show(msgBx, "Fichier d'import : Format incorrect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        // The requests run strictly in this order and their results are not checked. An exception
        // from any one skips the remaining ones, while those already run stay applied.
        var rqID = "PMSI/IMPORTER_RPSS";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/MAJ_RPSS_VALIDE__WORKRPSSPRIV";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/MAJ_RPSS_SEJOURNAIRE__WORKRPSSPRIV";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/MAJ_RPSS_IDENTITE__RPSSCOUTVARSECUPRIV";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/MAJ_RPSS_VALIDE__WORKRPSSCARACTPRIV";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/MAJ_RPSS_IDENTITE__RPSSCARACTPRIV";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/MAJ_RPSS_CORRESPONDANCE_ETABLISSEMENT";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);
        rqID = "PMSI/RPSS_TRIER_NO_QUATEVIA";
        TraiterRPSS.accesBd.doREQ_ACT(rqID);

        // The de-duplication requests run only after sorting by RPSS_TRIER_NO_QUATEVIA.
        var rqIdSansDoublons = "PMSI/GENERER_RPSS_SANS_DOUBLONS";
        TraiterRPSS.accesBd.doREQ_ACT(rqIdSansDoublons);
        var rqIdSuppressionDouble = "PMSI/SUPPRIMER_LIGNE_RPSS_DOUBLE";
        TraiterRPSS.accesBd.doREQ_ACT(rqIdSuppressionDouble);

        var rqID1 = "PMSI/LIBERER_RPSS_VALIDE";
        TraiterRPSS.accesBd.doREQ_ACT(rqID1);
        var rqID2 = "PMSI/CREER_LIGNE_ETAT_IMP_RPSS";
        TraiterRPSS.accesBd.doREQ_ACT(rqID2);
        rqID2 = "PMSI/CREER_LIGNE_ETAT_IMP_PMSI_RPSS";
        TraiterRPSS.accesBd.doREQ_ACT(rqID2);
      }
      catch (Exception ex)
      {
        string messErrFicRpss = "Pb lors du chargement du fichier RPSS !";
        messErrFicRpss = messErrFicRpss + Environment.NewLine + Environment.NewLine + ex.Message;
        MessageBox.Show(messErrFicRpss, "Fichier d'RPSS : Problème d'accès", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }

      return true;
    }

    public static bool ChargerFicTra()
    {
      try
      {
        // Suppression des fichiers tra.exp et tra.Tri présents dans le répertoire
        // de travail afin d'éviter de réimporter des éventuels fichiers non purgés
        // d'une session précédente ce qui aurait pour conséquence de générer des doublons dans
        // la chaine de traitement
        string fichierExportTra = RepAppli.Wks + "\\" + "tra.exp";
        string fichierTri = RepAppli.Wks + "\\" + "tra.Tri";
        File.Delete(fichierExportTra);
        File.Delete(fichierTri);

        if (!File.Exists((Moteur.FichierTRA)))
        {
          string msgBoxImportLoupe = "Le fichier « tra » du PMSI est introuvable !";
          MessageBox.Show(msgBoxImportLoupe, "Fichier d'import : problème d'accès", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        else
          Moteur.FichierFmtTRA = RepAppli.Fmt + "\\" + "tra.fmt";
        
        if (!File.Exists(Moteur.FichierFmtTRA))
        {
          string msgBoxImportFmt = "Le fichier format tra utilisé pour la lecture du fichier tra est introuvable !";
          MessageBox.Show(msgBoxImportFmt, "Fichier format : problème d'accès", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        // Conversion du fichier d'entrée en fichier CSV délimité par des points-virgules
        if (TraiterRPSS.ConvertirFicCSV(Moteur.FichierTRA, "TRA.exp", RepAppli.Wks, Moteur.FichierFmtTRA) != 0)
        {
          var msgBoxImport1 = "Impossible de convertir le fichier « tra » du PMSI !";
          MessageBox.Show(msgBoxImport1, "Fichier d'import non conforme : fichier vide ! ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }

        // Connexion à la base de données
        TraiterRPSS.accesBd = new AccesBD(Moteur.ChaineProviderBddPaprica);

        // Chargement du fichier dans la table WorkTraPriv
        if (!TraiterRPSS.accesBd.ImporterFichier(fichierExportTra, "WorkTraPriv", 1))
        {
          var msgBoxImport = "Problème d'import du fichier TRA du PMSI !";
          MessageBox.Show(msgBoxImport, "Fichier d'import : Format incorrect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
      }
      catch (Exception ex)
      {
        string messErrFicTra = "Pb lors du chargement du fichier tra du PMSI !";
        messErrFicTra = messErrFicTra + Environment.NewLine + Environment.NewLine + ex.Message;
        MessageBox.Show(messErrFicTra, "Fichier d'import tra du PMSI : Problème d'accès", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Native converter: input file, output file name, output directory, format file. Returns 0 on
    /// success and any other value counts as failure. Strings are marshalled as ANSI, so characters
    /// outside the system code page in paths may not reach the converter intact.
    /// </summary>
    [DllImport("any2csv", CallingConvention = CallingConvention.Cdecl, EntryPoint = "any2csvcpt")]
    private static extern int ConvertirFicCSV(
      [In] [MarshalAs(UnmanagedType.LPStr)] string ficEntree,
      [In] [MarshalAs(UnmanagedType.LPStr)] string nomFicSortie,
      [In] [MarshalAs(UnmanagedType.LPStr)] string repSortie,
      [In] [MarshalAs(UnmanagedType.LPStr)] string ficFormat);
  }
}
