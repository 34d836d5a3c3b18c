using System;
using System.Collections.Generic;
using System.Linq;

namespace TestFYP
{
    class StyleChecker
    {
        private const double chiVal = 80.23209774;

        private Counters expectedStyle;
        private Counters observedStyle;
        private List<Counters> compareList;
        /// <summary>
        /// Index 10 of these arrays is never written, stays 0 and adds nothing to the sums.
        /// </summary>
        double[] observed = new double[11];
        double[] expected = new double[11];
        double[] ch = new double[11];

        public StyleChecker(List<Counters> compareList)
        {
            this.compareList = compareList;
        }

        public void CheckStyles()
        {
            setMainStyle();
            expectedStyle.setTotal();
            // Total is only printed here; the comparison itself uses the expected array.
            Console.WriteLine("total: "+expectedStyle.Total);
            expected[0] = expectedStyle.punc_CloseBracket / expectedStyle.WordCount;
            expected[1] = expectedStyle.punc_colon / expectedStyle.WordCount;
            expected[2] = expectedStyle.punc_comma / expectedStyle.WordCount;
            expected[3] = expectedStyle.punc_exclamation / expectedStyle.WordCount;
            expected[4] = expectedStyle.punc_invertcomma / expectedStyle.WordCount;
            expected[5] = expectedStyle.punc_OpenBracket / expectedStyle.WordCount;
            expected[6] = expectedStyle.punc_period / expectedStyle.WordCount;
            expected[7] = expectedStyle.punc_question / expectedStyle.WordCount;
            expected[8] = expectedStyle.punc_semicolon / expectedStyle.WordCount;
            // expected[9] is still 0 at this point, so the sum covers just the nine rates in slots
            // 0 to 8.
            expected[9] = expected.Sum();
           

            foreach (Counters counter in compareList)
            {
                observedStyle = counter;
                // Zeroing slot 9 matters: compareStyles sums the whole array into observed[9], and
                // the previous chapter's total would otherwise be counted in.
                for (int y = 0; y < 10; y++)
                {
                    observed[y] = 0;
                }

                observedStyle.setTotal();

                compareStyles();
            }

        }

        private void setMainStyle()
        {
            // Index 1 makes the second chapter the reference; with fewer than two chapters
            // ElementAt throws ArgumentOutOfRangeException.
            expectedStyle = compareList.ElementAt<Counters>(1);
        }

        private void compareStyles()
        {
            observed[0] = observedStyle.punc_CloseBracket / observedStyle.WordCount;
            observed[1] = observedStyle.punc_colon / observedStyle.WordCount;
            observed[2] = observedStyle.punc_comma / observedStyle.WordCount;
            observed[3] = observedStyle.punc_exclamation / observedStyle.WordCount;
            observed[4] = observedStyle.punc_invertcomma / observedStyle.WordCount;
            observed[5] = observedStyle.punc_OpenBracket / observedStyle.WordCount;
            observed[6] = observedStyle.punc_period / observedStyle.WordCount;
            observed[7] = observedStyle.punc_question / observedStyle.WordCount;
            observed[8] = observedStyle.punc_semicolon / observedStyle.WordCount;
            observed[9] = observed.Sum();

            for (int i = 0; i < 10; i++)
            {
                // Example: expected 0.05 and observed 0.07 give 0.0004 / 0.05 = 0.008. A mark the
                // reference chapter never uses adds nothing, since dividing by its zero rate would
                // give Infinity or NaN. The reference chapter is in compareList too and scores 0.
                ch[i] = expected[i] == 0 ? 0 : Math.Pow(observed[i] - expected[i], 2) / expected[i];
            }

            for (int i = 0; i < 10; i++)
            {
                Console.WriteLine("Observing " + observed[i]);
                Console.WriteLine("Expecting " + expected[i]);
            }

            // Each term is nonnegative, so the score is 0 only when every rate with a nonzero
            // expected value matches, and larger scores mean rates further from the reference.
            Console.WriteLine(observedStyle.title + ": " + ch.Sum());

        }
            
    }
}
