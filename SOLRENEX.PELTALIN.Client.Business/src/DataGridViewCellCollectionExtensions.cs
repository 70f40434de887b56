/*
 * Finds the first visible cell in a grid row's cell collection, in collection order.
 */
using System.Windows.Forms;

namespace SOLRENEX.PELTALIN.Client.Business
{
    public static class DataGridViewCellCollectionExtensions
    {
        public static DataGridViewCell FirstVisibleCell(this DataGridViewCellCollection cells)
        {
            DataGridViewCell visibleCell = null;
            foreach (DataGridViewCell cell in cells)
            {
                if (cell.Visible)
                {
                    visibleCell = cell;
                    break;
                }
            }
            // Stays null when the collection is empty or no cell is visible.
            return visibleCell;
        }
    }
}
