namespace CustomReportDownloaderTool.CalvaTro {

    /// <remarks>A report as the REST API returns it in BSON: its result set of tables.</remarks>
    public class DataCollectorReport {
        public DataSet ResultSet { get; set; }
    }
    
    public class DataSet {
        public DataTable[] Tables { get; set; }
    }
    
    public class DataTable {
        public string TableName { get; set; }
        public DataColumn[] Columns { get; set; }
        public DataRow[] Rows { get; set; }
    }
    
    /// <remarks>DataType is a .NET type name, e.g. System.Int32.</remarks>
    public class DataColumn {
        public string ColumnName { get; set; }
        public string DataType { get; set; }
    }
    
    public class DataRow {
        public object[] Cells { get; set; }
    }
}
