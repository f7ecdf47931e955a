/*
 * Reorders the selected entries of WinForms list controls one step up or down. For a ListBox,
 * every selected item is removed and reinserted as its string at its index plus the direction's
 * offset, in an order that keeps the pending indices valid. For a ListView, only the first
 * selected item moves, within its group if it has one, and a move past either end wraps around.
 * ListView moves exchange subitem text through SwapLvItems rather than moving the item objects.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    static class TaskEditHelper
    {
        internal enum MoveDirection
        {
            /// <summary>
            /// The numeric values are used directly as index offsets when items are moved.
            /// </summary>
            Up = -1,
            Down = 1
        }
        #region Listboxes
        internal static void MoveListBoxItems(ListBox sender, MoveDirection direction)
        {
            int offset = (int)direction;
            
            //Make sure something is selected and that the index + offset is valid
            if (sender.SelectedItems.Count > 0 && (
                (direction == MoveDirection.Down && sender.SelectedIndices[sender.SelectedIndices.Count - 1] < (sender.Items.Count - 1)) ||
                    (direction == MoveDirection.Up && sender.SelectedIndices[0] > 0))            
                )
            {
                //We need to go from the bottom up when moving down, and from the top down when moving up
                int firstindex = sender.SelectedIndices.Count - 1;
                int[] selecteditems = new int[sender.SelectedIndices.Count];
                sender.SelectedIndices.CopyTo(selecteditems, 0);
                for (int n = 0; n <= firstindex; n++)
                {
                    // Moving down walks the copied indices from the last, so each item lands only
                    // on a slot already vacated; e.g. A,B,C,D with 1 and 2 selected: C goes to 3,
                    // then B to 2, giving A,D,B,C. Walking forward would put B on index 2 and then
                    // move it again.
                    int i = direction == MoveDirection.Down ? firstindex - n : n;
                    string selitem = sender.Items[selecteditems[i]].ToString();
                    int newlocation = selecteditems[i] + offset;

                    sender.Items.RemoveAt(selecteditems[i]);
                    // Inserts the item's string form, not the original item object.
                    sender.Items.Insert(newlocation, selitem);
                    sender.SetSelected(newlocation, true);
                }
            }
        }
        #endregion

        #region ListViews
        internal static void MoveListViewItems(ref ListView lv, MoveDirection move)
        {
            ListViewItem itm = lv.SelectedItems[0];
            lv.SelectedItems[0].Selected = false;   // to resolve a "painting" issue
            ListViewGroup group = itm.Group;
            ListView.ListViewItemCollection grpItems = null;


            int index = -1;
            int lastItemIndex = -1;
            if (group != null)
            {
                index = group.Items.IndexOf(itm);

                // This holds a count, so the last item's index is lastItemIndex - 1.
                lastItemIndex = group.Items.Count;
                grpItems = group.Items;
            }
            else
            {
                index = lv.Items.IndexOf(itm);

                lastItemIndex = lv.Items.Count;
                grpItems = lv.Items;
            }

            // The top item moving up wraps to the end of its collection by being removed and
            // appended.
            if (index == 0 && move == MoveDirection.Up)
            {
                if (group == null)
                {
                    lv.Items.RemoveAt(0);
                    lv.Items.Add(itm);
                }
                else
                {
                    group.Items.RemoveAt(0);
                    group.Items.Add(itm);
                }
            }
            else if (index == lastItemIndex - 1 && move == MoveDirection.Down)
            {
                //if its the bottom item we move it to the top (doesn't have to be this way.. can be done 
                //with swapping)
                for (int i = index; i >= 1; i--)
                {
                    // Each swap carries the bottom item's text one row up, so after the loop it
                    // sits at index 0 and every other row has shifted down by one.
                    SwapLvItems(i, i - 1, grpItems);
                }
            }
            else
            {
                //swap the item with its neighbour in the move direction
                SwapLvItems(index, index + (int)move, grpItems);
            }

            //refresh appearance
            lv.Refresh();
            lv.Focus();
        }
        internal static void SwapLvItems(int selIdx1, int selIdx2, ListView.ListViewItemCollection currentitems)
        {
            for (int i = 0; i < currentitems[selIdx1].SubItems.Count; i++)
            {
                // Only the subitem texts are exchanged while the ListViewItem objects stay in
                // place, and the loop bound comes from the first item's subitem count.
                string temp = currentitems[selIdx2].SubItems[i].Text;
                currentitems[selIdx2].SubItems[i].Text = currentitems[selIdx1].SubItems[i].Text;
                currentitems[selIdx1].SubItems[i].Text = temp;
            }
            // Selecting the destination makes the highlight follow the moved text.
            currentitems[selIdx2].Selected = true;
        }

        #endregion
    }
}
