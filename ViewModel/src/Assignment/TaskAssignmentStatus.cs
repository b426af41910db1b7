/*
 * Assignment states: Active 1, Closed 2, Planned 3; none is 0.
 */
using ViewModel.Rating;
using ViewModel.Task;

namespace ViewModel.Assignment
{ 
    public enum TaskAssignmentStatus
    {
        Active = 1,
        Closed,
        Planned
    }
}
