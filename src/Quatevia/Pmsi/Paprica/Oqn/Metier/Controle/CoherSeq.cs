/*
 * Runs the HAD control component's sequential coherence check, passing it the file paths,
 * establishment number, period and year held on Moteur and then calling Process. Any failure is
 * rethrown as a new Exception whose message is the original message behind a fixed French prefix.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using Quatevia.Pmsi.Paprica.Oqn.Libttficpat;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Controle
{
    public class CoherSeq
    {
        public static void Controler()
        {
            QUATEVIA.API.PP.HAD.IHadCtl oCtlHad = null;
            try
            {
                oCtlHad = new QUATEVIA.API.PP.HAD.CtlHadExOqn();

                oCtlHad.RapssFile = Moteur.FichierRAPSS;
                oCtlHad.TraFile = Moteur.FichierTRA;
                oCtlHad.AnoFile = Moteur.FichierAno;
                oCtlHad.LegFile = Moteur.FichierLEGTmp;
                oCtlHad.ResultFile = Moteur.FichierLEG;
                oCtlHad.Finess = Moteur.ChaineNoFiness;
                // Convert.ToInt32 throws on a non-numeric period or year string and returns 0 for
                // a null one.
                oCtlHad.Period = Convert.ToInt32(Moteur.ChainePeriode);
                oCtlHad.Year = Convert.ToInt32(Moteur.ChaineAnnee);

                oCtlHad.Process();
            }
            catch (Exception ex)
            {
                // The new exception gets ex.InnerException as its inner exception, not ex itself.
                throw new Exception("Erreur lors de la vérification de cohérence séquentielle." + Environment.NewLine + ex.Message, ex.InnerException);
            }
            finally
            {
                if (oCtlHad != null)
                    oCtlHad = null;
            }
        }
    }
}
