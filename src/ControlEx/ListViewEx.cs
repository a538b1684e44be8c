using System.Windows.Forms;

namespace ControlEx
{
    /// <summary>
    /// A ListView that the forms set to OwnerDraw: it draws its column headers, rows, sub-items
    /// and check boxes itself, the way the ListView draws them.
    /// </summary>
    public class ListViewEx : ListView
    {
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }
    }
}
