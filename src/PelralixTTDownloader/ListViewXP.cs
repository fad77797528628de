using System.Windows.Forms;

namespace Pelralix.TTDownloader
{
    /// <summary>
    /// List view of the downloader, which can redraw a single item after its status has changed.
    /// </summary>
    public class ListViewXP : ListView
    {
        /// <summary>
        /// Redraws the item at index; an index outside the list is ignored.
        /// </summary>
        public void UpdateItem(int index)
        {
            // Passing false repaints this one row at once instead of waiting for the next paint
            // cycle.
            if (index >= 0 && index < Items.Count)
                RedrawItems(index, index, false);
        }
    }
}
