/*
 * Builds and maintains the main window's navigation TreeView from the data file named by
 * Connection.ConnectionString. RefreshAllNodes clears the tree and rebuilds it in a fixed root
 * order between BeginUpdate and EndUpdate, and Read loads each query fully before nodes are added.
 * AddNode keys each node by a prefix plus an id and stores the numeric tag. Clicks and the Enter
 * key pass the node to NodeViewDocAction. A static reference to the last constructed tree and a
 * static flag for controller nodes let static callers rebuild it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Data;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The tree of the open data file on the left of the main window: employee groups with their
    /// employees, all employees, calendars by year, control points, communication channels and
    /// pass events by year and month. Each node carries a numeric Tag (an id, a year or a month);
    /// clicking a node raises NodeViewDocAction with it.
    /// </summary>
    public class NavigationTree : UserControl
    {
        /// <summary>
        /// Set by each constructor, so static methods reach the most recently created tree.
        /// </summary>
        private static NavigationTree _current;
        /// <summary>
        /// Static, so the setting applies to every rebuild; false leaves out control points and
        /// communication channels.
        /// </summary>
        private static bool _showControllers = true;

        private Dratara.Windows.Forms.HeaderControl headerControl1;
        private TreeView treeView1;
        /// <summary>
        /// Together with the next field, this holds the span of all event dates found by the last
        /// AddPassEvents, or today when no dated event exists.
        /// </summary>
        private DateTime _minEventsDateTime = DateTime.Today;
        private DateTime _maxEventsDateTime = DateTime.Today;

        public event EventHandler NodeViewDocAction;
        public event EventHandler CloseButtonClick;

        public NavigationTree()
        {
            headerControl1 = new Dratara.Windows.Forms.HeaderControl();
            treeView1 = new TreeView();
            SuspendLayout();
            headerControl1.Name = "headerControl1";
            headerControl1.HeaderText = "headerControl1";
            headerControl1.ButtonCloseVisible = true;
            headerControl1.CloseButtonClick += delegate (object sender, EventArgs e)
            {
                // Forwards the header's close button as this control's own event, with this
                // control as the sender.
                if (CloseButtonClick != null) CloseButtonClick(this, e);
            };
            treeView1.Name = "treeView1";
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            treeView1.NodeMouseClick += delegate (object sender, TreeNodeMouseClickEventArgs e)
            {
                // Selecting the node explicitly keeps the highlighted node the one the event was
                // raised for, including after a right click.
                treeView1.SelectedNode = e.Node;
                DoNodeViewDocAction(e.Node);
            };
            treeView1.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter && treeView1.SelectedNode != null)
                    DoNodeViewDocAction(treeView1.SelectedNode);
            };
            Controls.Add(treeView1);
            Controls.Add(headerControl1);
            Name = "NavigationTree";
            ResumeLayout(false);
            _current = this;
        }

        public TreeView Tree
        {
            get { return treeView1; }
        }

        public DateTime MinEventsDateTime
        {
            get { return _minEventsDateTime; }
        }

        public DateTime MaxEventsDateTime
        {
            get { return _maxEventsDateTime; }
        }

        private void DoNodeViewDocAction(TreeNode node)
        {
            if (NodeViewDocAction != null && node != null)
                NodeViewDocAction(this, new EditActionEventArgs(node));
        }

        public void Clear()
        {
            treeView1.Nodes.Clear();
        }

        public void ExpandFirst()
        {
            if (treeView1.Nodes.Count > 0)
                treeView1.Nodes[0].Expand();
        }

        /// <summary>
        /// Hides Control.Select so that focus goes to the inner TreeView rather than to the user
        /// control.
        /// </summary>
        public new void Select()
        {
            treeView1.Select();
        }

        /// <summary>
        /// Reads the whole tree again from the open data file; with no file open it is empty.
        /// </summary>
        public void RefreshAllNodes()
        {
            treeView1.BeginUpdate();
            try
            {
                treeView1.Nodes.Clear();
                if (string.IsNullOrEmpty(Connection.ConnectionString))
                    return;
                // One connection serves every query of the rebuild and is closed when the block
                // ends, even if a query throws; finally still runs EndUpdate.
                using (OleDbConnection conn = new OleDbConnection(Connection.ConnectionString))
                {
                    conn.Open();
                    // The root order is groups, all employees, calendars, then control points and
                    // channels when shown, then pass events.
                    TreeNode groups = AddNode(treeView1.Nodes, "NodeEmployeeGroups", "NodeEmployeeGroups", 0);
                    Dictionary<int, TreeNode> groupNodes = new Dictionary<int, TreeNode>();
                    // Group nodes are kept by id so that the next loop can hang each employee
                    // under its group.
                    foreach (object[] r in Read(conn, "SELECT EmployeeGroupID, Name FROM EmployeeGroups ORDER BY Name"))
                        groupNodes[Convert.ToInt32(r[0])] = AddNode(groups.Nodes, "userGroup_" + r[0], Convert.ToString(r[1]), Convert.ToInt32(r[0]));
                    TreeNode employees = AddNode(treeView1.Nodes, "NodeAllEmployees", "NodeAllEmployees", 0);
                    foreach (object[] r in Read(conn, "SELECT EmployeeID, LastName, FirstName, EmployeeGroupID FROM Employees ORDER BY LastName, FirstName"))
                    {
                        string name = string.Format("{0} {1}", r[1], r[2]).Trim();
                        TreeNode group;
                        // An employee gets a node under its group only when the group exists, and
                        // always a node under all employees; both nodes share the key user_ plus
                        // the id.
                        if (r[3] != DBNull.Value && groupNodes.TryGetValue(Convert.ToInt32(r[3]), out group))
                            AddNode(group.Nodes, "user_" + r[0], name, Convert.ToInt32(r[0]));
                        AddNode(employees.Nodes, "user_" + r[0], name, Convert.ToInt32(r[0]));
                    }
                    TreeNode calendars = AddNode(treeView1.Nodes, "NodeCalendars", "NodeCalendars", 0);
                    Dictionary<int, TreeNode> yearNodes = new Dictionary<int, TreeNode>();
                    // Rows come sorted by year, so each year node is created with its first
                    // calendar and later calendars of that year join it.
                    foreach (object[] r in Read(conn, "SELECT CalendarID, [Year], Name FROM Calendars ORDER BY [Year], Name"))
                    {
                        int year = Convert.ToInt32(r[1]);
                        TreeNode yearNode;
                        if (!yearNodes.TryGetValue(year, out yearNode))
                            yearNodes[year] = yearNode = AddNode(calendars.Nodes, "calendarYear_" + year, year.ToString(), year);
                        AddNode(yearNode.Nodes, "calendar_" + r[0], Convert.ToString(r[2]), Convert.ToInt32(r[0]));
                    }
                    if (_showControllers)
                    {
                        TreeNode points = AddNode(treeView1.Nodes, "NodeControlPoints", "NodeControlPoints", 0);
                        foreach (object[] r in Read(conn, "SELECT ControlPointID, Name FROM ControlPoints ORDER BY Name"))
                            AddNode(points.Nodes, "controlPoint_" + r[0], Convert.ToString(r[1]), Convert.ToInt32(r[0]));
                        if (Properties.Settings.Default.DirectPR602LCDSupport)
                            AddCommunicationChannels(conn, -1);
                    }
                    AddPassEvents(conn);
                }
            }
            finally
            {
                treeView1.EndUpdate();
            }
        }

        /// <summary>
        /// Lists the communication channels again, leaving out the channel with the given id.
        /// </summary>
        public void RefreshCommunicationChannels(int excluded, OleDbConnection dbcon)
        {
            // Find with false searches only the root nodes. The old channel node is removed even
            // when channels will not be shown again.
            TreeNode[] found = treeView1.Nodes.Find("NodeCommChannels", false);
            if (found.Length > 0)
                found[0].Remove();
            if (!_showControllers || !Properties.Settings.Default.DirectPR602LCDSupport)
                return;
            // The given connection is opened only if it is closed and closed again only in that
            // case, so a connection the caller left open stays open.
            bool close = dbcon.State != ConnectionState.Open;
            if (close) dbcon.Open();
            try
            {
                AddCommunicationChannels(dbcon, excluded);
            }
            finally
            {
                if (close) dbcon.Close();
            }
        }

        /// <summary>
        /// Shows or hides the controller nodes (control points and, with direct PR602LCD support,
        /// communication channels): they belong to a single workstation or the communication
        /// server.
        /// </summary>
        public static void EnableDisableDirectPr602Support(bool directSupport, bool amISingleWSOrCommServer, OleDbConnection dbcon)
        {
            _showControllers = amISingleWSOrCommServer;
            // Rebuilds only when a tree exists and already has nodes, so a tree left empty with no
            // file open stays empty.
            if (_current != null && _current.treeView1.Nodes.Count > 0)
                _current.RefreshAllNodes();
        }

        /// <summary>
        /// Stores an event found in a controller archive, through the data layer of the open file.
        /// </summary>
        public static void AddEventsFoundToBD(RACSEvent evt, bool systemEvent, EmployeeTransponder emplTr, ControlPointDescr cpDescr, EventTypeDescr evType)
        {
            MainForm.GetDBQHandler().AddEventsFoundToBD(evt, emplTr, cpDescr, evType, null);
        }

        private void AddCommunicationChannels(OleDbConnection conn, int excluded)
        {
            TreeNode channels = AddNode(treeView1.Nodes, "NodeCommChannels", "NodeCommChannels", 0);
            // Backquotes delimit the column name that contains #; a channel whose id equals
            // excluded gets no node.
            foreach (object[] r in Read(conn, "SELECT CommChannelId, `CommChannel#` FROM CommunicationChannel ORDER BY `CommChannel#`"))
                if (Convert.ToInt32(r[0]) != excluded)
                    AddNode(channels.Nodes, "commChannel_" + r[0], Convert.ToString(r[1]), Convert.ToInt32(r[0]));
            // On a full rebuild NodePass does not exist yet, so the channels stay right after the
            // control points. On a later channel refresh it does exist, so the new channel node
            // moves back in front of the pass events.
            int index = treeView1.Nodes.IndexOfKey("NodePass");
            if (index >= 0)
            {
                channels.Remove();
                treeView1.Nodes.Insert(index, channels);
            }
        }

        private void AddPassEvents(OleDbConnection conn)
        {
            TreeNode pass = AddNode(treeView1.Nodes, "NodePass", "NodePass", 0);
            SortedDictionary<int, SortedSet<int>> months = new SortedDictionary<int, SortedSet<int>>();
            // Both limits restart at today, so an empty Events table leaves them there; first lets
            // the first dated row replace both.
            _minEventsDateTime = _maxEventsDateTime = DateTime.Today;
            bool first = true;
            // Unlike the Events document's query, this reads every row, including ones marked
            // Deleted, so the year and month nodes reflect all stored dates.
            foreach (object[] r in Read(conn, "SELECT [DateTime] FROM Events"))
            {
                if (r[0] == DBNull.Value)
                    continue;
                DateTime dt = Convert.ToDateTime(r[0]);
                if (first || dt < _minEventsDateTime) _minEventsDateTime = dt;
                if (first || dt > _maxEventsDateTime) _maxEventsDateTime = dt;
                first = false;
                if (!months.ContainsKey(dt.Year))
                    months.Add(dt.Year, new SortedSet<int>());
                months[dt.Year].Add(dt.Month);
            }
            // The sorted collections give ascending years and months with no duplicates. Months 5
            // and 2 of one year and month 11 of the year before give the earlier year with month
            // 11, then the later year with months 2 and 5.
            foreach (KeyValuePair<int, SortedSet<int>> year in months)
            {
                TreeNode yearNode = AddNode(pass.Nodes, "passYear_" + year.Key, year.Key.ToString(), year.Key);
                foreach (int month in year.Value)
                    AddNode(yearNode.Nodes, "passMonth_" + month,
                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month), month);
            }
        }

        private static TreeNode AddNode(TreeNodeCollection nodes, string name, string text, int tag)
        {
            // Add with a key sets the node's Name, which Find and IndexOfKey search.
            TreeNode node = nodes.Add(name, text);
            node.Tag = tag;
            return node;
        }

        /// <summary>
        /// Loads every row into memory and closes the reader before returning, so callers can run
        /// further commands on the same connection while they add nodes.
        /// </summary>
        private static List<object[]> Read(OleDbConnection conn, string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            using (OleDbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(values);
                }
            }
            return rows;
        }
    }
}
