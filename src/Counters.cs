/*
 * Holds the per-chapter tallies that CountTemplate fills in: nine punctuation counts, two 26-slot
 * letter arrays, the chapter's Word range, its title and its word count. The constructor gets the
 * word count from Word when the object is built. setTotal turns the punctuation counts into rates
 * per word and sums them into Total.
 */
using System;
using Word = Microsoft.Office.Interop.Word;

namespace TestFYP
{
    public class Counters
    {
        private Word.Range _range;
        private int _punc_comma;
        private int _punc_period;
        private int _punc_question;
        private int _punc_semicolon;
        private int _punc_colon;
        private int _punc_invertcomma;
        private int _punc_OpenBracket;
        private int _punc_CloseBracket;
        private int _punc_exclamation;
        private double _Total;
        private string _title;
        private double _wordCount;

        public Word.Range range
        {
            get { return _range; }
            set { _range = value; }
        }

        public int punc_comma
        {
            get { return _punc_comma; }
            set { _punc_comma = value; }
        }

        public int punc_period
        {
            get { return _punc_period; }
            set { _punc_period = value; }
        }

        public int punc_question
        {
            get { return _punc_question; }
            set { _punc_question = value; }
        }

        public int punc_semicolon
        {
            get { return _punc_semicolon; }
            set { _punc_semicolon = value; }
        }

        public int punc_colon
        {
            get { return _punc_colon; }
            set { _punc_colon = value; }
        }

        public int punc_invertcomma
        {
            get { return _punc_invertcomma; }
            set { _punc_invertcomma = value; }
        }

        public int punc_OpenBracket
        {
            get { return _punc_OpenBracket; }
            set { _punc_OpenBracket = value; }
        }

        public int punc_CloseBracket
        {
            get { return _punc_CloseBracket; }
            set { _punc_CloseBracket = value; }
        }

        public int punc_exclamation
        {
            get { return _punc_exclamation; }
            set { _punc_exclamation = value; }
        }

        public double Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public double WordCount
        {
            get { return _wordCount; }
            set { _wordCount = value; }
        }

        /// <summary>
        /// Get reads only the lowercase count, while set writes the same value into both arrays.
        /// Example: this[0] = 0 clears both a and A, but this[0] then returns just the a count.
        /// Indexes outside 0 to 25 throw IndexOutOfRangeException.
        /// </summary>
        public int this[int atozindex]
        {
            get { return graph_atoz[atozindex]; }
            set { graph_atoz[atozindex] = value;
            graph_AtoZ[atozindex] = value; }
        }

        public int[] graph_atoz = new int[26];

        public int[] graph_AtoZ = new int[26];

        /// <summary>
        /// Each int count is divided by the double WordCount, so the division is floating point.
        /// Example: 12 commas and 3 periods, with no other marks, over 200 words give 0.06 + 0.015
        /// = 0.075. Letters are not included. With WordCount 0 the result is NaN or Infinity.
        /// </summary>
        public void setTotal()
        {
            // Reset first so that repeated calls replace Total instead of adding to it.
            Total = 0.0;
            Total += punc_CloseBracket / WordCount;
            Total += punc_colon / WordCount;
            Total += punc_comma / WordCount;
            Total += punc_exclamation / WordCount;
            Total += punc_invertcomma / WordCount;
            Total += punc_OpenBracket / WordCount;
            Total += punc_period / WordCount;
            Total += punc_question / WordCount;
            Total += punc_semicolon / WordCount;
        }

        public Counters(Word.Range range, string title)
        {
            this.range = range;
            // Word counts the words once here; later edits to the range do not update WordCount.
            this.WordCount = range.ComputeStatistics(Word.WdStatistic.wdStatisticWords);
            this.title = title;
        }
    }
}
