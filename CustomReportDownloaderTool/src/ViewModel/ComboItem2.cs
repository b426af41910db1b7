/*
 * Pairs a Guid identifier with display text; the constructor sets both, and both stay publicly
 * settable.
 */
using System;
namespace CustomReportDownloaderTool.ViewModel
{
    public class ComboItem2
    {
        public Guid Id { get; set; }
        public string Text { get; set; }
        public ComboItem2(Guid id, string text)
        {
            Id = id;
            Text = text;
        }
    }
}
