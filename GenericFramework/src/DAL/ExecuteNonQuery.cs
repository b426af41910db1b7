/*
 * Executes the prepared SQL command without reading results; the affected-row count it returns is
 * discarded.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace GenericFramework.DAL
{
    [System.Serializable()]
    public abstract class ExecuteNonQuery : SQL
    {
        protected override void ExecuteSqlCall(SqlCommand command)
        {
            command.ExecuteNonQuery();
        }
    }
}
