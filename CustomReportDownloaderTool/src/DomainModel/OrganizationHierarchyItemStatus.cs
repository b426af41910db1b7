/*
 * Lists the states an organization hierarchy item can be in.
 */
using GenericFramework;
namespace CustomReportDownloaderTool.DomainModel
{
    public enum OrganizationHierarchyItemStatus
    {
        Active,
        Disabled,
        Deleted,
    }
}
