using System;
namespace CustomReportDownloaderTool.ViewModel
{
    /// <summary>
    /// Pairs an int with display text for a combo box entry.
    /// </summary>
    public class ComboItem
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public ComboItem(int id, string text)
        {
            Id = id;
            Text = text;
        }
    }
}
