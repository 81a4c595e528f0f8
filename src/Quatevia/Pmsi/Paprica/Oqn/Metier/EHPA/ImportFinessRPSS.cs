using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA
{
    /// <summary>
    /// Relève les FINESS EHPA du fichier RPSS filtré, écrit le rapport des FINESS EHPA non valides
    /// et remplit la table Constants.Globales.baseFinessEpmsiRPSS (noFINESS, AFT_INS : convention
    /// enregistrée dans CONV_EHPA, PMSI_CTRL : FINESS EHPA égal à un FINESS PMSI du RPSS).
    /// Chaque étape signale son erreur et retourne false.
    /// </summary>
    public class ImportFinessRPSS
    {
        // Déclaration de l'objet accès base de données
        private AccesBD _accesBD;

        // FINESS EHPA valides et distincts du RPSS, dans l'ordre de lecture
        private List<string> _listeFinessEHPA = new List<string>();

        public ImportFinessRPSS()
        {
            _accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);
        }

        /// <summary>
        /// Importer les FINESS EHPA du RPSS : une ligne dont le type de lieu de domicile est
        /// renseigné et n'est pas le domicile (1) porte un FINESS EHPA, qui doit être valide.
        /// Un FINESS EHPA non valide est écrit dans FicAppli.RPSS.ficLogErrFinessEHPA et lève
        /// Moteur.FinessEHPAnonValides.
        /// </summary>
        public bool ImporterFichierFINESSEHPA()
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(FicAppli.RPSS.ficLogErrFinessEHPA, false, Encoding.Default);
                sw.WriteLine("----------------------------------------------------------------------------");
                sw.WriteLine("Anomalie(s) sur les FINESS EHPA du fichier RPSS non valide(s) :");
                sw.WriteLine("----------------------------------------------------------------------------");

                using (StreamReader sr = new StreamReader(Moteur.FichierRPSSFiltre, Encoding.Default))
                {
                    string ligne;
                    int numLigne = 0;
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        numLigne++;
                        string lig = ligne.PadRight(Constants.Positions.finessEHPA + Constants.Tailles.RPSS.finessEHPA);
                        string typeLieu = lig.Substring(Constants.Positions.typeLieuDomicile, Constants.Tailles.RPSS.typeLieuDomicile);
                        if (typeLieu.Trim().Length == 0 || typeLieu == "1")
                            continue;

                        string finess = lig.Substring(Constants.Positions.finessEHPA, Constants.Tailles.RPSS.finessEHPA);
                        if (!Finess.VerifierFiness(finess))
                        {
                            Moteur.FinessEHPAnonValides = true;
                            sw.WriteLine("Ligne :{0}, N°Séjour :{1}, N°Finess EHPA :{2}", numLigne,
                                         lig.Substring(Constants.FormatRPSS.numeroSejourPos, Constants.FormatRPSS.numeroSejourLng).Trim(), finess);
                        }
                        else if (!_listeFinessEHPA.Contains(finess))
                        {
                            _listeFinessEHPA.Add(finess);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = "FINESS EHPA : Erreur lors de la lecture des FINESS EHPA du fichier RPSS" +
                                 Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, "FINESS EHPA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Générer la table des FINESS EHPA du RPSS. Renseigne Moteur.BoolPresenceFinessConventionsRPSS
        /// (au moins un FINESS EHPA a une convention) ; retourne false si un FINESS EHPA est aussi
        /// un FINESS PMSI du RPSS.
        /// </summary>
        public bool GenererTableFINESS_EHPA()
        {
            OleDbConnection connexion = null;
            bool finessPmsi = false;
            try
            {
                // Conventions enregistrées ; la table est absente tant qu'aucune n'a été importée
                List<string> conventions = new List<string>();
                try
                {
                    DataTable dt = _accesBD.doREQ_SEL_DT("SELECT DISTINCT FINESS FROM CONV_EHPA", "CONV_EHPA");
                    if (dt != null)
                        foreach (DataRow row in dt.Rows)
                            conventions.Add(row[0].ToString().Trim());
                }
                catch (Exception)
                {
                }

                _accesBD.doREQ_ACT("DELETE FROM " + Constants.Globales.baseFinessEpmsiRPSS);
                Moteur.BoolPresenceFinessConventionsRPSS = false;

                connexion = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
                connexion.Open();
                foreach (string finess in _listeFinessEHPA)
                {
                    bool aftIns = conventions.Contains(finess);
                    bool pmsiCtrl = finess == Moteur.ChaineNoFiness || finess == Moteur.ChaineNoFinessEpmsi;
                    OleDbCommand commande = new OleDbCommand("INSERT INTO " + Constants.Globales.baseFinessEpmsiRPSS +
                                                             " (noFINESS, AFT_INS, PMSI_CTRL) VALUES (?, ?, ?)", connexion);
                    commande.Parameters.AddWithValue("@noFINESS", finess);
                    commande.Parameters.AddWithValue("@AFT_INS", aftIns);
                    commande.Parameters.AddWithValue("@PMSI_CTRL", pmsiCtrl);
                    commande.ExecuteNonQuery();

                    if (aftIns)
                        Moteur.BoolPresenceFinessConventionsRPSS = true;
                    if (pmsiCtrl)
                        finessPmsi = true;
                }
            }
            catch (Exception ex)
            {
                string message = "FINESS EHPA : Erreur lors de la génération de la table des FINESS EHPA du RPSS" +
                                 Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, "FINESS EHPA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                if (connexion != null)
                    connexion.Close();
            }
            return !finessPmsi;
        }
    }
}
