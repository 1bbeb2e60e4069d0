/*
 * Shows a caller-supplied collection of accounting accounts in an editable DataGrid with localized
 * column headers. The caller loads the collection with AsetaTilit, then reads back the edited
 * collection and the pending deletions with AnnaTilit and AnnaPoistettavat. Cell edits are
 * committed as whole rows right away.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;

namespace asiakashallinta
{
    public partial class TilitGrid : UserControl
    {
        private ObservableCollection<KirjanpitoTili> lista;
        /// <summary>
        /// Only removed accounts whose Id is nonzero go here; an account with Id 0 is simply
        /// dropped from the list.
        /// </summary>
        private IList<KirjanpitoTili> poistettavat = new List<KirjanpitoTili>();
        /// <summary>
        /// Guards against re-entry, because CommitEdit raises CellEditEnding again while it runs.
        /// </summary>
        private bool isManualEditCommit = false;

        public TilitGrid()
        {
            InitializeComponent();
            paivitaTekstit();
        }

        private void paivitaTekstit()
        {
            // Header indexes 0 to 2 assume the grid's column order, so reordering the columns
            // means changing these lines.
            dataGrid1.Columns[0].Header = global::Language.Translate("TilitLomake", "sarake_numero");
            dataGrid1.Columns[1].Header = global::Language.Translate("TilitLomake", "sarake_nimi");
            dataGrid1.Columns[2].Header = global::Language.Translate("TilitLomake", "sarake_oletus_kaytto");
        }

        // Funktio, jota käytetään kirjanpidon tilien syöttämiseen tähän kirjanpidon tilien näkymään
        public void AsetaTilit(ObservableCollection<KirjanpitoTili> tilit)
        {
            lista = tilit;

            // Tyhjennetään muttei lähetetä tietokantaan mitään, koska poistettavat tilit laitetaan erikseen
            // ennen tämän funktion kutsua vanhaan listaan.
            poistettavat.Clear();

            // Poisto, jotta päivitys tapahtuu.
            dataGrid1.ItemsSource = null;

            dataGrid1.ItemsSource = this.lista;
        }

        public ObservableCollection<KirjanpitoTili> AnnaTilit()
        {
            // Returns the same instance the grid is bound to, so it reflects additions, edits and
            // removals; it is null before AsetaTilit is called.
            return this.lista;
        }

        public IList<KirjanpitoTili> AnnaPoistettavat()
        {
            return this.poistettavat;
        }

        private void buttonPoistaClick(object sender, RoutedEventArgs e)
        {
            // Haetaan, mitä poistetaan.
            KirjanpitoTili keskiarvotieto = ((FrameworkElement)sender).DataContext as KirjanpitoTili;

            if (keskiarvotieto != null)
            {
                // Poistetaan näkymästä.
                this.lista.Remove(keskiarvotieto);

                // Jos oli jo olemassa, merkitään poistettavaksi.
                if (keskiarvotieto.Id != 0)
                    this.poistettavat.Add(keskiarvotieto);
            }
        }

        private void dataGrid1_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!isManualEditCommit)
            {
                // The flag makes the nested CellEditEnding call skip this block, so the row is
                // committed once.
                isManualEditCommit = true;
                var grid = (DataGrid)sender;
                grid.CommitEdit(DataGridEditingUnit.Row, true);  // commit the current row
                isManualEditCommit = false;
            }
        }
    }
}
