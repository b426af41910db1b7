namespace ViewModel.Common
{
    /// <summary>
    /// Used by:
    ///   <see cref="Valranex.TG.DataService.Services.MVVM.ProjectsViewModel"/>
    ///   
    /// The Action that has been made the item of the Task ViewModel
    /// </summary>
    public enum Action
    {
        /// <summary>
        /// Default value zero, so an unset Action reads as None.
        /// </summary>
        None,

        Created,

        Delete,

        Update
    }
}
