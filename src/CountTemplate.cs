/*
 * Tallies punctuation marks and ASCII letters in the text of one chapter range, adding each hit to
 * that chapter's Counters object. The caller builds an instance around a Counters whose range is
 * already set, then calls doCount. doCount reads the range's text through Word and hands it to
 * find. find matches single characters with a regular expression and routes each one through a
 * switch to the matching counter field or letter slot. Counts are added to whatever the Counters
 * already holds, so a second doCount on the same object doubles every tally.
 */
using Word = Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System;

namespace TestFYP
{
    class CountTemplate
    {
        /// <summary>
        /// Word application and document the chapter belongs to; the counting itself reads only
        /// counter.range.
        /// </summary>
        protected Word.Application app;
        protected Word.Document doc;
        /// <summary>
        /// Target of every increment, held by reference, so the caller sees the tallies in its own
        /// Counters after doCount returns.
        /// </summary>
        private Counters counter;

        /// <summary>
        /// Leaves counter null, so an instance built this way cannot run doCount: reading
        /// counter.range would throw NullReferenceException.
        /// </summary>
        public CountTemplate(Word.Application app, Word.Document doc)
        {
            this.app = app;
            this.doc = doc;
        }

        /// <summary>
        /// The constructor to use before doCount; it keeps the caller's Counters object itself
        /// rather than a copy.
        /// </summary>
        public CountTemplate(Word.Application app, Word.Document doc, Counters counter)
        {
            this.app = app;
            this.doc = doc;
            this.counter = counter;
        }

        public void doCount()
        {
            // Reading Text fetches the whole chapter as one string through COM, so the range must
            // still belong to an open document when this runs.
            find(counter.range.Text);
        }

