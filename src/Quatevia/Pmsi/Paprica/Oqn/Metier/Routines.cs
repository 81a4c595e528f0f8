using System;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using Ini;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
  #region Class Routines
  public class Routines
  {
    #region Private fields

    private static string acheminApplication = string.Empty;

    #endregion

    #region Public properties

    public static string CheminApplication
    {
      get { return acheminApplication; }
      set { acheminApplication = value; }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Récupère l'informaiton version dans le fichier appli.cfg
    /// </summary>
    /// <param name="sVersion">Adresse de valeur de la variable version</param>
    /// <returns>result true si value sinon false</returns>
    public static bool RecupVersionCfg(out string sVersion)
    {
      string chApp = System.Windows.Forms.Application.StartupPath;
      DirectoryInfo d = new DirectoryInfo(chApp + @"\cfg");
      bool result = false;
      sVersion = "";
      if (d.Exists)
      {
        // Only the first file matching appli*.cfg is read.
        FileInfo[] fi = d.GetFiles("appli*.cfg");
        if (fi.Length != 0)
        {
          XmlTextReader myReader = new XmlTextReader(fi[0].FullName);
          try
          {
            while (myReader.Read())
            {
              if ((myReader.Name == "Version") && (myReader.NodeType == XmlNodeType.Element))
              {
                // If several Version elements exist, the last one wins. GetAttribute yields null
                // when "valeur" is absent.
                sVersion = myReader.GetAttribute("valeur");
              }
            }
            myReader.Close();
            // Returns true even if no Version element was found, leaving sVersion empty.
            result = true;
          }
          catch
          {
            myReader.Close();
            result = false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      return result;
    }

    /// <summary>
    /// Calcul la clé de contrôle des informations CNAM référentiel, table personnalisée, états
    /// </summary>
    /// <returns>valeur de la clé(centrale + UF)</returns>
    public static string CalcCtlCNAM()
    {
      string cheminTable = RepAppli.Tables + @"\";
      string cheminEtat = RepAppli.Tables + @"\Etats\";
      //Constitution du tableau de chemin complets des fichiers contrôlés contenus dans la table referentiel CNAM
      string[] TabFichiers = {RepAppli.Tables+@"\cnamts_tra.dat",
                              cheminTable + @"\cnamts_tra_vuePOP.txt",
                              cheminTable + @"\cnamts_tra_ecpsyBIS.txt",
                              cheminTable + @"\cnamts_supp_uf_ps.txt",
                              cheminTable + @"\cnamts_tra_et.txt",
                              cheminTable + @"\cnamts_tra_ufas.txt",
                              cheminTable + @"\cnamts_tra_ufmcd.txt",
                              cheminEtat + @"\commune_postal.txt",
                              cheminEtat + @"\etablissement.txt",
                              cheminEtat + @"\GHM_cattNonRep.txt",
                              cheminEtat + @"\GHM_harmonisation.txt",
                              cheminEtat + @"\GHPC_ANOF.txt",
                              cheminEtat + @"\GHPC_ANOH.txt",
                              cheminEtat + @"\GHPC_PCMSO.txt",
                              cheminEtat + @"\GHPC_PCMSP.txt",
                              System.Windows.Forms.Application.StartupPath + @"\cfg\appli.cfg"};
      try
      {
        //Calcul de la clé fichier CNAM
        return UtilPOP.ControlIntegrite.CalculVersion(TabFichiers);
      }
      catch (Exception e)
      {
        throw new Exception("Paprica.Cs 65 CalcCtlCNAM() -> " + Environment.NewLine + e.Message, e.InnerException);
      }
      finally
      {
        TabFichiers = null;
      }
    }


    public static void AfficheManuel()
    {
      string chemin = System.Windows.Forms.Application.StartupPath;
      Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite.Util.Affiche(chemin + @"\doc.chm");
    }

    /// <summary>
    /// Copie un fichier
    /// </summary>
    /// <param name="path1">ici on a le path1 du fichier source</param>
    /// <param name="path2">ici le fichier de destination</param>
    /// <returns>true or false en fonction du résultat de la copie</returns>
    public static bool CopieFic(string path1, string path2)
    {
      try
      {
        if (File.Exists(path1))
        {
          // File.Copy without overwrite throws if the destination exists, so it is removed first.
          // Any failure returns false.
          File.Delete(path2);
          File.Copy(path1, path2);
          return true;
        }
        else
        {
          return false;
        }
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Affichage sélectif de la log
    /// </summary>
    /// <param name="sVarLg">clé INI à afficher</param>
    public static void AfficheLog(string sVarLg)
    {
      if (Util.ExisteFichier(RepAppli.Paprica + @"\Doc\" + Constants.Globales.fichierIni) == true)
      {
        IniFile iniDoc = new IniFile(RepAppli.Paprica + @"\Doc\" + Constants.Globales.fichierIni);
        // Shows the value stored under the given key in the Log section.
        Util.Affiche(iniDoc.IniReadValue("Log", sVarLg));
      }
    }

    /// <summary>
    /// Calcule la clé associée au NIR
    /// </summary>
    /// <param name="NIR">NIR</param>
    /// <param name="CLE_NIR">Clé du NIR</param>
    /// <returns>true if valid</returns>
    public static bool CltNirKey(string NIR, string CLE_NIR)
    {
      #region codeMetier
      bool result = false;
      // The NIR must be 13 characters starting with 1 or 2; anything else returns false without
      // computing a key.
      if (Regex.IsMatch(NIR, @"^[1-2][0-9]{2}((0[1-9])|(1[0-2])|(2[A,B,1-9])|(3[0-9]))([0-9]{2}|2[AB])(0[0-9][1-9]|[1-9][0-9]{2})[0-9]{3}$") == true) // 9 chiffres + CSN sur 3 +CCS
      {
        // A one-digit key such as "7" is padded to "07" so it passes the two-digit check and
        // compares equal to 7.
        string StrCle = CLE_NIR.Trim().PadLeft(2, '0');
        if (Regex.IsMatch(StrCle, @"^[0-9]{2}$") == true)
        {
          // Letters in the department part are turned into digits so the 13 characters parse as
          // one Int64; the regex admits at most one such letter pair.
          long nirNumerique = Convert.ToInt64(NIR.Replace("2A", "19").Replace("2B", "18"));
          long cle = 0;
          long quotient = Math.DivRem(nirNumerique, 97, out cle);
          // The key is 97 minus the remainder, so it runs from 1 to 97. If NIR mod 97 is 10, the
          // key is 87.
          cle = 97 - cle;
          long cleInterm = Convert.ToInt64(StrCle);
          return (cleInterm == cle);
        }
        else
        {
          result = false;
        }
      }
      else
      {
        result = false;
      }
      return result;
      #endregion
    }

    /// <summary>
    /// Verification format date JJMMAAAA
    /// </summary>
    /// <param name="date2process">date acontroler</param>
    /// <returns>boolean</returns>
    public static bool VerifFormatDate(string date2process)
    {
      bool result = false;
      try
      {
        // Reads DDMMYYYY by position, so "31122015" gives 31 December 2015. A short, null or
        // non-numeric string, or an impossible day or month, lands in the catch and returns false.
        DateTime dt = new DateTime(Convert.ToInt32(date2process.Substring(4, 4)), Convert.ToInt32(date2process.Substring(2, 2)), Convert.ToInt32(date2process.Substring(0, 2)));
        result = true;
      }
      catch
      {
        result = false;
      }
      return result;
    }

    public static DateTime ParserLaDate(string date2process)
    {
      // Nothing is caught here, so bad input throws; VerifFormatDate can be called first to avoid
      // that.
      return new DateTime(System.Convert.ToInt32(date2process.Substring(4, 4)), System.Convert.ToInt32(date2process.Substring(2, 2)), System.Convert.ToInt32(date2process.Substring(0, 2)));
    }

    /// <summary>
    /// Renvoi le paramètre après sa conversion en nombre entier
    /// </summary>
    /// <param name="str2process">la chaine sur la quelle on veut faire une convert</param>
    /// <returns>le resultat de la convesion ou un bloc du même nombre de caractère que de caractère dans la chaine en paramètre servant à un remplissage</returns>
    public static string SafeConvertToNum(string str2process)
    {
      string result = string.Empty;
      try
      {
        // The number is padded back to the input length, so " 42" gives "042". Non-numeric input
        // falls to the catch and gives spaces of the same length.
        result = Convert.ToInt32(str2process.Trim()).ToString().PadLeft(str2process.Length, '0');
      }
      catch
      {
        result = "".PadLeft(str2process.Length);
      }
      return result;
    }

    /// <summary>
    /// Calcul à partir d'une date JJMMAAAA du mois et de l'année
    /// </summary>
    /// <param name="date2process">la date JJMMAAAA</param>
    /// <returns></returns>
    public static string MoisAnDateAno(string date2process)
    {
      string result = string.Empty;
      try
      {
        DateTime dt = new DateTime(Convert.ToInt32(date2process.Substring(4, 4)), Convert.ToInt32(date2process.Substring(2, 2)), Convert.ToInt32(date2process.Substring(0, 2)));
        // "15032016" gives "032016", month then year.
        result = dt.Month.ToString().PadLeft(2, '0') + dt.Year.ToString().PadLeft(4, '0');
      }
      catch
      {
        // Any input that is not a valid DDMMYYYY date gives "00000000".
        result = "00000000";
      }
      return result;
    }
    #endregion
  }
  #endregion
}
