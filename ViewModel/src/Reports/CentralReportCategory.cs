/*
 * Titled report group holding a Class string and its list of items.
 */
using System.Collections.Generic;

namespace ViewModel.Reports
{
    public class CentralReportCategory
    {
        public string Title { get; set; }
        public string Class { get; set; }
        public List<CentralReportCategoryItem> Items { get; set; }
    }
}
