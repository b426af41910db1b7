namespace GenericFramework
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Class to deal with Extended methods of DAL layer.
    /// </summary>
    public static class DALExtension
    {
        #region Public Methods

        /// <summary>
        /// Converts to empty string if value is DBNull.
        /// </summary>
        /// <param name="sqlDataRow">The SQL data row.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>DBValue in string</returns>
        public static string ToEmptyStringIfDbNull(this DataRow sqlDataRow, string columnName)
        {
            // Values that are DBNull give an empty string; any other value goes through ToString,
            // so formatting follows the current culture.
            if (sqlDataRow[columnName] == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return sqlDataRow[columnName].ToString();
            }
        }

        /// <summary>
        /// Converts to empty string if value is DBNull.
        /// </summary>
        /// <param name="sqlDataReader">The SQL data row.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>DBValue in string</returns>
        public static string ToEmptyStringIfDbNull(this SqlDataReader sqlDataReader, string columnName)
        {
            // Same rule as the DataRow overload; the reader must be positioned on a row and the
            // column name must exist.
            if (sqlDataReader[columnName] == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return sqlDataReader[columnName].ToString();
            }
        }

        #endregion Public Methods
    }
}
