/*
 * Chooses where the datafile path comes from, based on the workstation type. A single workstation
 * gets an unconstrained source, while networked types depend on the license workstation client and
 * its networked-DB control option.
 */
using Dratara.TimeAndAttendance.OnlineModeHandling;
using Dratara.TimeAndAttendance.DatafilePathSource;
using Dratara.TimeAndAttendance.Forms;

namespace Dratara.TimeAndAttendance.OpenDatafileHandlers
{
    public class DataFilePathSourceFactory
    {
        public IDataFilePathSource GetDataFilePathSource(WorkstationType wstype)
        {
            switch (wstype)
            {
                case WorkstationType.SingleWorkstation:                   

                    return new UnconstrainedDataFilePathSource();

                case WorkstationType.NetworkedWorkstation:
                case WorkstationType.NetworkedCommunicationServer:
                    //no license manaer client
                    if (MainForm.LicenseWorkstationClient == null)
                    {
                        // A networked type with no license client cannot get a datafile path at
                        // all.
                        return new NotPossibleToGetDataFilePathSource();
                    }

                    if (MainForm.LicenseWorkstationClient.RLSClient.GetNetworkedDBControlOption())
                    {
                        return new DataFilePathSourceFromRLS();
                    }
                    // When the option is off, control leaves the switch and reaches the
                    // unconstrained source below, as it does for types not listed.
                    break;
            }

            //OK,create a path:
            return new UnconstrainedDataFilePathSource();
        }

        public DataFilePathSourceFactory()
        {
        }
    }
}
