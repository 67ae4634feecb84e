/*
 * Maps a serialized userPrincipalName member onto the UserPrincipalName property.
 */
using System.Runtime.Serialization;

namespace ElnoVan.ViewModel.SubViewModel
{
    [DataContract]
    class User
    {
        [DataMember(Name = "userPrincipalName")]
        public string UserPrincipalName { get; set; }
    }
}
