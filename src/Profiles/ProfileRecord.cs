/*
 * Carries a profile's score, rank and nickname as plain public fields, with no logic.
 */
using System.Runtime.CompilerServices;

namespace Profiles
{
    internal class ProfileRecord 
    {


        public int Score;

        public int Rank;

        public string Nickname;
    }
}
