/*
 * Declares insert, update and existence check for communication interface types, each identified
 * by a port type id.
 */
namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface ICommInterfaceTypesDataLayer
    {
        void InsertCommInterfaceType(int commPortTypeId, string comportName);

        bool CheckIfCommIFaceTypeExist(int comPortTypeId);

        void UpdateCommInterfaceType(int commPortTypeId, string comportName);
    }
}
