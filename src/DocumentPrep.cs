/*
 * Runs the whole analysis of one Word file on a BackgroundWorker. loadDoc starts a fresh Word
 * instance and the worker. bw_DoWork opens the file and selects all of it, then ChapterBreak cuts
 * it into Counters at each level-1 heading. A CountTemplate then runs over every chapter, the
 * tallies are printed, and the list goes to StyleChecker. bw_RunWorkerCompleted restores the
 * cursor and finishes any close requested while the worker ran. loadDoc and closeDoc check IsBusy
 * before touching the shared lists, Word objects and flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Word = Microsoft.Office.Interop.Word;

namespace TestFYP
{
    class DocumentPrep
    {
        Word.Application app;
        Word.Document doc;
        object Filename;
        BackgroundWorker bw;
        List<CountTemplate> featurelist;
        CountTemplate ct;
        Window1 wnd;
        private List<Counters> _counterlist;

        public List<Counters> counterlist
        {
            get { return _counterlist; }
            set { _counterlist = value; }
        }

        private bool docopened = false;
        private bool closePending = false;
        /// <summary>
        /// Missing.Value fills each optional COM argument that Open, Close and Quit leave at Word's
        /// defaults.
        /// </summary>
        private object missing = System.Reflection.Missing.Value;

        public DocumentPrep(Window1 wnd)
        {
            counterlist = new List<Counters>();
            featurelist = new List<CountTemplate>();
            this.wnd = wnd;
            bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// A second Open while the worker is still busy does nothing. Otherwise the document and
        /// Word of the last Open are closed first, and bw_DoWork opens the new one.
        /// </summary>
        public void loadDoc(string filename)
        {
            if (bw.IsBusy) return;
            closeDoc();
            Filename = filename;
            // Clearing before the worker starts keeps chapters from the previous file out of the
            // new results.
            counterlist.Clear();
            featurelist.Clear();
            // Each load gets its own Word instance; the closeDoc call above has already quit the
            // previous one.
            app = new Word.Application();
            bw.RunWorkerAsync();
        }

        public void closeDoc()
        { 
            // While the worker still uses the document, it is closed once the worker finishes.
            if (bw.IsBusy)
            {
                closePending = true;
                return;
            }
            if(docopened){
                doc.Close(ref missing, ref missing, ref missing);
                docopened = false;
            }
            // Word is quit even when Open failed.
            if (app != null)
            {
                app.Quit(ref missing, ref missing, ref missing);
                app = null;
            }
        }

        private void bw_DoWork(object Sender, DoWorkEventArgs e)
        {
            doc = app.Documents.Open(ref Filename, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing);
            doc.Activate();

            // Set only after Open succeeds, so closeDoc never tries to close a document that
            // failed to open.
            docopened = true;

            // Selecting the whole document makes app.Selection.Paragraphs in ChapterBreak cover
            // every paragraph, so this call must come first.
            doc.Select();

            ChapterBreak();

            

            foreach (Counters count in counterlist)
            {
                Console.WriteLine(count.range.Start +"\n"+ count.range.End+"\n\n");
                // Each chapter gets its own CountTemplate wrapping the same Counters object, so
                // the tallies land in counterlist itself.
                featurelist.Add(new CountTemplate(app, doc, count));
            }

            foreach (CountTemplate func in featurelist)
            {
                Console.WriteLine("1");
                func.doCount();
            }
            Console.WriteLine("2");
            foreach (Counters count in counterlist)
            {
                Console.WriteLine(count.punc_CloseBracket);
                Console.WriteLine(count.punc_colon);
                Console.WriteLine(count.punc_comma);
                Console.WriteLine(count.punc_exclamation);
                Console.WriteLine(count.punc_invertcomma);
                Console.WriteLine(count.punc_OpenBracket);
                Console.WriteLine(count.punc_period);
                Console.WriteLine(count.punc_question);
                Console.WriteLine(count.punc_semicolon);
                Console.WriteLine("\n\n\n");
            }

            // Runs on the worker thread. If it throws, for example with fewer than two chapters,
            // the exception arrives as e.Error in bw_RunWorkerCompleted.
            StyleChecker checker = new StyleChecker(counterlist);
            checker.CheckStyles();

            
            
        }

        private void bw_ProgressChanged(object Sender, ProgressChangedEventArgs e) {}

        private void bw_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the wait cursor set by the Open button; this handler runs on the UI thread
            // that started the worker.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            if (e.Error != null) Console.WriteLine("unhandled " + e.Error.ToString());
            if (closePending)
            {
                closePending = false;
                closeDoc();
            }
        }

        /// <summary>
        /// Each chapter is the text between two consecutive level-1 headings, titled with the
        /// heading that opens it. Example: headings at 0-10, 500-510 and 900-910 give ranges
        /// 10-500 and 510-900. Text before the first heading and after the last is not counted.
        /// </summary>
        private void ChapterBreak()
        {
            int counter = 0;
            // start and end are boxed ints because Document.Range takes its bounds by ref object.
            object start = 0;
            object end = 0;
            string title = null;
            
            foreach (Word.Paragraph paragraph in app.Selection.Paragraphs)
            {
                
                if (paragraph.OutlineLevel == Word.WdOutlineLevel.wdOutlineLevel1)
                {
                    Console.WriteLine(paragraph.Range.Text);

                    if (counter == 0)
                    {
                        // A chapter's text begins right after its heading paragraph, so the
                        // heading itself is never counted.
                        start = paragraph.Range.End;
                        // TrimEnd removes the paragraph mark Word keeps at the end of each
                        // paragraph's text.
                        title = paragraph.Range.Text.TrimEnd('\r');
                        counter++;
                        continue;
                    }
                    else
                    { 
                        end = paragraph.Range.Start;
                        // Adjacent headings give start equal to end, an empty range, which is
                        // skipped; Equals compares the boxed values, not the references.
                        if(!start.Equals(end)) counterlist.Add(new Counters(doc.Range(ref start, ref end), title));
                        start = paragraph.Range.End;
                        title = paragraph.Range.Text.TrimEnd('\r');
                        continue;
                    }                    
                }
            }
        }
    }
}
