using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GenericFramework.DAL
{
    /// <summary>
    /// Runs one stored procedure on a connection string. The subclass names the procedure and adds
    /// its parameters; ExecuteSqlCall decides what is done with the command.
    /// </summary>
    [Serializable]
    public abstract class SQL
    {
        [NonSerialized]
        private List<SqlParameter> _parameters = new List<SqlParameter>();

        public string ConnectionString { get; protected set; }

        protected abstract string StoredProcedureName { get; }

        protected SqlParameter AddParameter(string name, object value, ParameterDirection direction = ParameterDirection.Input)
        {
            var parameter = new SqlParameter(name, value ?? DBNull.Value) { Direction = direction };
            _parameters.Add(parameter);
            return parameter;
        }

        public void Execute()
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(StoredProcedureName, connection) { CommandType = CommandType.StoredProcedure })
            {
                command.Parameters.AddRange(_parameters.ToArray());
                connection.Open();
                ExecuteSqlCall(command);
                // The parameters stay readable (output values) after the command is gone.
                command.Parameters.Clear();
            }
        }

        protected abstract void ExecuteSqlCall(SqlCommand command);
    }
}
