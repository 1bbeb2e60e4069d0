/*
 * A WPF control that shows bookkeeping transaction rows in a three-column grid and keeps, beside
 * the rows, a list of the rows the user removed. The caller hands in a collection with AsetaRivit,
 * the user edits cells or clicks a row's remove button, and the caller then reads back the same
 * collection with AnnaRivit and the removed rows with AnnaPoistettavat. Finishing a cell edit
 * commits the whole row at once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;

namespace asiakashallinta
{
    /// <summary>
    /// Interaction logic for KPGrid.xaml
    /// </summary>
    public partial class KPGrid : UserControl
    {
	    /// <summary>
	    /// Objektin yleisessä kentässä olevat rivit 
	    /// </summary>
        private ObservableCollection<KirjanpitoTapahtumaRivi> lista = new ObservableCollection<KirjanpitoTapahtumaRivi>();
        /// <summary>
        /// Poistuvat rivit
        /// </summary>
        private List<KirjanpitoTapahtumaRivi> poistettavat = new List<KirjanpitoTapahtumaRivi>();
        /// <summary>
        /// Konstruktori
        /// </summary>
		public KPGrid()
        {
            // Runs before InitializeComponent, so it happens before the grid and its columns
            // exist.
            KirjanpitoTilit.NollaaTilit();
            InitializeComponent();
            paivitaTekstit();

        }

        private void paivitaTekstit()
        {
            // Headers are set by index, so the XAML must define at least three columns in the
            // order account, debit, credit; fewer columns would throw ArgumentOutOfRangeException.
            dataGrid1.Columns[0].Header = global::Language.Translate( "KPGrid", "sarake_tili" );
            dataGrid1.Columns[1].Header = global::Language.Translate( "KPGrid", "sarake_debet" );
            dataGrid1.Columns[2].Header = global::Language.Translate( "KPGrid", "sarake_kredit" );
        }

        /// <summary>
        /// Asettaa griddiin tulevat rivit
        /// </summary>
        /// <param name="rivit"></param>
		public void AsetaRivit(ObservableCollection<KirjanpitoTapahtumaRivi> rivit)
        {
            // The grid binds to the caller's own collection, so edits and removals appear in the
            // caller's reference too; removals recorded for an earlier collection are dropped.
            lista = rivit;
            poistettavat.Clear();
            // Setting null first makes the grid rebind even when the same collection instance is
            // passed in again.
            this.dataGrid1.ItemsSource = null;
            this.dataGrid1.ItemsSource = lista;
        }

        /// <summary>
        /// Antaa griddistä tulevat rivit
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<KirjanpitoTapahtumaRivi> AnnaRivit()
        {
            return lista;
        }

        /// <summary>
        /// Antaa listan poistettavista riveistä
        /// </summary>
        /// <returns></returns>
        public List<KirjanpitoTapahtumaRivi> AnnaPoistettavat()
        {
            // Returns the live list, which keeps growing as rows are removed until the next
            // AsetaRivit.
            return poistettavat;
        }

        //-----------------------------
        //
        // Proseduurit
        //
        //-----------------------------

        /// <summary>
        /// Poista rivi -painike
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPoistaClick(object sender, RoutedEventArgs e)
        {
            // A button inside a row has that row's item as its DataContext; any other context
            // gives null and the click does nothing.
            KirjanpitoTapahtumaRivi rivi = ((FrameworkElement)sender).DataContext as KirjanpitoTapahtumaRivi;
            if (rivi != null)
            {
                // Jos on jo tietokannassa pidetään kirjaa
                if (rivi.Id != 0 && rivi.Id != -1)
                {
                    // Rows with Id 0 or -1 only leave the grid and are not reported to the caller.
                    poistettavat.Add(rivi);
                }

                lista.Remove(rivi);

            }
        }

        /// <summary>
        /// Guards against re-entry, because CommitEdit raises CellEditEnding again and without the
        /// flag the handler would recurse.
        /// </summary>
        private bool isManualEditCommit;
        private void dataGrid1_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!isManualEditCommit)
            {
                isManualEditCommit = true;
                DataGrid grid = (DataGrid)sender;
                // Commits the whole row, so a value reaches the bound item as soon as its cell is
                // left, not only when the row is left.
                grid.CommitEdit(DataGridEditingUnit.Row, true);
                isManualEditCommit = false;
            }
        }
    }
}

/// <summary>
/// Event data carrying a single string in a public field.
/// </summary>
public class TextEventArgs: System.EventArgs
{
	public string Text;
}
