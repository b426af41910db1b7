namespace GenericFramework
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Class to provide GridView Extensions.
    /// </summary>
    public static class GridViewExtension
    {
        #region Public Methods

        /// <summary>
        /// Gets the column with given header text.
        /// </summary>
        /// <param name="columns">The columns.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>Grid View Data Column Field</returns>
        public static DataControlField GetByAccessibleHeader(this DataControlFieldCollection columns, string columnName)
        {
            try
            {
                // Single throws when zero or more than one column matches, so header texts must be
                // unique within the grid.
                return columns.OfType<DataControlField>().Single(c => c.AccessibleHeaderText == columnName);
            }
            catch (InvalidOperationException ex)
            {
                // Both the missing and the duplicate case end up here; the original exception is
                // kept as the inner exception.
                throw new InvalidOperationException(string.Format("{0} column not found or duplicate", columnName), ex);
            }
        }

        /// <summary>
        /// Gets the column with given header text.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="cells">The cells.</param>
        /// <returns>Returns cell with given accessible header text</returns>
        public static DataControlFieldCell GetByAccessibleHeader(this TableCellCollection cells, string columnName)
        {
            try
            {
                // SingleOrDefault returns null when no cell matches and only throws on duplicates.
                // Cells with no containing field are skipped.
                return cells.OfType<DataControlFieldCell>().SingleOrDefault(e => ((e.ContainingField != null) && (e.ContainingField.AccessibleHeaderText == columnName)));
            }
            catch (InvalidOperationException ex)
            {
                throw new InvalidOperationException(string.Format("{0} column not found or duplicate", columnName), ex);
            }
        }

        #endregion Public Methods
    }
}
