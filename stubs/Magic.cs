// Stand-in for QUATEVIA.API.PP.COMMUN.MAGIC2014.Magic (maker's anonymiser), a plain one: from the
// identity record VidHosp (insurance number 13, key 2, code 2, "00", birth date 8, sex 1, ...) it
// gives AnoHosp: the first 19 characters of VidHosp, four check codes ('0' good, '1' wrong: number,
// key, birth date, sex) and a 17-character anonymous number computed from the identity.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace QUATEVIA.API.PP.COMMUN.MAGIC2014
{
    public class Magic
    {
        public string VidHosp { get; set; }

        public string AnoHosp { get; private set; }

        public void Init()
        {
            if (VidHosp == null || VidHosp.Length < 28)
                throw new ArgumentException("VidHosp doit contenir au moins 28 caractères.");
            AnoHosp = string.Empty;
        }

        public void Process()
        {
            string numero = VidHosp.Substring(0, 13), cle = VidHosp.Substring(13, 2);
            string naissance = VidHosp.Substring(19, 8), sexe = VidHosp.Substring(27, 1);
            DateTime date;
            string controles = (EstNumerique(numero) ? "0" : "1") + (EstNumerique(cle) ? "0" : "1")
                + (DateTime.TryParseExact(naissance, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? "0" : "1")
                + (sexe == "1" || sexe == "2" ? "0" : "1");
            using (SHA256 sha = SHA256.Create())
            {
                byte[] empreinte = sha.ComputeHash(Encoding.ASCII.GetBytes(numero + naissance + sexe));
                AnoHosp = VidHosp.Substring(0, 19) + controles + BitConverter.ToString(empreinte).Replace("-", "").Substring(0, 17);
            }
        }

        private static bool EstNumerique(string texte)
        {
            foreach (char c in texte)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }
    }
}
