/*
 * Orders DataGridView columns by DisplayIndex in ascending order, so sorting a column list with it
 * yields their on-screen order; equal indices compare as equal.
 */
using System.Collections.Generic;
using System.Windows.Forms;

public class DataGridGViewComparer : System.Collections.Generic.IComparer<DataGridViewColumn>
{
    public int Compare(DataGridViewColumn x, DataGridViewColumn y)
    {
        if (x.DisplayIndex == y.DisplayIndex)
            return 0;
        else
            if (x.DisplayIndex > y.DisplayIndex)
            return 1;
        else
                if (x.DisplayIndex < y.DisplayIndex)
            return -1;
        else return 0;
    }

}
