/*
 * Empty data contract; serializing it yields an object with no members.
 */
using System.Runtime.Serialization;
using ViewModel.Common;

namespace ViewModel.Rating
{
    [DataContract]
    public class FilterSettings
    {
    }
}
