using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerImpl
{
public partial class OleDBLayerWrapper : IDBlayerWrapper
{
}
}
