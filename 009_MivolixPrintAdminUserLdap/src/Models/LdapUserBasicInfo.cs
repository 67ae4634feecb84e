using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using Mivolix.PrintAdmin.User.Ldap.Exception;

namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    /// Container class for a LDAP user.
    /// </summary>
    public class LdapUserBasicInfo
    {
        /// <summary>
        /// Allows any ASCII character from 0x01 to 0x7E and also matches an empty string.
        /// </summary>
        private const string RegexMailAddressPattern = @"^[\x01-\x7E]*$";
        /// <summary>
        /// Printable ASCII plus Latin-1 letters, leaving out the multiplication and division signs;
        /// at least one character is needed.
        /// </summary>
        private const string RegexLoginIdPattern = @"^[\u0020-\u007e\u00c0-\u00d6\u00d8-\u00f6\u00f8-\u00ff]+$";
        /// <summary>
        /// An empty string matches, so a blank card number passes this check.
        /// </summary>
        private const string RegexIcCardPattern = @"^[0-9a-zA-Z@\-\._]*$";
        /// <summary>
        /// This constant is not the one applied to IDNumber, which uses its own pattern that needs
        /// at least one digit.
        /// </summary>
        private const string RegexIDNumberPattern = @"^[0-9]*$";

        /// <summary>
        /// DistinguishedName
        /// </summary>
        public string DistinguishedName { get; set; }

        /// <summary>
        /// User ID.
        /// </summary>
        [Required]
        [StringLength(256)]
        [RegularExpression(LdapUserBasicInfo.RegexLoginIdPattern)]
        public string UserID { get; set; }

        /// <summary>
        /// User Name.
        /// </summary>
        [Required]
        [StringLength(256)]
        public string UserName { get; set; }

        /// <summary>
        /// Email address.
        /// </summary>
        [StringLength(255)]
        [RegularExpression(LdapUserBasicInfo.RegexMailAddressPattern)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Card Number.
        /// </summary>
        [StringLength(4096)]
        [RegularExpression(LdapUserBasicInfo.RegexIcCardPattern)]
        public string CardNumber { get; set; }

        /// <summary>
        /// ID Number
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[0-9]+$")]
        public string IDNumber { get; set; }

        /// <summary>
        /// Belonging Group
        /// </summary>
        [StringLength(256)]
        public string Association { get; set; }

        /// <summary>
        /// Department
        /// </summary>
        [StringLength(256)]
        public string Department { get; set; }

        /// <summary>
        /// ID Number
        /// </summary>
        [StringLength(256)]
        public string IDAuthNumber { get; set; }

        /// <summary>
        /// Personal Folder Path
        /// </summary>
        [StringLength(256)]
        public string FolderPath { get; set; }

        /// Associatiton DN
        public string AssociationDn { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Last Update
        /// </summary>
        public string LastUpdate { get; set; }
    }
}
