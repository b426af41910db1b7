using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace GenericFramework.DAL
{
    public abstract class ExecuteDataset : SQL
    {
        public DataTableCollection Tables { get; protected set; }

        /// <summary>
        /// Checks if the resulting tables have any rows
        /// </summary>
        /// <param name="tableId">The table the results (inside of the DataSet that was returned) was in</param>
        public bool HasRows(int tableId = 0)
        {
            // Count >= tableId + 1 guards the indexer, so an out-of-range id returns false instead
            // of throwing; a negative id still throws.
            return Tables != null && Tables.Count >= tableId + 1 && Tables[tableId].Rows.Count > 0;
        }

        /// <summary>
        /// Returns a list of everything from a specified table, returns a empty list if there are none
        /// </summary>
        /// <param name="tableId">The table the results (inside of the DataSet that was returned) was in</param>
        public IEnumerable<DataRow> GetDataRows(int tableId = 0)
        {
            // An empty DataTable yields an empty sequence, so callers never receive null.
            return HasRows(tableId) ? Tables[tableId].AsEnumerable() : new DataTable().AsEnumerable();
        }
      
    protected override void ExecuteSqlCall(SqlCommand command)
        {
            var dataSet = new DataSet();
            // Fill opens and closes the connection itself if it is closed; every result set
            // becomes one table.
            new SqlDataAdapter(command).Fill(dataSet);
            this.Tables = dataSet.Tables;
        }
    }
}
