/*
 * Event data that carries the TreeNode an edit action targets; the node is set once and exposed
 * read-only.
 */
using System;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{

    public class EditActionEventArgs : EventArgs
    {


        private TreeNode _node;

        public EditActionEventArgs(TreeNode node)
        {
            _node = node;
        }

        public TreeNode Node
        {
            get { return _node; }
        }


    }

}
