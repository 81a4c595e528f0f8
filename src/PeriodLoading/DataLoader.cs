/*
 * Runs a fixed sequence of database statements, read from a resource string table, to load one
 * period's data, stopping at the first validation check that fails. RunImport drives three stages
 * in order: PrepareTables, LoadPeriodCounts, then LoadPeriodData, which creates work tables before
 * applying the year steps and then the period steps. All stages share the static accesBase object,
 * so they must run after RunImport or LoadPeriodCounts has assigned it. Year and period values
 * come from static properties on Moteur and are spliced into some statements as text. Each boolean
 * stage returns false on a failed check, and RunImport passes that false up without running later
 * stages.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
namespace PeriodLoading
{
    /// <summary>
    /// Every member is static and the class holds no instance state, so one run uses the single
    /// shared accesBase across all calls.
    /// </summary>
    class DataLoader
    {
        /// <summary>
        /// Null until RunImport or LoadPeriodCounts assigns it. PrepareTables, ApplyYearSteps,
        /// ApplyPeriodSteps and CreateWorkTables call through it with no null check, so calling any
        /// of them first throws NullReferenceException.
        /// </summary>
        static AccesBD accesBase = null;
        /// <summary>
        /// Returns true only if all three stages succeed. On the first false it returns false at
        /// once, and nothing here undoes the statements that earlier stages have already executed.
        /// </summary>
        public static bool RunImport()
        {
            // A new AccesBD is built on every run from the provider string held on Moteur, and it
            // replaces any earlier instance.
            accesBase = new AccesBD(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineProviderBddPaprica);
            if (!PrepareTables())
            {
                return (false);
            }
            if (!LoadPeriodCounts())
            {
                return (false);
            }
            if (!LoadPeriodData())
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Executes the preparation statements one after another, with two checkpoints:
        /// CheckForfaits after the first group and CheckForfaitTotals at the end. The results of
        /// doREQ_ACT are discarded, so only the Validator checks decide whether this stage goes on.
        /// </summary>
        public static bool PrepareTables()
        {
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(43470)
              );
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(43522)
              );
            // Fragments are joined with no separator added, so any spacing or punctuation between
            // them must already be inside the resource text.
            string strREQ = ResourceStrings.StringTable.GetString(43670);
            strREQ += ResourceStrings.StringTable.GetString(43770);
            accesBase.doREQ_ACT(strREQ);
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(43948));
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(44104)
              );
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(44262)
              );
            strREQ = ResourceStrings.StringTable.GetString(44414);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(44604);
            accesBase.doREQ_ACT(strREQ);
            // Runs after the first eight statements so that the check sees their effect. On
            // failure the method returns before any of the second group runs.
            if (!Checks.Validator.CheckForfaits())
            {
                return (false);
            }
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(44788));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(44838));
            strREQ = ResourceStrings.StringTable.GetString(44958);
            strREQ += ResourceStrings.StringTable.GetString(45046);
            accesBase.doREQ_ACT(strREQ);
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(45202)
              );
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(45354)
              );
            strREQ = ResourceStrings.StringTable.GetString(45508);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(45690);
            accesBase.doREQ_ACT(strREQ);
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(45878));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(45994));
            // The result of this end-of-stage check becomes the result of the whole stage.
            if (!Checks.Validator.CheckForfaitTotals())
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Replaces accesBase with a fresh AccesBD before doing anything else. This stage and the
        /// LoadPeriodData steps that follow it therefore use this new instance, not the one built
        /// in RunImport.
        /// </summary>
        public static bool LoadPeriodCounts()
        {
            accesBase = new AccesBD(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineProviderBddPaprica);
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(46044)
              );
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(46096)
              );
            string strREQ = ResourceStrings.StringTable.GetString(46218);
            strREQ += ResourceStrings.StringTable.GetString(46308);
            strREQ += ResourceStrings.StringTable.GetString(46426);
            strREQ += ResourceStrings.StringTable.GetString(46548);
            accesBase.doREQ_ACT(strREQ);
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(46698));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(46854));
            strREQ = ResourceStrings.StringTable.GetString(47014);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(47204);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(47388);
            // Reads a single value and stores it as an int on Moteur, where other code can read
            // it. It is stored before CheckFinanceurs runs, so it stays set even when this stage
            // later returns false.
            Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.EntierNbRPSSSansRSFSejFact = System.Convert.ToInt32(accesBase.doREQ_SEL(strREQ));
            if (!Checks.Validator.CheckFinanceurs())
            {
                return (false);
            }
            strREQ = ResourceStrings.StringTable.GetString(47620);
            // A count of zero ends the import here, before any of the later statements in this
            // stage run.
            int ctlCompte = System.Convert.ToInt32(accesBase.doREQ_SEL(strREQ));
            // With a zero count the user sees an informational box, and the method returns false,
            // so RunImport never reaches LoadPeriodData. The message text is joined from two
            // fragments.
            if (ctlCompte == 0)
            {
                string strMSG = ResourceStrings.StringTable.GetString(47674);
                strMSG += ResourceStrings.StringTable.GetString(47914);
                MessageBox.Show(strMSG, 
                                ResourceStrings.StringTable.GetString(48222), 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);
                return (false);
            }
            // Reached only when CheckFinanceurs passed and the count above was non-zero.
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(48304));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(48350));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(48466));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(48598));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(48730));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(48874));
            strREQ = ResourceStrings.StringTable.GetString(49022);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(49064);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(49244);
            strREQ += ResourceStrings.StringTable.GetString(49360);
            strREQ += ResourceStrings.StringTable.GetString(49534);
            strREQ += ResourceStrings.StringTable.GetString(49656);
            accesBase.doREQ_ACT(strREQ);
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(49806));
            accesBase.doREQ_ACT(ResourceStrings.StringTable.GetString(49942));
            strREQ = ResourceStrings.StringTable.GetString(50082);
            strREQ += ResourceStrings.StringTable.GetString(50208);
            accesBase.doREQ_ACT(strREQ);
            // The result of this final check becomes the result of the stage.
            if (!Checks.Validator.CheckGht())
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Work tables are created unconditionally, then the year steps run, then the period steps.
        /// If the year steps fail, the period steps are skipped. CreateWorkTables returns nothing,
        /// so it cannot stop this stage by itself.
        /// </summary>
        public static bool LoadPeriodData()
        {
            CreateWorkTables();
            if (!ApplyYearSteps())
            {
                return (false);
            }

            if (!ApplyPeriodSteps())
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Runs its statements, one of which embeds the previous year as text, and then returns the
        /// result of CheckJourneeJour.
        /// </summary>
        public static bool ApplyYearSteps()
        {
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(50352)
              );
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(50392)
              );
            string strREQ = ResourceStrings.StringTable.GetString(50534);
            strREQ += ResourceStrings.StringTable.GetString(50628);
            strREQ += ResourceStrings.StringTable.GetString(50748);
            // Example: with ChaineAnnee "2024", the text "2023" is placed between the two
            // fragments with no quoting or spacing added, so the fragments themselves must supply
            // any that the statement needs.
            strREQ = strREQ + ResourceStrings.StringTable.GetString(50808)
                            + GetPreviousYear() /* annee-1 */
                            + ResourceStrings.StringTable.GetString(50968);
            accesBase.doREQ_ACT(strREQ);
            accesBase.doREQ_ACT(
                ResourceStrings.StringTable.GetString(51378)
              );
            strREQ = ResourceStrings.StringTable.GetString(51420);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(51532);
            strREQ += ResourceStrings.StringTable.GetString(51612);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(51896);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(52034);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(52176);
            accesBase.doREQ_ACT(strREQ);
            if (!Checks.Validator.CheckJourneeJour())
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Builds two statements with the year, the period and the year-month key spliced in, runs
        /// one further statement, and then returns the result of CheckConsommations.
        /// </summary>
        public static bool ApplyPeriodSteps()
        {
            string strREQ = ResourceStrings.StringTable.GetString(52510);
            strREQ += ResourceStrings.StringTable.GetString(52604);
            strREQ += ResourceStrings.StringTable.GetString(52724);
            strREQ = strREQ + ResourceStrings.StringTable.GetString(52784)
                            + GetPreviousYear() /* annee-1 */
                            + ResourceStrings.StringTable.GetString(52946);
            accesBase.doREQ_ACT(strREQ);
            // The key is computed once here because it is spliced into the long statement below.
            string strAnneeMois = GetYearMonthKey(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChainePeriode, Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineAnnee);
            strREQ = ResourceStrings.StringTable.GetString(52954);
            strREQ += ResourceStrings.StringTable.GetString(53048);
            strREQ += ResourceStrings.StringTable.GetString(53168);
            strREQ += ResourceStrings.StringTable.GetString(53228);
            // This fragment is fetched once and inserted twice in the statement below.
            string strPeriod = ResourceStrings.StringTable.GetString(53352);
            // The shared prefix in strREQ is extended in place. The statement is then
            // put together as prefix, period, year, period, key and previous year in that order.
            // The fragments between them have to line up with this order.
            strREQ = strREQ + ResourceStrings.StringTable.GetString(53474)
                            + strPeriod 
                            + ResourceStrings.StringTable.GetString(53480)
                            + Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineAnnee 
                            + ResourceStrings.StringTable.GetString(53486)
                            + strPeriod 
                            + ResourceStrings.StringTable.GetString(53510)
                            + strAnneeMois 
                            + ResourceStrings.StringTable.GetString(53516)
                            + ResourceStrings.StringTable.GetString(53522)
                            + GetPreviousYear() /* annee-1 */
                            + ResourceStrings.StringTable.GetString(53598);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(53606);
            accesBase.doREQ_ACT(strREQ);
            if (!Checks.Validator.CheckConsommations())
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Parses ChaineAnnee as an int and subtracts one, so "2024" gives "2023". A non-numeric
        /// year throws FormatException. A null year converts to 0, which gives "-1".
        /// </summary>
        public static string GetPreviousYear()
        {
            return (
                    (System.Convert.ToInt32(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineAnnee) - 1).ToString()
                   );
        }
        /// <summary>
        /// Executes five statements in a fixed order, four of them joined from two fragments each.
        /// No check follows, and the method returns nothing to its caller.
        /// </summary>
        public static void CreateWorkTables()
        {
            string strREQ = ResourceStrings.StringTable.GetString(53820);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(53940);
            strREQ += ResourceStrings.StringTable.GetString(54020);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(54260);
            strREQ += ResourceStrings.StringTable.GetString(54340);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(54582);
            strREQ += ResourceStrings.StringTable.GetString(54662);
            accesBase.doREQ_ACT(strREQ);
            strREQ = ResourceStrings.StringTable.GetString(54934);
            strREQ += ResourceStrings.StringTable.GetString(55014);
            accesBase.doREQ_ACT(strREQ);
        }
        /// <summary>
        /// Appends one entry of a twelve-entry table to annee, choosing the entry by the period
        /// number.
        /// </summary>
        private static string GetYearMonthKey(string periode, string annee)
        {
            string[] ctlTabAnnee = {
                        ResourceStrings.StringTable.GetString(55234),
                        ResourceStrings.StringTable.GetString(55246),
                        ResourceStrings.StringTable.GetString(55258),
                        ResourceStrings.StringTable.GetString(55270),
                        ResourceStrings.StringTable.GetString(55282),
                        ResourceStrings.StringTable.GetString(55294),
                        ResourceStrings.StringTable.GetString(55306),
                        ResourceStrings.StringTable.GetString(55318),
                        ResourceStrings.StringTable.GetString(55330),
                        ResourceStrings.StringTable.GetString(55342),
                        ResourceStrings.StringTable.GetString(55354),
                        ResourceStrings.StringTable.GetString(55366)
                           };
            // Non-numeric input throws FormatException. Periods 1 to 12 pick entries 0 to 11. A
            // value above 12 or below 0 falls outside the table and throws
            // IndexOutOfRangeException.
            int ctlr0ParaMois = System.Convert.ToInt32(periode);
            // Period 0 is treated as 12, so it picks the last entry. Example: periode "0" with
            // annee "2024" gives "2024" + ctlTabAnnee[11].
            if (ctlr0ParaMois == 0)
            {
                ctlr0ParaMois = 12;
            }
            return (annee + ctlTabAnnee[ctlr0ParaMois - 1]);
          }
        }
    }
