/*
 * Builds one fixed NUnit scenario for WDToEventAssigner. The scenario has a month of paired events
 * for one employee and a single work day with its calendar day definition. It runs
 * AssignWorkDaysToEvents once and checks the result lists. The fixture keeps one assigner in a
 * field, created in the constructor. TestSetup overwrites the assigner's WorkDaysList, EventList,
 * AssignedEvents and NotAssignedEvents properties, so every test must call TestSetup before the
 * assigner. Data flows from the local evlist and workDay into those properties, through the
 * assigner call, and back out through the same properties, which the assertions read. All input
 * values are literals.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner
{
    /// <summary>
    /// By default NUnit builds one instance of a fixture class and runs all its tests on it. The
    /// field below, and any other state on the assigner object, therefore carries over from test to
    /// test. TestSetup replaces only the four list properties it sets.
    /// </summary>
    [TestFixture]
    public class WDToEventsAssignerTest
    {
        /// <summary>
        /// The single assigner under test. It is assigned only in the constructor and never
        /// replaced. Its input and output lists are refreshed in TestSetup, not here.
        /// </summary>
        private WDToEventAssigner _workdayToeventAssigner;

        /// <summary>
        /// Runs when NUnit creates the fixture, before any test. Because the assigner is created
        /// here and not in TestSetup, repeated TestSetup calls reuse one object and only reset its
        /// list properties.
        /// </summary>
        public WDToEventsAssignerTest()
        {
            _workdayToeventAssigner = new WDToEventAssigner();
        }

        /// <summary>
        /// A plain private helper, not marked with NUnit's SetUp attribute, so NUnit never calls it
        /// on its own and each test calls it first. It builds 46 events in ascending date order and
        /// one work day. It then hands them to the assigner together with two new empty result
        /// lists. Calling it again discards the previous lists, because each property receives a
        /// newly created list.
        /// </summary>
        private void TestSetup()
        {
            //setup eventlist
            List<TaEvent> evlist = new List<TaEvent>();
            // Every event below holds this one employee object by reference, so all 46 events
            // belong to the same employee. No property of it is set; it stays as the TaEmployee
            // default constructor leaves it.
            TaEmployee employee = new TaEmployee();
            // Declared here but assigned only after the event list is built. It becomes the
            // definition attached to the single work day.
            TaCalendarWorkDayDef dayDef;
            // Also assigned later. It is the only work day placed in WorkDaysList.
            TaWorkDay workDay;


            // Every event is built with the same steps: a new TaEvent, a consecutive EventID, the
            // shared employee, a new control point, a timestamp, IsDeleted false and a new event
            // type. The control point and event type are new objects for each event. Two events
            // with identical type or controller fields are therefore still distinct instances and
            // are not equal by reference.
            TaEvent event1 = new TaEvent();
            // IDs run from 139 to 184 with no gaps, one per event in list order: 184 - 139 + 1 =
            // 46 events.
            event1.EventID = 139;
            event1.AnEmployee = employee;
            // Odd-numbered events use ControlPointTaid "3" with EventTypeId 1, and even-numbered
            // events use "4" with EventTypeId 2. The remaining control point fields are zero,
            // empty or false in every event, so only ControlPointTaid and Name differ between the
            // two kinds.
            event1.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "3",
                                             IsActive = false,
                                             Name = "Wejście Produkcja"
                                         };
            // First pair: this type-1 event at 13:54:30 on 2 January is followed by a type-2 event
            // at 22:00:40 the same day, 8 h 6 min 10 s later. Both fall the day before the work
            // day's StartDateTime of 3 January.
            event1.EventDate = new DateTime(2013, 01, 2, 13, 54, 30);
            // All 46 events are created with IsDeleted false, so no event differs from another on
            // this flag.
            event1.IsDeleted = false;
            // Type-1 events carry EventCode 0, EventTypeId 1 and PredefinedCode "WE". Type-2
            // events carry EventCode 16, EventTypeId 2 and "WY". Predefined is true for both
            // kinds.
            event1.TaType = new TaEventType
                                {
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    EventTypeId = 1,
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                };
            // Events are appended in the order they are built, which is also ascending EventDate
            // order. The list therefore reaches the assigner already sorted by time.
            evlist.Add(event1);
            // Each type-2 event directly follows its type-1 partner in the list, and no two
            // adjacent events share a type anywhere in the list.
            TaEvent event2 = new TaEvent();
            event2.EventID = 140;
            event2.AnEmployee = employee;
            event2.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "4",
                                             IsActive = false,
                                             Name = "Wyjście Produkcja"
                                         };
            // Closes the first pair. The next event, on 3 January at 13:49:50, comes 15 h 49 min
            // 10 s later: 1 h 59 min 20 s to midnight plus 13 h 49 min 50 s.
            event2.EventDate = new DateTime(2013, 01, 2, 22, 0, 40);
            event2.IsDeleted = false;
            event2.TaType = new TaEventType
                                {
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    EventTypeId = 2,
                                    Predefined = true,
                                    PredefinedCode = "WY"
                                };
            evlist.Add(event2);
            TaEvent event3 = new TaEvent();
            event3.EventID = 141;
            event3.AnEmployee = employee;
            event3.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "3",
                                             IsActive = false,
                                             Name = "Wejście Produkcja"
                                         };
            // Only this event and the next one fall on 3 January, the date of both WorkDayDate and
            // the work day's StartDateTime. Both lie within the 24 hours that follow that midnight
            // start.
            event3.EventDate = new DateTime(2013, 01, 3, 13, 49, 50);
            event3.IsDeleted = false;
            event3.TaType = new TaEventType
                                {
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    EventTypeId = 1,
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                };
            evlist.Add(event3);
            TaEvent event4 = new TaEvent();
            event4.EventID = 142;
            event4.AnEmployee = employee;
            event4.EventController = new TaControlPoint
            {
                AttypeId = 0,
                IpAddress = "",
                IpPort = 0,
                Address = 0,
                ControlPointId = 0,
                ControlPointTaid = "4",
                IsActive = false,
                Name = "Wyjście Produkcja"
            };
            // Ends the 3 January pair at 23:01:00, 9 h 11 min 10 s after 13:49:50. This is the
            // longest of the three pairs on 2 to 4 January, which run 8:06:10, 9:11:10 and
            // 9:00:10.
            event4.EventDate = new DateTime(2013, 01, 3, 23, 1, 0);
            event4.IsDeleted = false;
            event4.TaType = new TaEventType
            {
                EventCode = 16,
                EventName = "Wyjście",
                EventTypeId = 2,
                Predefined = true,
                PredefinedCode = "WY"
            };
            evlist.Add(event4);
            TaEvent event5 = new TaEvent();
            event5.EventID = 143;
            event5.AnEmployee = employee;
            event5.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "3",
                                             IsActive = false,
                                             Name = "Wejście Produkcja"
                                         };
            // The 4 January pair runs from 13:01:00 to 22:01:10, 9 h 0 min 10 s. It starts exactly
            // 14 h after the previous type-2 event at 23:01:00.
            event5.EventDate = new DateTime(2013, 01, 4, 13, 1, 0);
            event5.IsDeleted = false;
            event5.TaType = new TaEventType
                                {
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    EventTypeId = 1,
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                };
            evlist.Add(event5);
            TaEvent event6 = new TaEvent();
            event6.EventID = 144;
            event6.AnEmployee = employee;
            event6.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "4",
                                             IsActive = false,
                                             Name = "Wyjście Produkcja"
                                         };
            // The last event before a gap: no events fall on 5 or 6 January. The next event comes
            // 55 h 51 min 40 s later, at 05:52:50 on 7 January.
            event6.EventDate = new DateTime(2013, 01, 4, 22, 1, 10);
            event6.IsDeleted = false;
            event6.TaType = new TaEventType
                                {
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    EventTypeId = 2,
                                    Predefined = true,
                                    PredefinedCode = "WY"
                                };
            evlist.Add(event6);
            TaEvent event7 = new TaEvent();
            event7.EventID = 145;
            event7.AnEmployee = employee;
            event7.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "3",
                                             IsActive = false,
                                             Name = "Wejście Produkcja"
                                         };
            // On 7 to 9 January the type-1 events move to early morning: 05:52:50, 06:02:10 and
            // 05:21:10. This pair runs to 14:07:00, 8 h 14 min 10 s.
            event7.EventDate = new DateTime(2013, 01, 7, 05, 52, 50);
            event7.IsDeleted = false;
            event7.TaType = new TaEventType
                                {
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    EventTypeId = 1,
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                };
            evlist.Add(event7);
            TaEvent event8 = new TaEvent();
            event8.EventID = 146;
            event8.AnEmployee = employee;
            event8.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "4",
                                             IsActive = false,
                                             Name = "Wyjście Produkcja"
                                         };
            // The gap to the next event, 06:02:10 on 8 January, is 9 h 53 min to midnight plus 6 h
            // 2 min 10 s, which makes 15 h 55 min 10 s.
            event8.EventDate = new DateTime(2013, 01, 7, 14, 7, 0);
            event8.IsDeleted = false;
            event8.TaType = new TaEventType
            {
                EventCode = 16,
                EventName = "Wyjście",
                EventTypeId = 2,
                Predefined = true,
                PredefinedCode = "WY"
            };
            evlist.Add(event8);
            TaEvent event9 = new TaEvent();
            event9.EventID = 147;
            event9.AnEmployee = employee;
            event9.EventController = new TaControlPoint
                                         {
                                             AttypeId = 0,
                                             IpAddress = "",
                                             IpPort = 0,
                                             Address = 0,
                                             ControlPointId = 0,
                                             ControlPointTaid = "3",
                                             IsActive = false,
                                             Name = "Wejście Produkcja"
                                         };
            // 06:02:10 is 1 h 2 min 10 s past the 05:00 time of day shared by DayDefBegin,
            // DayDefEnd and BegEndWorkHour. The pair ends at 14:20:40, 8 h 18 min 30 s later.
            event9.EventDate = new DateTime(2013, 01, 8, 06, 02, 10);
            event9.IsDeleted = false;
            event9.TaType = new TaEventType
                                {
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    EventTypeId = 1,
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                };
            evlist.Add(event9);
            TaEvent event10 = new TaEvent();
            event10.EventID = 148;
            event10.AnEmployee = employee;
            event10.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The next event, 05:21:10 on 9 January, follows after 9 h 39 min 20 s plus 5 h 21 min
            // 10 s, which makes 15 h 0 min 30 s.
            event10.EventDate = new DateTime(2013, 01, 8, 14, 20, 40);
            event10.IsDeleted = false;
            event10.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event10);
            TaEvent event11 = new TaEvent();
            event11.EventID = 149;
            event11.AnEmployee = employee;
            event11.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 05:21:10 to 13:27:10 gives exactly 8 h 6 min, because the seconds of the two
            // timestamps match.
            event11.EventDate = new DateTime(2013, 01, 9, 05, 21, 10);
            event11.IsDeleted = false;
            event11.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event11);
            TaEvent event12 = new TaEvent();
            event12.EventID = 150;
            event12.AnEmployee = employee;
            event12.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The next type-1 event comes 24 h 2 min later, at 13:29:10 on 10 January, so the
            // pattern switches back to afternoon pairs.
            event12.EventDate = new DateTime(2013, 01, 9, 13, 27, 10);
            event12.IsDeleted = false;
            event12.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event12);
            TaEvent event13 = new TaEvent();
            event13.EventID = 151;
            event13.AnEmployee = employee;
            event13.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 10 and 11 January hold afternoon pairs: 13:29:10 to 22:27:10 (8 h 58 min) and
            // 13:59:10 to 22:02:10 (8 h 3 min).
            event13.EventDate = new DateTime(2013, 01, 10, 13, 29, 10);
            event13.IsDeleted = false;
            event13.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event13);
            TaEvent event14 = new TaEvent();
            event14.EventID = 152;
            event14.AnEmployee = employee;
            event14.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 13:59:10 on 11 January is 1 h 32 min 50 s plus 13 h 59 min 10 s, which
            // makes 15 h 32 min.
            event14.EventDate = new DateTime(2013, 01, 10, 22, 27, 10);
            event14.IsDeleted = false;
            event14.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event14);
            TaEvent event15 = new TaEvent();
            event15.EventID = 153;
            event15.AnEmployee = employee;
            event15.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            event15.EventDate = new DateTime(2013, 01, 11, 13, 59, 10);
            event15.IsDeleted = false;
            event15.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event15);
            TaEvent event16 = new TaEvent();
            event16.EventID = 154;
            event16.AnEmployee = employee;
            event16.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // No events fall on 12 or 13 January. The next one comes 55 h 52 min 10 s later, at
            // 05:54:20 on 14 January.
            event16.EventDate = new DateTime(2013, 01, 11, 22, 02, 10);
            event16.IsDeleted = false;
            event16.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event16);
            TaEvent event17 = new TaEvent();
            event17.EventID = 155;
            event17.AnEmployee = employee;
            event17.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 14 to 18 January are early pairs again. This one runs from 05:54:20 to 13:21:20, 7 h
            // 27 min, the second shortest pair in the list after the last one.
            event17.EventDate = new DateTime(2013, 01, 14, 05, 54, 20);
            event17.IsDeleted = false;
            event17.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event17);
            TaEvent event18 = new TaEvent();
            event18.EventID = 156;
            event18.AnEmployee = employee;
            event18.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The next event, 06:01:20 on 15 January, follows after 10 h 38 min 40 s plus 6 h 1
            // min 20 s, which makes 16 h 40 min.
            event18.EventDate = new DateTime(2013, 01, 14, 13, 21, 20);
            event18.IsDeleted = false;
            event18.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event18);
            TaEvent event19 = new TaEvent();
            event19.EventID = 157;
            event19.AnEmployee = employee;
            event19.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 06:01:20 to 14:51:20 gives 8 h 50 min.
            event19.EventDate = new DateTime(2013, 01, 15, 06, 01, 20);
            event19.IsDeleted = false;
            event19.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event19);
            TaEvent event20 = new TaEvent();
            event20.EventID = 158;
            event20.AnEmployee = employee;
            event20.EventController = new TaControlPoint
            {
                AttypeId = 0,
                IpAddress = "",
                IpPort = 0,
                Address = 0,
                ControlPointId = 0,
                ControlPointTaid = "4",
                IsActive = false,
                Name = "Wyjście Produkcja"
            };
            // The gap to 05:50:30 on 16 January is 9 h 8 min 40 s plus 5 h 50 min 30 s, which
            // makes 14 h 59 min 10 s.
            event20.EventDate = new DateTime(2013, 01, 15, 14, 51, 20);
            event20.IsDeleted = false;
            event20.TaType = new TaEventType
            {
                EventCode = 16,
                EventName = "Wyjście",
                EventTypeId = 2,
                Predefined = true,
                PredefinedCode = "WY"
            };
            evlist.Add(event20);
            TaEvent event21 = new TaEvent();
            event21.EventID = 159;
            event21.AnEmployee = employee;
            event21.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 05:50:30 to 14:00:40 gives 8 h 10 min 10 s.
            event21.EventDate = new DateTime(2013, 01, 16, 05, 50, 30);
            event21.IsDeleted = false;
            event21.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event21);
            TaEvent event22 = new TaEvent();
            event22.EventID = 160;
            event22.AnEmployee = employee;
            event22.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 05:39:50 on 17 January is 9 h 59 min 20 s plus 5 h 39 min 50 s, which
            // makes 15 h 39 min 10 s.
            event22.EventDate = new DateTime(2013, 01, 16, 14, 0, 40);
            event22.IsDeleted = false;
            event22.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event22);
            TaEvent event23 = new TaEvent();
            event23.EventID = 161;
            event23.AnEmployee = employee;
            event23.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 05:39:50 to 14:09:00 gives 8 h 29 min 10 s.
            event23.EventDate = new DateTime(2013, 01, 17, 05, 39, 50);
            event23.IsDeleted = false;
            event23.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event23);
            TaEvent event24 = new TaEvent();
            event24.EventID = 162;
            event24.AnEmployee = employee;
            event24.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 06:01:00 on 18 January is 9 h 51 min plus 6 h 1 min, which makes 15 h 52
            // min.
            event24.EventDate = new DateTime(2013, 01, 17, 14, 9, 0);
            event24.IsDeleted = false;
            event24.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event24);
            TaEvent event25 = new TaEvent();
            event25.EventID = 163;
            event25.AnEmployee = employee;
            event25.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 06:01:00 to 14:41:10 gives 8 h 40 min 10 s.
            event25.EventDate = new DateTime(2013, 01, 18, 06, 01, 0);
            event25.IsDeleted = false;
            event25.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event25);
            TaEvent event26 = new TaEvent();
            event26.EventID = 164;
            event26.AnEmployee = employee;
            event26.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The longest gap in the list follows. The next event is at 22:01:50 on 21 January: 9
            // h 18 min 50 s + 48 h + 22 h 1 min 50 s = 79 h 20 min 40 s.
            event26.EventDate = new DateTime(2013, 01, 18, 14, 41, 10);
            event26.IsDeleted = false;
            event26.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event26);
            TaEvent event27 = new TaEvent();
            event27.EventID = 165;
            event27.AnEmployee = employee;
            event27.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // From 21 January the type-1 event comes late in the evening, and its type-2 partner
            // falls on the next calendar date. 22:01:50 on 21 January to 06:02:00 on 22 January is
            // 1 h 58 min 10 s before midnight plus 6 h 2 min after it, 8 h 0 min 10 s in all. The
            // two events of this pair have different Date values.
            event27.EventDate = new DateTime(2013, 01, 21, 22, 01, 50);
            event27.IsDeleted = false;
            event27.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event27);
            TaEvent event28 = new TaEvent();
            event28.EventID = 166;
            event28.AnEmployee = employee;
            event28.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // 06:02:00 is 2 min after the 06:00 time of day of NightTimeEnd. The partner at
            // 22:01:50 is 1 min 50 s after NightTimeBegin's 22:00. So 7 h 58 min 10 s of this 8 h
            // 0 min 10 s pair lies inside that 22:00 to 06:00 window.
            event28.EventDate = new DateTime(2013, 01, 22, 6, 02, 0);
            event28.IsDeleted = false;
            event28.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event28);
            TaEvent event29 = new TaEvent();
            event29.EventID = 167;
            event29.AnEmployee = employee;
            event29.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 22 January holds one type-2 event at 06:02:00, which ends the previous pair, and
            // this type-1 event at 21:54:10, 15 h 52 min 10 s later. This pair ends on 23 January
            // at 06:02:40: 2 h 5 min 50 s + 6 h 2 min 40 s = 8 h 8 min 30 s.
            event29.EventDate = new DateTime(2013, 01, 22, 21, 54, 10);
            event29.IsDeleted = false;
            event29.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event29);
            TaEvent event30 = new TaEvent();
            event30.EventID = 168;
            event30.AnEmployee = employee;
            event30.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 21:21:10 the same day is 15 h 18 min 30 s.
            event30.EventDate = new DateTime(2013, 01, 23, 6, 02, 40);
            event30.IsDeleted = false;
            event30.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event30);
            TaEvent event31 = new TaEvent();
            event31.EventID = 169;
            event31.AnEmployee = employee;
            event31.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 21:21:10 to 06:56:10 on the next date: 2 h 38 min 50 s + 6 h 56 min 10 s = 9 h 35
            // min.
            event31.EventDate = new DateTime(2013, 01, 23, 21, 21, 10);
            event31.IsDeleted = false;
            event31.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event31);
            TaEvent event32 = new TaEvent();
            event32.EventID = 170;
            event32.AnEmployee = employee;
            event32.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 21:45:10 the same day is 14 h 49 min.
            event32.EventDate = new DateTime(2013, 01, 24, 6, 56, 10);
            event32.IsDeleted = false;
            event32.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event32);
            TaEvent event33 = new TaEvent();
            event33.EventID = 171;
            event33.AnEmployee = employee;
            event33.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 21:45:10 to 07:21:10 on the next date: 2 h 14 min 50 s + 7 h 21 min 10 s = 9 h 36
            // min, the longest pair in the list.
            event33.EventDate = new DateTime(2013, 01, 24, 21, 45, 10);
            event33.IsDeleted = false;
            event33.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event33);
            TaEvent event34 = new TaEvent();
            event34.EventID = 172;
            event34.AnEmployee = employee;
            event34.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 21:50:10 the same day is 14 h 29 min.
            event34.EventDate = new DateTime(2013, 01, 25, 7, 21, 10);
            event34.IsDeleted = false;
            event34.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event34);
            TaEvent event35 = new TaEvent();
            event35.EventID = 173;
            event35.AnEmployee = employee;
            event35.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 21:50:10 on 25 January to 06:04:10 on 26 January: 2 h 9 min 50 s + 6 h 4 min 10 s =
            // 8 h 14 min. This is the last pair that crosses midnight.
            event35.EventDate = new DateTime(2013, 01, 25, 21, 50, 10);
            event35.IsDeleted = false;
            event35.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event35);
            TaEvent event36 = new TaEvent();
            event36.EventID = 174;
            event36.AnEmployee = employee;
            event36.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The next event comes only 7 h 56 min 10 s later, at 14:00:20 the same day, the
            // shortest gap between pairs in the list.
            event36.EventDate = new DateTime(2013, 01, 26, 6, 04, 10);
            event36.IsDeleted = false;
            event36.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event36);
            TaEvent event37 = new TaEvent();
            event37.EventID = 175;
            event37.AnEmployee = employee;
            event37.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 26 January holds three events: the type-2 event at 06:04:10, this type-1 event at
            // 14:00:20 and the type-2 event at 22:21:20. This pair spans 8 h 21 min.
            event37.EventDate = new DateTime(2013, 01, 26, 14, 0, 20);
            event37.IsDeleted = false;
            event37.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event37);
            TaEvent event38 = new TaEvent();
            event38.EventID = 176;
            event38.AnEmployee = employee;
            event38.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // No events fall on 27 January. The next one comes at 05:41:20 on 28 January: 1 h 38
            // min 40 s + 24 h + 5 h 41 min 20 s = 31 h 20 min.
            event38.EventDate = new DateTime(2013, 01, 26, 22, 21, 20);
            event38.IsDeleted = false;
            event38.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event38);
            TaEvent event39 = new TaEvent();
            event39.EventID = 177;
            event39.AnEmployee = employee;
            event39.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 28 to 31 January are early pairs again. 05:41:20 to 14:01:20 gives 8 h 20 min.
            event39.EventDate = new DateTime(2013, 01, 28, 5, 41, 20);
            event39.IsDeleted = false;
            event39.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event39);
            TaEvent event40 = new TaEvent();
            event40.EventID = 178;
            event40.AnEmployee = employee;
            event40.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 05:00:30 on 29 January is 9 h 58 min 40 s plus 5 h 0 min 30 s, which
            // makes 14 h 59 min 10 s.
            event40.EventDate = new DateTime(2013, 01, 28, 14, 1, 20);
            event40.IsDeleted = false;
            event40.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event40);
            TaEvent event41 = new TaEvent();
            event41.EventID = 179;
            event41.AnEmployee = employee;
            event41.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 05:00:30 is 30 s after the 05:00 time of day held in DayDefBegin, the nearest any
            // type-1 event comes to it. The pair ends at 13:20:40, 8 h 20 min 10 s later.
            event41.EventDate = new DateTime(2013, 01, 29, 5, 0, 30);
            event41.IsDeleted = false;
            event41.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event41);
            TaEvent event42 = new TaEvent();
            event42.EventID = 180;
            event42.AnEmployee = employee;
            event42.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 05:45:50 on 30 January is 10 h 39 min 20 s plus 5 h 45 min 50 s, which
            // makes 16 h 25 min 10 s.
            event42.EventDate = new DateTime(2013, 01, 29, 13, 20, 40);
            event42.IsDeleted = false;
            event42.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event42);
            TaEvent event43 = new TaEvent();
            event43.EventID = 181;
            event43.AnEmployee = employee;
            event43.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // 05:45:50 to 14:09:00 gives 8 h 23 min 10 s.
            event43.EventDate = new DateTime(2013, 01, 30, 5, 45, 50);
            event43.IsDeleted = false;
            event43.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event43);
            TaEvent event44 = new TaEvent();
            event44.EventID = 182;
            event44.AnEmployee = employee;
            event44.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // The gap to 06:01:00 on 31 January is 9 h 51 min plus 6 h 1 min, which makes 15 h 52
            // min.
            event44.EventDate = new DateTime(2013, 01, 30, 14, 9, 0);
            event44.IsDeleted = false;
            event44.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            evlist.Add(event44);
            TaEvent event45 = new TaEvent();
            event45.EventID = 183;
            event45.AnEmployee = employee;
            event45.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "3",
                                              IsActive = false,
                                              Name = "Wejście Produkcja"
                                          };
            // The final pair runs from 06:01:00 to 13:01:10 on 31 January. At 7 h 0 min 10 s it is
            // the shortest pair in the list.
            event45.EventDate = new DateTime(2013, 01, 31, 6, 1, 0);
            event45.IsDeleted = false;
            event45.TaType = new TaEventType
                                 {
                                     EventCode = 0,
                                     EventName = "Wejście",
                                     EventTypeId = 1,
                                     Predefined = true,
                                     PredefinedCode = "WE"
                                 };
            evlist.Add(event45);
            TaEvent event46 = new TaEvent();
            event46.EventID = 184;
            event46.AnEmployee = employee;
            event46.EventController = new TaControlPoint
                                          {
                                              AttypeId = 0,
                                              IpAddress = "",
                                              IpPort = 0,
                                              Address = 0,
                                              ControlPointId = 0,
                                              ControlPointTaid = "4",
                                              IsActive = false,
                                              Name = "Wyjście Produkcja"
                                          };
            // Of the 23 pairs, every one except the two shortest (7 h 0 min 10 s here and 7 h 27
            // min on 14 January) lasts at least 8 h 0 min 10 s.
            event46.EventDate = new DateTime(2013, 01, 31, 13, 1, 10);
            event46.IsDeleted = false;
            event46.TaType = new TaEventType
                                 {
                                     EventCode = 16,
                                     EventName = "Wyjście",
                                     EventTypeId = 2,
                                     Predefined = true,
                                     PredefinedCode = "WY"
                                 };
            // With this add the list is complete: 23 type-1/type-2 pairs in strict alternation,
            // starting with a type-1 event and ending with a type-2 event, covering 2 to 31
            // January.
            evlist.Add(event46);

            //setup workday list
            _workdayToeventAssigner.WorkDaysList = new List<TaWorkDay>();
            //setup dayDef
            dayDef = new TaCalendarWorkDayDef
                                  {
                                      BeginWorkMargin = 5,
                                      BeginWorkPrecisionEnabled = false,
                                      BeginWorkPresision = 30,
                                      BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                                      Breaks = new List<TaAttendanceInterval>(),
                                      Code = "DR1",
                                      ColorCode = 100,
                                      DayDefBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                      DayDefEnd = new DateTime(2006, 11, 20, 5, 0, 0),
                                      DayDefinitionId = 23,
                                      DelayAfterTime = new DateTime(),
                                      EarlierEntryTime = new DateTime(),
                                      EarlierExitBeforeTime = new DateTime(),
                                      EndWorkMargin = 25,
                                      EndWorkPrecision = 30,
                                      EndWorkPrecisionEnabled = false,
                                      Name = "Dzień roboczy 3 zmiany",
                                      ListNormativeMaxConstraints = new List<TaConstraint>(),
                                      ListNormativeMinConstraints = new List<TaConstraint>(),
                                      LaterExitTime = new DateTime(),
                                      NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                                      NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                                      NumberOfShifts = 0,
                                      OvertimeCalcType = 1,
                                      Overtimes = new List<TaAttendanceInterval>(),
                                      Shifts = new List<TaAttendanceInterval>(),
                                      StartWork = DateTime.MinValue.Add(DateTime.MinValue.TimeOfDay),
                                      WorkDayDate = new DateTime(2013, 01, 3),
                                      TimeForExit = 90,
                                      WorkDayType = TaWorkDayType.WorkDay,
                                      WorkHoursNorm = new TimeSpan(8, 0, 0),
                                      BegFirstShiftDate = DateTime.MinValue,
                                      WorkingTimeType = TaWorkingTimeType.Shifted,
                                      EndWork = DateTime.MinValue.AddMinutes(1440)
                                  };

            // The work day takes the definition built just above, and its StartDateTime of 3
            // January 00:00 matches the definition's WorkDayDate. In that definition, StartWork is
            // DateTime.MinValue plus MinValue's zero time of day, so it equals DateTime.MinValue.
            // EndWork is MinValue plus 1440 minutes, exactly 24 h later. DayDefBegin, DayDefEnd
            // and BegEndWorkHour all hold the same 05:00 time of day. NightTimeBegin at 22:00 is
            // later than NightTimeEnd at 06:00, so that window wraps past midnight.
            workDay = new TaWorkDay
                          {
                                  WorkDayDef = dayDef,
                                  StartDateTime = new DateTime(2013, 01, 03, 0, 0, 0)
                          };



            // WorkDaysList was replaced by a new list earlier in this method, so repeated
            // TestSetup calls do not pile up work days. It gets exactly one entry, so only 3
            // January has a work day even though events span 2 to 31 January, and 44 of the 46
            // events fall on other dates. In the definition, Breaks, Shifts, Overtimes and both
            // constraint lists are empty, and NumberOfShifts is 0.
            _workdayToeventAssigner.WorkDaysList.Add(workDay);
            // EventList is given evlist, the 46 events in time order.
            _workdayToeventAssigner.EventList = evlist;
            // Both result lists start empty on every TestSetup call. Leftovers from an earlier
            // test on the shared assigner cannot remain in them.
            _workdayToeventAssigner.AssignedEvents = new List<TaEvent>();
            // All four properties are in place once this line runs, before any test calls
            // AssignWorkDaysToEvents.
            _workdayToeventAssigner.NotAssignedEvents = new List<TaEvent>();
        }

        /// <summary>
        /// The only test. It takes all its input from TestSetup and makes a single call to the
        /// assigner. It then checks that both input lists are still non-null and that
        /// HasComplementaryElements returns true.
        /// </summary>
        [Test]
        public void HasAnythingToBeAssign()
        {
            // Must run before the assigner call. Without it the assigner's lists would not hold
            // this scenario's data.
            TestSetup();
            // The single call under test, which has the four properties set by TestSetup in place.
            // No return value is used, so everything checked afterwards is read back from the
            // assigner's properties.
            _workdayToeventAssigner.AssignWorkDaysToEvents();
            // Checks only that the input list property is still set after the call. Its contents
            // are not inspected.
            Assert.IsNotNull(_workdayToeventAssigner.EventList);
            // The same check for the work day list, which held one entry before the call.
            Assert.IsNotNull(_workdayToeventAssigner.WorkDaysList);
            // HasComplementaryElements is called on AssignedEvents with NotAssignedEvents and
            // EventList as arguments, and the test passes only if it returns true. No count or
            // membership is asserted for individual events. With 46 events and one work day, this
            // test does not fix which events end up in which result list.
            Assert.IsTrue(_workdayToeventAssigner.AssignedEvents.HasComplementaryElements(_workdayToeventAssigner.NotAssignedEvents, _workdayToeventAssigner.EventList));            
        }
    }
}
