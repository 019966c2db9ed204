using System;
using System.Collections.Generic;
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Represents an attendance type in the system. As of v. 0.2
    /// </summary>
    public class TaAttendancePeriod : IDumpableToCode
    {
        /// <summary>
        /// Stores the primary key for the attendance types record in the database
        /// </summary>
        public int AttendanceTypeId { get; set; }
        /// <summary>
        /// Code of the attendance type. Key in the related database table must be unique in combination with the client id.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Name of the attendance type. Key on this field must be unique in combination with the client id.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Short name of the attendance type, might be up to 5 symbols long
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Color of the attendance type
        /// </summary>
        public int Color { get; set; }
        /// <summary>
        /// Comments are free non formatted text ; separated memo field
        /// </summary>
        public List<string> Comments { get; set; }
        /// <summary>
        /// The type of the period related to the attendance type
        /// </summary>
        public TaAttendancePeriodType PeriodType { get; set; }
        /// <summary>
        /// Stores an identifier of the event type that must signalize the period to be begin
        /// </summary>
        public int BeginEventId { get; set; }
        /// <summary>
        /// Specifies a predefined code when the type is calculated on the base of the code
        /// </summary>
        public string PredefinedCode { get; set; }
        /// <summary>
        /// The attendance type is predefined and cannot be deleted
        /// </summary>
        public bool Predefined { get; set; }
        /// <summary>
        /// The period must be counted as working time
        /// </summary>
        public bool ToWorkTime { get; set; }
        /// <summary>
        /// It's a holiday
        /// </summary>
        public bool Holiday { get; set; }
        /// <summary>
        /// Counts in leave allowance
        /// </summary>
        public bool ToLeaveAllowance { get; set; }
        /// <summary>
        /// The attendance type comes from a break of the day definition
        /// </summary>
        public bool FromBreakTime { get; set; }
        /// <summary>
        /// Produces a part of the code that might be used to recreate the instance of the class
        /// </summary>
        /// <returns></returns>
        public string DumpToCode()
        {
            // Argument 11 is a double-quote character, so {11}{1}{11} writes Code as a C# string
            // literal. A null string is formatted as empty, so a null Code comes back as "". The
            // bools are lowered because bool.ToString gives "True", which is not a C# literal,
            // while Holiday=true is. PeriodType is written as its enum member name after the type
            // prefix. Comments is not written, so the recreated instance leaves it null.
            return
                string.Format("new TaAttendancePeriod{{AttendanceTypeId={0}, Code ={11}{1}{11},Name={11}{2}{11}, ShortName={11}{3}{11}, Color={4}, PeriodType=TaAttendancePeriodType.{5}, BeginEventId={6}, PredefinedCode={11}{7}{11}, ToWorkTime={8}, Holiday={9}, ToLeaveAllowance={10} }}",
                    AttendanceTypeId, Code, Name, ShortName, Color, PeriodType, BeginEventId, PredefinedCode, ToWorkTime.ToString().ToLower(), Holiday.ToString().ToLower(), ToLeaveAllowance.ToString().ToLower(), '"');
            
        }
    }
}
