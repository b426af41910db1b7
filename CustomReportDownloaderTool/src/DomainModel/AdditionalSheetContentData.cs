/*
 * Holds a list of text rows together with a file path split into a path without extension and a
 * separate extension; private setters mean only the constructor assigns them.
 */
using System.Collections.Generic;

namespace CustomReportDownloaderTool.DomainModel
{
    public class AdditionalSheetContentData
    {
        public List<string> Rows {get; private set;}
        public string FilePathWithoutExtension { get; private set; }
        public string Extension { get; private set; }

        public AdditionalSheetContentData(List<string> rows, string filePathWithoutExtension,string extension)
        {
            // The list reference is stored as passed, with no copy or null check, so later changes
            // to the caller's list show up here.
            Rows = rows;
            FilePathWithoutExtension = filePathWithoutExtension;
            Extension = extension;
        }

        
    }
}
