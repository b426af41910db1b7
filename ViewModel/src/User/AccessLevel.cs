/*
 * Access levels from 1: Worker 1, Supervisor 2, Administrator 3.
 */
namespace ViewModel.User
{
    public enum AccessLevel
    {
        Worker = 1,
        Supervisor,
        Administrator,
    }
}
