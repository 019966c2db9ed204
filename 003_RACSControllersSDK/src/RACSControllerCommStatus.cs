/*
 * Holds the communication state kept for one controller: the controller itself, a failure flag,
 * when that status last changed, a timer, and a flag for an outstanding ping. All are plain
 * get/set properties with no logic.
 */
using System;
using System.Threading;

namespace RACSControllersSDK
{
    public class RACSControllerCommStatus
    {
        private RACSController m_RACSController = null;
        private bool m_commFailure = false;
        /// <summary>
        /// Stays default(DateTime) until a caller sets it.
        /// </summary>
        private DateTime m_dateTimeOfLastStatusChange;
        /// <summary>
        /// Null until assigned, and this class neither starts nor disposes the timer.
        /// </summary>
        private Timer m_pingTimer = null;
        private bool m_waitingForPing = false;

        public RACSController RACSController
        {
            get { return m_RACSController; }
            set { m_RACSController = value; }
        }

        public bool CommunicationFailure
        {
            get { return m_commFailure; }
            set { m_commFailure = value; }
        }

        public DateTime DateTimeOfStatusChange
        {
            get { return m_dateTimeOfLastStatusChange; }
            set { m_dateTimeOfLastStatusChange = value; }
        }

        public Timer PingTimer
        {
            get { return m_pingTimer; }
            set { m_pingTimer = value; }
        }

        public bool WaitingForPing
        {
            get { return m_waitingForPing; }
            set { m_waitingForPing = value; }
        }
    }
}
