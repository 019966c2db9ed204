/*
 * Declares listing function types and looking up a function id from its function type code.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface ITaFunctionTypeDataLayer
    {
        List<TaFunctionType> GetTaFunctionTypes();

        int GetTaFunctionIdByFunType(int ftypecode);
    }
}
