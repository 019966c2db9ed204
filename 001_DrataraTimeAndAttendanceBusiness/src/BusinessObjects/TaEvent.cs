/*
 * Holds one time-and-attendance event: when it happened, the employee, the control point that
 * raised it, its type, delete and edit flags, and the work day it was assigned to. Events sort
 * chronologically. DumpToCode turns an event into C# object-initializer text.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaEvent:IComparable<TaEvent>,IDumpableToCode
    {
        private int _eventID;

        /* This variable shows the time when this event occurred itself */
        private DateTime _eventDate;

        private TaEmployee _employee;

        /* Link to the control point that raised the event */
        private TaControlPoint _eventController;

        /* True if the even deleted because of user request */
        private bool _isDeleted;

        /* True if the eveny edited because of system request */
        private bool _isEdited;

        /* Event type checkin checkout break etc.. */
        private TaEventType _taType;

        /// <summary>
        /// Starts false, so a new event counts as not yet assigned; the setter does not tie this
        /// flag to AssignedTo.
        /// </summary>
        private bool _assigned = false;

        private TaWorkDay _assignedTo;






        public int EventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }
        public DateTime EventDate
        {
            get { return _eventDate; }
            set { _eventDate = value; }
        }
        public TaEmployee AnEmployee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        public TaControlPoint EventController
        {
            get { return _eventController; }
            set { _eventController = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public bool IsEdited
        {
            get { return _isEdited; }
            set { _isEdited = value; }
        }

        public TaEventType TaType
        {
            get { return _taType; }
            set { _taType = value; }
        }

        public bool Assigned
        {
            get
            {
                return _assigned;
            }
            set
            {
                _assigned = value;
            }
        }


        public TaWorkDay AssignedTo
        {
            get
            {
                return _assignedTo;
            }
            set
            {
                _assignedTo = value;
            }
        }

        #region IComparable<TaEvent> Members

        /// <summary>
        /// Orders by EventDate and then by EventID, so two events with the same timestamp still get
        /// a fixed order. A null other sorts after this event, because a non-null event returns -1.
        /// </summary>
        public int CompareTo(TaEvent other)
        {
            if(this==null  && other==null)return 0;
            else if(this==null  && other!=null)return 1;
            else if(this!=null  && other==null)return -1;
            else if (this.EventDate == other.EventDate)
            {
                // EventID only breaks ties: at equal dates, an event with ID 3 comes before one
                // with ID 7.
                return this.EventID.CompareTo(other.EventID);
            }
            else
                return this.EventDate.CompareTo(other.EventDate);

        }

        #endregion


        public string DumpToCode()
        {
            // Doubled braces print literal braces around the initializer. AnEmployee is written as
            // the bare text "_employee", so the generated code needs a variable of that name in
            // scope. IsDeleted is lowercased to give the C# literals true or false.
            return String.Format("new TaEvent {{EventID={0}, AnEmployee = _employee, EventController={4}, EventDate={1}, IsDeleted={2}, TaType={3}}}",
           EventID, EventDate.ToCSharpCode(), IsDeleted.ToString().ToLower(), TaType.DumpToCode(), EventController.DumpToCode());


        }
    }
}
