/*
 * Lists the communication channels in a grid and edits one at a time in CommChannelDetailsEdit,
 * hosted in a DialogHostForm. A saved edit refreshes the grid and the navigation tree. A delete
 * removes the record, drops the channel's subsystem from MainForm.CommunicationChannels, and
 * refreshes the tree.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the communication channels: parameters[0] the filter, parameters[1] the
    /// connection. A channel is added and edited in CommChannelDetailsEdit.
    /// </summary>
    public class CommunicationChannels : GridDocument
    {
        /// <summary>
        /// parameters[0] is not read; only the connection at index 1 is used.
        /// </summary>
        public CommunicationChannels(object[] parameters) : base((OleDbConnection)parameters[1], PermisionsConsts.View_CommChannels_Add, PermisionsConsts.View_CommChannels_Edit, PermisionsConsts.View_CommChannels_Delete)
        {
        }

        protected override OleDbCommand SelectCommand()
        {
            // The column name contains a #, so it is quoted with backticks.
            return new OleDbCommand("SELECT `CommChannel#`, CommChannelType, ParamStr, SerialPortNo, IPAddr, IpPort, IsActive FROM CommunicationChannel ORDER BY `CommChannel#`");
        }

        protected override void AddRow()
        {
            // An id of -1 opens the same editor for a new channel.
            EditRow(-1);
        }

        protected override void EditRow(int id)
        {
            CommChannelDetailsEdit edit = new CommChannelDetailsEdit(id, _dbcon);
            using (DialogHostForm dhf = new DialogHostForm(edit))
            {
                if (dhf.ShowDialog() == DialogResult.OK)
                {
                    RefreshView();
                    MainForm.RefreshNavigationTree();
                }
            }
        }

        protected override void DeleteRow(int id)
        {
            using (OleDbCommand cmd = new OleDbCommand("DELETE FROM CommunicationChannel WHERE `CommChannel#` = ?", _dbcon))
            {
                cmd.Parameters.AddWithValue("@NO", id);
                // Opens the connection only when it is not already open, and leaves it open
                // afterwards.
                if (_dbcon.State != System.Data.ConnectionState.Open) _dbcon.Open();
                cmd.ExecuteNonQuery();
            }
            // The record is deleted first; then the subsystem with the same number is removed from
            // the main form's channel list.
            MainForm.CommunicationChannels.DeleteSubsystem(id);
            MainForm.RefreshNavigationTree();
        }
    }
}
