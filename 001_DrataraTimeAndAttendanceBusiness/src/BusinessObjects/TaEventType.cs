/*
 * Holds one event-type record and renders it as C# object-initializer source that rebuilds the
 * same values.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects {
    public class TaEventType : IDumpableToCode {
        public int EventTypeId { get; set; }
        public int EventCode { get; set; }
        public string EventName { get; set; }
        public bool Predefined { get; set; }
        public string PredefinedCode { get; set; }

        public string DumpToCode() {
            // Argument 0 is a double quote that wraps both string values, doubled braces print
            // literal braces, and lowercasing the bool gives C# literals such as Predefined=true.
            return string.Format("new TaEventType{{EventTypeId={1}, EventCode={2}, EventName={0}{3}{0}, Predefined={4}, PredefinedCode={0}{5}{0}}}",
                                 /*0*/ '"' /*problematic to write here*/,
                                 EventTypeId,
                                 EventCode,
                                 EventName,
                                 Predefined.ToString().ToLower(),
                                 PredefinedCode
                );
        }
    }
}
