/*
 * Reports which controller types exist across the RACS subsystems held by the main form's
 * communication channels, and lists the R5000 controllers. Every query walks the subsystems again,
 * so results follow the current channel state. The "only" and "no" helpers combine the two
 * existence checks, and each check rescans.
 */
using RACSControllersSDK;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsTypes
{
    public class CommChannelsInfoGetter : ICommChannelsInfoGetter
    {
        /// <summary>
        /// Collects each distinct controller type once, in order of first appearance. Subsystems
        /// whose Controllers is null are skipped, and with no subsystems the list is empty.
        /// </summary>
        public List<RACSControllerType> GetRacsControllerTypesSupportedList()
        {
            List<RACSControllerType> supportedControllerTypes = new List<RACSControllerType>();
            foreach (CommunicationChannelsHandling.RacsSubsystemWrapper rsw in
                Forms.MainForm.CommunicationChannels.RACSSubsystems)
            {
                if (rsw.RacsSubsystem.Controllers != null)
                    foreach (RACSController rc in rsw.RacsSubsystem.Controllers)
                    {
                        if (!supportedControllerTypes.Contains(rc.ControllerType))
                        {
                            supportedControllerTypes.Add(rc.ControllerType);
                        }
                    }
            }
            return supportedControllerTypes;
        }

        public bool DoesAnyRTATExist()
        {
            return GetRacsControllerTypesSupportedList().Contains(RACSControllerType.RACS_CTRL_R5000);
        }

        public bool DoesAnyPR602Exist()
        {
            return GetRacsControllerTypesSupportedList().Contains(RACSControllerType.RACS_CTRL_PR602XXLCD);
        }

        /// <summary>
        /// Looks only at the R5000 and PR602XXLCD types, so it returns true even when controllers
        /// of other types exist; ThereAreOnlyRTATS and ThereAreOnlyPR602LCDs likewise ignore other
        /// types.
        /// </summary>
        public bool TheresNoAnyControllers()
        {
            return !DoesAnyPR602Exist() && !DoesAnyRTATExist();
        }

        public bool ThereAreOnlyRTATS()
        {
            return DoesAnyRTATExist() && !DoesAnyPR602Exist();
        }

        public bool ThereAreOnlyPR602LCDs()
        {
            return !DoesAnyRTATExist() && DoesAnyPR602Exist();
        }

        /// <summary>
        /// Besides filtering for R5000, sets Subsystem on each returned controller to the ID of the
        /// subsystem where it was found.
        /// </summary>
        public List<RACSController> GetAllRTATs()
        {
            List<RACSController> rACSControllers = new List<RACSController>();
            foreach (CommunicationChannelsHandling.RacsSubsystemWrapper rsw in
                Forms.MainForm.CommunicationChannels.RACSSubsystems)
            {
                if (rsw.RacsSubsystem.Controllers != null)
                    foreach (RACSController rc in rsw.RacsSubsystem.Controllers)
                    {
                        if (rc.ControllerType == RACSControllerType.RACS_CTRL_R5000)
                        {
                            rc.Subsystem = rsw.RacsSubsystem.SubsystemID;
                            rACSControllers.Add(rc);
                        }
                    }
            }
            return rACSControllers;
        }
    }
}
