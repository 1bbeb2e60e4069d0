/// <summary>
/// Column whose template cell is a ReservationCell with no grid, at column 0.
/// </summary>
public class ReservationColumn :System.Windows.Forms.DataGridViewTextBoxColumn
{
    public ReservationColumn()
    {
        this.CellTemplate = new ReservationCell(null,0);
    }
}
