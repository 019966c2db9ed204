/*
 * Static helpers that each throw InvalidOperationException with a fixed Polish message, one for an
 * unset connection string and one for UpdateDatabase called before FillDataSet.
 */
using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    public static class InvalidDatabaseOperationExceptions
    {
        public static void ThrowNotConnectionString()
        { 
            throw new InvalidOperationException("Nie ustawiono własności ConnectionString");
        }

        public static void ThrowNotFillDataSet()
        {
            throw new InvalidOperationException("Nie wywołano komendy FillDataSet przed wykonaniem komendy UpdateDatabase");
        }

    }
}
