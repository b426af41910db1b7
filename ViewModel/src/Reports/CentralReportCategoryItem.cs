/*
 * One report entry: name, link, tooltip, class name and a visibility flag.
 */
namespace ViewModel.Reports
{
    public class CentralReportCategoryItem
    {
        public bool IsVisible { get; set; }

        public string ClassName { get; set; }

        public string Link { get; set; }

        public string Tooltip { get; set; }

        public string Name { get; set; }
    }
}
