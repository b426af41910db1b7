/*
 * Turns a job's configured worker ids and worker group ids into batches of user ids for report
 * requests. GetWorkIdLists first resolves one user list through TryGetAllUsers. That uses the
 * configured ids directly when no groups are set, and otherwise fetches the organisation hierarchy
 * from the service. The list is then split by the job's per-request limit. Group membership comes
 * from GetChildUsersOfGroup, which gathers workers under a group and all its subgroups, and any
 * failure is logged and returned as false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GenericFramework;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.CalvaTro;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    public static class OrganizationHierarchyHelper
    {
        /// <summary>
        /// Returns false when the user list cannot be resolved; otherwise the ids are split into
        /// per-request batches.
        /// </summary>
        public static bool GetWorkIdLists(Guid authCode, string apiUrl, Job config,
            out List<List<int>> userIdList)
        {
            // The out value stays null on every failure path, so callers must check the return
            // value before using it.
            userIdList = null;
            List<int> userIds;
            if (!TryGetAllUsers(authCode, apiUrl, config.ReportWorkerIds, config.ReportWorkerGroupIds, out userIds))
            {
                return false;
            }

            userIdList = SplittedUserListBasedOnUserLimitPerRequest(userIds, config.UserLimitPerRequest);
            return true;
        }

        /// <summary>
        /// A limit of 0 puts every user into one batch. The limit must not be null. Example: 5
        /// users with limit 2 gives [2,2,1]. No users gives one empty batch.
        /// </summary>
        private static List<List<int>> SplittedUserListBasedOnUserLimitPerRequest(List<int> userIds,
            int? userLimitPerRequest)
        {
            // The first batch exists before the loop, so an empty user list still yields one empty
            // batch rather than none.
            List<List<int>> userIdList = new List<List<int>> {new List<int>()};
            int recordCounter = 0;
            int indexCounter = 0;
            for (int i = 0; i < userIds.Count; i++)
            {
                // The limit is read only inside the loop, so a null limit throws only when at
                // least one user was found. A zero limit adds every id on the first pass and
                // stops.
                if (userLimitPerRequest.Value == 0)
                {
                    userIdList[indexCounter].AddRange(userIds);
                    break;
                }
                // A new batch opens only when another id arrives and the current batch is full, so
                // no empty batch trails at the end. For example, 4 users with limit 2 give [2,2],
                // not [2,2,0].
                if (recordCounter == userLimitPerRequest)
                {
                    recordCounter = 0;
                    indexCounter++;
                    userIdList.Add(new List<int>());
                }
                userIdList[indexCounter].Add(userIds[i]);
                recordCounter++;
            }
            return userIdList;
        }

        private static bool TryGetAllUsers(Guid authCode, string apiUrl, int[] reportWorkerIds, int[] reportWorkerGroupIds, out List<int> userIds)
        {
            userIds = null;
            try
            {
                // Explicit worker ids with no groups skip the hierarchy call entirely.
                if (reportWorkerIds != null && reportWorkerGroupIds == null)
                {
                    // The configured ids are copied as given, so duplicates are kept here. In the
                    // group path, each Union also drops duplicates.
                    userIds = reportWorkerIds.ToList();
                    return true;
                }
                OrganizationHierarchy_v2 organization;
                using (var calvaTro = new CalvaTro.API())
                {
                    calvaTro.Url = apiUrl;
                    calvaTro.Timeout = Int32.MaxValue;
                    // The using block disposes the client right after this call. organization is
                    // an out value and stays usable afterwards.
                    GetOrganizationHierarchyRet res = calvaTro.GetOrganizationHierarchy_v2(authCode, false, out organization); 
                    if (res != GetOrganizationHierarchyRet.OK)
                    {
                        LogUtils.Log("", "GetOrganizationHierarchy error: " + res.ToString(),
                            LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                        return false;
                    }
                }
                // The call can report OK yet return no hierarchy; that case also counts as a
                // failure.
                if (organization == null)
                {
                    LogUtils.Log("", "OrganizationHierarchy null: ",
                        LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                    return false;
                }

                // Neither ids nor groups configured means every worker in the organisation.
                if (reportWorkerIds == null && reportWorkerGroupIds == null)
                {
                    // Only Worker_v2 nodes become users, and each contributes its UserId, not its
                    // node id.
                    var workers =
                        organization.Root.Flatten(n => n.Children).Where(t => t is Worker_v2).Cast<Worker_v2>().ToList();
                    userIds = workers.Select(t => t.UserId).ToList();
                    return true;
                }
                else
                {
                    var userList = new List<int>();
                    if (reportWorkerIds != null)
                    {
                        userList = reportWorkerIds.ToList();
                    }
                    // Reaching this branch means group ids are set, because the earlier checks
                    // handled the other combinations, so the array here is never null. An empty
                    // array leaves only the configured worker ids.
                    foreach (var reportWorkerGroupId in reportWorkerGroupIds)
                    {
                        // Union removes duplicates, so a worker listed directly and through a
                        // group is requested once.
                        userList = userList.Union(GetChildUsersOfGroup(reportWorkerGroupId, organization)).ToList();
                    }
                    userIds = userList;
                    return true;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one from the service call, becomes false with userIds
                // left null.
                LogUtils.Log("", "TryGetAllUsers failed, exception: " + exc,
                    LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                return false;
            }
        }

        /// <summary>
        /// Breadth-first walk from the group through all nested subgroups, collecting workers whose
        /// parent is any visited group.
        /// </summary>
        private static List<int> GetChildUsersOfGroup(int groupId, OrganizationHierarchy_v2 organization)
        {
            var userList = new List<int>();

            // Both lists are rebuilt from the whole hierarchy on each call, so every group id
            // costs a full pass over the tree.
            List<WorkerGroup_v2> groups =
                organization.Root.Flatten(n => n.Children).Where(t => t is WorkerGroup_v2).Cast<WorkerGroup_v2>().ToList();
            List<Worker_v2> workers =
                organization.Root.Flatten(n => n.Children).Where(t => t is Worker_v2).Cast<Worker_v2>().ToList();

            Queue<int> groupQueue = new Queue<int>();
            // The starting group is dequeued first, so workers directly under it are included. A
            // group id that matches no node gives an empty list with no error.
            groupQueue.Enqueue(groupId);
            while (groupQueue.Count > 0)
            {
                int reqGroupId = groupQueue.Dequeue();
                // Subgroups are found by ParentId rather than by tree position, so nesting at any
                // depth is reached one level per dequeue.
                foreach (var group in groups.Where(t => t.ParentId == reqGroupId).Select(t => t.Id))
                {
                    groupQueue.Enqueue(group);
                }
                // Example: group 1 holding worker A and subgroup 2, which holds worker B, gives
                // A's user id then B's, in breadth-first order.
                userList.AddRange(workers.Where(t => t.ParentId == reqGroupId).Select(t => t.UserId));
            }
            return userList;
        }
    }
}
