/*
 * Plain data holder for one summary row: an integer total and count, plus text for the title,
 * period and range.
 */
using System;
using System.Runtime.CompilerServices;

namespace Summaries
{
    internal class SummaryRow 
    {


        public int Total;

        public int Count;

        public string Title;

        public string Period;

        public string Range;
    }
}
