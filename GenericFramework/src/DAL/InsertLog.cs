/*
 * Built with the log fields and a connection string. The caller then runs Execute, inherited from
 * SQL, and reads LogId afterwards.
 */
using System.Data;
using System.Data.SqlClient;

namespace GenericFramework.DAL
{
    /// <summary>
    /// Inserts one log entry through the InsertLog stored procedure; LogId holds the new row's id.
    /// </summary>
    public class InsertLog : ExecuteNonQuery
    {
        private readonly SqlParameter _logId;

        public InsertLog(string applicationURL, string title, string message, LogUtils.LogLevel logLevel, string connectionString)
        {
            ConnectionString = connectionString;
            AddParameter("@ApplicationURL", applicationURL);
            AddParameter("@Title", title);
            AddParameter("@Message", message);
            AddParameter("@LogLevel", (int)logLevel);
            // AddParameter turns the null into DBNull. The type is set to Int so that the
            // procedure can write the new id back.
            _logId = AddParameter("@LogId", null, ParameterDirection.Output);
            _logId.SqlDbType = SqlDbType.Int;
        }

        protected override string StoredProcedureName
        {
            get { return "InsertLog"; }
        }

        public int? LogId
        {
            // Null until the procedure has written an int, for example before Execute, when the
            // value is still DBNull.
            get { return _logId.Value is int ? (int?)_logId.Value : null; }
        }
    }
}
