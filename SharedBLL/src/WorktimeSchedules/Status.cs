/*
 * Status values stored as a byte, numbered from zero to five.
 */
using System;

namespace SharedBLL.WorktimeSchedules {
   [Serializable]
   public enum Status : byte {
        Requested = 0,
        Revoked = 1,
        Rejected = 2,
        Approved = 3,
        Updated = 4,
        Deleted = 5
    };
}
