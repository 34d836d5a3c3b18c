/*
 * Collects a file path and drives DocumentPrep. The browse button fills the text box, and any text
 * in it enables Open. Open shows a wait cursor and starts loadDoc, and the close and exit buttons
 * ask DocumentPrep to shut Word down. Dragging the rectangle moves the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace TestFYP
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        Word.Application app;
        Word.Document doc;
        object Filename;
        System.ComponentModel.BackgroundWorker bw;

        private bool docopened = false;
        private int intFound = 0;

        DocumentPrep docprep;

        public Window1()
        {
            InitializeComponent();
            // One DocumentPrep serves every load from this window, so its worker and lists are
            // reused across files.
            docprep = new DocumentPrep(this);
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the document and Word but leaves the window open; while the worker runs, the
            // close waits until it finishes.
            docprep.closeDoc();

        }

        private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog file = new OpenFileDialog();

            // Any other result leaves the text box unchanged.
            if (file.ShowDialog() == System.Windows.Forms.DialogResult.OK)  txtFile.Text = file.FileName;
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            // The cursor goes back to an arrow in DocumentPrep's completion handler. If loadDoc
            // ignores this click because a run is in progress, that run's completion still resets
            // it.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            docprep.loadDoc(txtFile.Text);
        }

        private void txtFile_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (txtFile.Text == string.Empty) btnOpen.IsEnabled = false;
            else btnOpen.IsEnabled = true;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Quits Word before the window closes. closeDoc does nothing when Word was not started.
            docprep.closeDoc();
            this.Close();
        }
    }
}
