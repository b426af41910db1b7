/*
 * Tree node whose get-only properties are fixed at construction: an id, an optional parent id, an
 * external id string, a status, an optional deletion time and the child nodes.
 */
using System;
using System.Collections.Generic;

namespace CustomReportDownloaderTool.DomainModel {
    public class OrganizationHierarchyItem {
        public int Id { get; }
        public int? ParentId { get; }
        public string ExtId { get; }
        public List<OrganizationHierarchyItem> Children { get; }
        public OrganizationHierarchyItemStatus Status { get; }
        public DateTime? DeletedAt { get; }

        public OrganizationHierarchyItem(int id, int? parentId, string extId, List<OrganizationHierarchyItem> children, OrganizationHierarchyItemStatus status, DateTime? deletedAt) {
            Id = id;
            ParentId = parentId;
            ExtId = extId;
            // A null children argument becomes an empty list, so code walking the tree can iterate
            // without a null check.
            Children = children ?? new List<OrganizationHierarchyItem>();
            Status = status;
            DeletedAt = deletedAt;
        }

        /// <summary>
        /// Leaves every property at its default, so Children is null here, unlike after the other
        /// constructor.
        /// </summary>
        public OrganizationHierarchyItem() { }
    }
}