        private void find(string text)
        {
            try
            {
                // The pattern is a single character class, so each match is one character. In the
                // verbatim string the doubled quote is one double-quote character, and the pipes
                // inside the brackets are literal. Apostrophes and vertical bars therefore match
                // too, but they hit no case below and are dropped. Only ASCII letters match, so
                // accented letters, digits, spaces and hyphens never reach the switch. Example:
                // Hi, you! yields H, i, comma, y, o, u and the exclamation mark.
                MatchCollection matches = Regex.Matches(text, @"[.,\?;:""|'(|)|\!|a-z|A-Z]");

                foreach(Match match in matches)
                {
                    // Each case uses continue to go straight to the next match; a character with
                    // no case falls out of the switch and the loop goes on.
                    switch (match.Value)
                    {
                        case ",":
                            counter.punc_comma++;
                            continue;

                        case ".":
                            counter.punc_period++;
                            continue;

                        case "?":
                            counter.punc_question++;
                            continue;

                        case ";":
                            counter.punc_semicolon++;
                            continue;

                        case ":":
                            counter.punc_colon++;
                            continue;

                        // Counts straight double quotes only; curly quotes are other characters
                        // outside the pattern and are never counted.
                        case "\"":
                            counter.punc_invertcomma++;
                            continue;

                        // Opening and closing brackets are tallied separately, so unbalanced text
                        // shows up as two different counts.
                        case "(":
                            counter.punc_OpenBracket++;
                            continue;

                        case ")":
                            counter.punc_CloseBracket++;
                            continue;

                        case "!":
                            counter.punc_exclamation++;
                            continue;
                        #region letters
                        // Lowercase letters index graph_atoz by alphabet position from 0: a is 0,
                        // c is 2 and z is 25.
                        case "a":
                            counter.graph_atoz[0]++;
                            continue;
                        case "b":
                            counter.graph_atoz[1]++;
                            continue;
                        case "c":
                            counter.graph_atoz[2]++;
                            continue;
                        case "d":
                            counter.graph_atoz[3]++;
                            continue;
                        case "e":
                            counter.graph_atoz[4]++;
                            continue;
                        case "f":
                            counter.graph_atoz[5]++;
                            continue;
                        case "g":
                            counter.graph_atoz[6]++;
                            continue;
                        case "h":
                            counter.graph_atoz[7]++;
                            continue;
                        case "i":
                            counter.graph_atoz[8]++;
                            continue;
                        case "j":
                            counter.graph_atoz[9]++;
                            continue;
                        case "k":
                            counter.graph_atoz[10]++;
                            continue;
                        case "l":
                            counter.graph_atoz[11]++;
                            continue;
                        case "m":
                            counter.graph_atoz[12]++;
                            continue;
                        case "n":
                            counter.graph_atoz[13]++;
                            continue;
                        case "o":
                            counter.graph_atoz[14]++;
                            continue;
                        case "p":
                            counter.graph_atoz[15]++;
                            continue;
                        case "q":
                            counter.graph_atoz[16]++;
                            continue;
                        case "r":
                            counter.graph_atoz[17]++;
                            continue;
                        case "s":
                            counter.graph_atoz[18]++;
                            continue;
                        case "t":
                            counter.graph_atoz[19]++;
                            continue;
                        case "u":
                            counter.graph_atoz[20]++;
                            continue;
                        case "v":
                            counter.graph_atoz[21]++;
                            continue;
                        case "w":
                            counter.graph_atoz[22]++;
                            continue;
                        case "x":
                            counter.graph_atoz[23]++;
                            continue;
                        case "y":
                            counter.graph_atoz[24]++;
                            continue;
                        case "z":
                            counter.graph_atoz[25]++;
                            continue;
                        // Uppercase letters go to the separate graph_AtoZ array at the same
                        // positions, so A and a are never merged. Example: the word Cat adds 1 to
                        // graph_AtoZ[2] and 1 each to graph_atoz[0] and graph_atoz[19].
                        case "A":
                            counter.graph_AtoZ[0]++;
                            continue;
                        case "B":
                            counter.graph_AtoZ[1]++;
                            continue;
                        case "C":
                            counter.graph_AtoZ[2]++;
                            continue;
                        case "D":
                            counter.graph_AtoZ[3]++;
                            continue;
                        case "E":
                            counter.graph_AtoZ[4]++;
                            continue;
                        case "F":
                            counter.graph_AtoZ[5]++;
                            continue;
                        case "G":
                            counter.graph_AtoZ[6]++;
                            continue;
                        case "H":
                            counter.graph_AtoZ[7]++;
                            continue;
                        case "I":
                            counter.graph_AtoZ[8]++;
                            continue;
                        case "J":
                            counter.graph_AtoZ[9]++;
                            continue;
                        case "K":
                            counter.graph_AtoZ[10]++;
                            continue;
                        case "L":
                            counter.graph_AtoZ[11]++;
                            continue;
                        case "M":
                            counter.graph_AtoZ[12]++;
                            continue;
                        case "N":
                            counter.graph_AtoZ[13]++;
                            continue;
                        case "O":
                            counter.graph_AtoZ[14]++;
                            continue;
                        case "P":
                            counter.graph_AtoZ[15]++;
                            continue;
                        case "Q":
                            counter.graph_AtoZ[16]++;
                            continue;
                        case "R":
                            counter.graph_AtoZ[17]++;
                            continue;
                        case "S":
                            counter.graph_AtoZ[18]++;
                            continue;
                        case "T":
                            counter.graph_AtoZ[19]++;
                            continue;
                        case "U":
                            counter.graph_AtoZ[20]++;
                            continue;
                        case "V":
                            counter.graph_AtoZ[21]++;
                            continue;
                        case "W":
                            counter.graph_AtoZ[22]++;
                            continue;
                        case "X":
                            counter.graph_AtoZ[23]++;
                            continue;
                        case "Y":
                            counter.graph_AtoZ[24]++;
                            continue;
                        case "Z":
                            counter.graph_AtoZ[25]++;
                            continue;
                        #endregion
                    }
                }                                            
            }
            catch (COMException e)
            {
                // A failure stops the loop partway, and counts made before it stay in the
                // Counters. The message goes only to the console, so the caller cannot tell a
                // partial count from a full one.
                Console.WriteLine("end of doc reached" + e.ToString());
            }
            catch (Exception e)
            {
                // Any other exception is also written out and swallowed, so doCount returns
                // normally either way.
                Console.WriteLine("unhandled " + e.ToString());
            }
        }
    }
}
