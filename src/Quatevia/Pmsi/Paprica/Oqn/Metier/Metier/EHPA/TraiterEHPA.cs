/*
 * Checks the EHPA FINESS numbers and the priority agreements before processing continues,
 * returning false to stop it. It shows a wait cursor, then asks Moteur to run the FINESS check
 * when it has not been done or the last run found invalid numbers. Next it reads Moteur flags.
 * When agreements were entered it succeeds at once. Otherwise it queries the FINESS table for
 * flagged rows and warns when any exist or the agreements are unsaved. The warning paths reset the
 * cursor before returning false.
 */
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Cst.Globales;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using System;
using System.Data;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Metier.EHPA
{
    public class TraiterEHPA
    {
        /// <summary>
        /// Replaced by a new instance each time the query below runs.
        /// </summary>
        private static AccesBD accesBD;

        // ====================================================================
        // Controle des FINESS EHPA et des conventions de priorite.
        // ====================================================================
        public static bool TraitementFinessConventions()
        {
            string strMsg = string.Empty;

            ///////////////////////////////////////////
            // indicateur de chargement
            ///////////////////////////////////////////
            Suivi.Renseigne(Messages.Pap_FI_Chargement, Cursors.WaitCursor);
            // The check runs again after a previous run left invalid numbers, so a corrected list
            // is rechecked rather than trusted.
            if ((Moteur.BoolTraitFinessEHPAEffectue == false) || (Moteur.FinessEHPAnonValides == true))
            {
                Moteur.TraiterFinessEHPA();
                ///////////////// 
                // si FI EHPA non valides
                ///////////////// 
                if (Moteur.FinessEHPAnonValides == true)
                {
                    strMsg = Messages.PAPtmFR_I_A;
                    MessageBox.Show(strMsg, Messages.IED_MESSAGE_ATTENTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Opens the EHPA FINESS error log so the user can see which numbers failed.
                    Util.Affiche(FicAppli.RPSS.ficLogErrFinessEHPA);

                    /////////////////////////////////////////
                    // on affiche les curseurs systeme en cours
                    /////////////////////////////////////////
                    Suivi.Renseigne("", Cursors.Default);

                    return false;
                }
            }

            ///////////////////////////////////////////
            // correction bug 4050 : 
            //      seul controle effectue !!
            ///////////////////////////////////////////
            if (Moteur.BoolSaisieConventions == true)
            {
                /////////////////////////////////////////
                // tout est pret, line = 100%;
                // on affiche les curseurs systeme en cours
                /////////////////////////////////////////
                Suivi.Renseigne("", Cursors.Default);

                // Entered agreements skip the database check entirely, and true lets processing go
                // on.
                return true;    // on sort, UTILE a PAPrica3 et plus simple au niveau programmation
            }
            ///////////////////////////////////////////
            // affichage message pb conventions non validees
            ///////////////////////////////////////////
            string numFiness;

            DataTable dtOut = null;
            accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);
            // Selects the FINESS numbers of rows where AFT_INS is false or PMSI_CTRL is true.
            string strReq = "SELECT noFINESS FROM " + Constants.Globales.baseFinessEpmsiRPSS
                            + " WHERE AFT_INS = FALSE OR PMSI_CTRL = TRUE";
            dtOut = accesBD.doREQ_SEL_DT(strReq, "FINESS_ASSOCIATION_PB");
            DataRow row;
            string listeNumFiness = string.Empty;
            // Builds a comma-separated list: rows 123 and 456 give "123, 456, ", and the trailing
            // separator is trimmed later.
            for (int i = 0; i < dtOut.Rows.Count; i++)
            {
                row = dtOut.Rows[i];
                numFiness = row[0].ToString();
                listeNumFiness = listeNumFiness + numFiness + ", ";
            }

            ///////////////////////////////////////////
            // cas conventions non validees
            ///////////////////////////////////////////
            if (Moteur.BoolPresenceFinessConventionsRPSS == true) // on saisit les conventions
            {
                // 1 on informe sur les erreurs
                if (listeNumFiness.Length > 0)
                {
                    // Cuts at the last separator, so "123, 456, " becomes "123, 456".
                    listeNumFiness = listeNumFiness.Substring(0, listeNumFiness.LastIndexOf(", "));
                    strMsg = "Attention : la ou les conventions de priorité suivantes ne sont pas conformes : "
                          + listeNumFiness;
                    MessageBox.Show(strMsg, Messages.IED_MESSAGE_ATTENTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Suivi.Renseigne("", Cursors.Default);
                    return false;
                }
                // 2 on controle si validee (la liste des FI est vide ici)
                else if (Moteur.BoolConventionsValidees == false)
                {
                    // Reached only with an empty list, so this warns that no row is flagged but
                    // Moteur reports the agreements as not saved.
                    strMsg = "Attention : les conventions de priorité n'ont pas "
                        + "été enregistrées.";
                    MessageBox.Show(strMsg, Messages.IED_MESSAGE_ATTENTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Suivi.Renseigne("", Cursors.Default);
                    return false;
                }
            }

            // Also reached when no FINESS agreements are present, in which case neither the list
            // nor the saved flag is consulted.
            return true;
        }
    }
}
