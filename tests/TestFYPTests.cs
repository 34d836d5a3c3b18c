/*
 * Opens chapters.docx in Word, splits it at level-1 outline headings into Counters objects, and
 * counts each one with CountTemplate. The tests then check the counts, the scores StyleChecker
 * prints and setTotal. xUnit runs the constructor again for each test, so every test gets freshly
 * counted chapters and no test sees another's setTotal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace TestFYP
{
    /// <summary>
    /// chapters.docx holds a cover line, then the Heading 1 chapters Introduction, Method and
    /// Results. Its chapters are split and counted as DocumentPrep.bw_DoWork does.
    /// </summary>
    public class TestFYPTests
    {
        /// <summary>
        /// Holds one Counters per closed chapter, in document order; the tests index it directly.
        /// </summary>
        private List<Counters> chapters = new List<Counters>();

        public TestFYPTests()
        {
            object missing = System.Reflection.Missing.Value;
            object file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "chapters.docx");
            Word.Application app = new Word.Application();
            // Every optional parameter of Open is passed by reference as Missing.Value, as the COM
            // signature requires.
            Word.Document doc = app.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing);
            // Selecting the whole document makes app.Selection.Paragraphs walk every paragraph.
            doc.Select();

            Word.Paragraph opening = null;
            foreach (Word.Paragraph paragraph in app.Selection.Paragraphs)
            {
                if (paragraph.OutlineLevel != Word.WdOutlineLevel.wdOutlineLevel1) continue;
                // A chapter is added only when a later level-1 heading closes it, so text before
                // the first heading is skipped and the list holds one entry fewer than there are
                // headings.
                if (opening != null)
                {
                    // Starting at the heading's end keeps the heading out of the range; its text,
                    // less the paragraph mark, names the chapter.
                    object start = opening.Range.End;
                    object end = paragraph.Range.Start;
                    chapters.Add(new Counters(doc.Range(ref start, ref end), opening.Range.Text.TrimEnd('\r')));
                }
                opening = paragraph;
            }

            foreach (Counters chapter in chapters)
            {
                new CountTemplate(app, doc, chapter).doCount();
            }
        }

        [Fact]
        public void CountsAChapter()
        {
            Counters intro = chapters[0];

            // The range ends where the next heading starts, so it keeps the body's closing
            // paragraph mark.
            Assert.Equal("Hello, World. Is it (so)? Yes; no: \"maybe\" it's Wow!\r", intro.range.Text);
            // Hello, World, Is, it, so, Yes, no, maybe, it's and Wow make 10.
            Assert.Equal(10, intro.WordCount);
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 2, 1, 1, 1 }, new[] { intro.punc_comma, intro.punc_period,
                intro.punc_question, intro.punc_semicolon, intro.punc_colon, intro.punc_invertcomma,
                intro.punc_OpenBracket, intro.punc_CloseBracket, intro.punc_exclamation });
            // With a at index 0, index 14 is o: Hello, World, so, no and Wow give 5. Index 24 is
            // y, from maybe. In upper case, W appears twice and H and Y once each.
            Assert.Equal(5, intro.graph_atoz[14]);
            Assert.Equal(1, intro.graph_atoz[24]);
            Assert.Equal(2, intro.graph_AtoZ[22]);
            Assert.Equal(1, intro.graph_AtoZ[7]);
            Assert.Equal(1, intro.graph_AtoZ[24]);
        }

        [Fact]
        public void ScoresEachChapterAgainstTheSecond()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured here and restored in finally, so a throwing check can't
            // leave it redirected.
            Console.SetOut(output);
            try
            {
                new StyleChecker(chapters).CheckStyles();
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal("0", Regex.Match(output.ToString(), "^Method: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim());
            // Method uses only commas and periods, so only those rates and the total score.
            Assert.Equal(1.401667, double.Parse(Regex.Match(output.ToString(), "^Introduction: (.*)$", RegexOptions.Multiline).Groups[1].Value), 6);
        }

        [Fact]
        public void SetTotalSumsTheNineRatesAndOneChapterCannotBeScored()
        {
            chapters[0].setTotal();
            // The nine punctuation counts above sum to 10 over 10 words, giving the expected 10 /
            // 10.0.
            Assert.Equal(10 / 10.0, chapters[0].Total, 10);

            // A single chapter leaves no second one to score against, and the call throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => new StyleChecker(chapters.Take(1).ToList()).CheckStyles());
        }
    }
}
