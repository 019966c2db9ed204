/// <summary>
/// Holds one report column's header title, column index and checked state behind read-write
/// properties. ToString returns the title, so list controls that show these objects display the
/// header text.
/// </summary>
public class UniversalReportColumn
{
    private string Name;
    private int _columnIndex;
    private bool _ischecked;

    public UniversalReportColumn(string title, int idx, bool chk)
    {
        Name = title;
        _columnIndex = idx;
        _ischecked = chk;
    }

    public string HeaderTitle
    {
        get { return Name; }
        set { Name = value; }
    }

    public int ColumnIndex
    {
        get { return _columnIndex; }
        set { _columnIndex = value; }
    }

    public bool IsChecked
    {
        get { return _ischecked; }
        set { _ischecked = value; }
    }

    public override string ToString()
    {
        return Name;
    }
}
