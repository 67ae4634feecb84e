/*
 * Binds to an Active Directory or OpenLDAP server through a System.DirectoryServices.Protocols
 * LdapConnection and reads user entries for synchronization. The constructor configures the
 * connection from an LdapSettingInfo, plus an optional sync entry that narrows the search scope
 * and filter. Callers then bind and call GetUsers, which sends a paged search built by
 * CreateSearchRequest and turns each entry into an LdapUserBasicInfo through GenerateUserInfo.
 * When users are paired with organizational units, GetUsers then looks up a GUID for each distinct
 * OU through GetGuid on the same connection. ConvertUserIdToDn binds on its own and maps a user ID
 * to a distinguished name, and Dispose releases the connection.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Internal {
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices.Protocols;
    using System.Linq;
    using System.Text;
    using Mivolix.PrintAdmin.Common.Exception;
    using Mivolix.PrintAdmin.User.Ldap.Exception;
    using Mivolix.PrintAdmin.User.Ldap.Models;

    /// <summary>
    /// Owns a single LdapConnection for its whole lifetime, and the bind identity lives on that
    /// connection, so a Bind changes the identity used by every later request on the same instance.
    /// </summary>
    public class LdapClient : IDisposable {

        private const int LdapPageSizeGetAllUsers = 1000;

        /// <summary>
        /// Ticks of 1601-01-01, the epoch of the Active Directory accountExpires value; subtracting
        /// it from DateTime ticks gives a count on the same 100-nanosecond scale.
        /// </summary>
        private static readonly long ExpireStartTicks = new DateTime(1601, 1, 1).Ticks;

        private const string LdapPathPrefix = "LDAP://";

        /// <summary>
        /// Requested only for Active Directory, alongside accountExpires, which GenerateUserInfo
        /// compares against the current time to drop expired accounts.
        /// </summary>
        private const string AttrUserAccountControl = "userAccountControl";

        private const string AttrAccountExpires = "accountExpires";

        /// <summary>
        /// Active Directory attribute that AttrLastUpdate selects; its first value is copied into
        /// LastUpdate.
        /// </summary>
        private const string AttrWhenChanged = "whenChanged";

        /// <summary>
        /// OpenLDAP counterpart of whenChanged, chosen by AttrLastUpdate.
        /// </summary>
        private const string AttrEntryCSN = "entryCSN";

        /// <summary>
        /// Set to null by Dispose, so no member that reads the settings works after disposal.
        /// </summary>
        private LdapSettingInfo ldapSetting;

        private LdapConnection ldapConnection;

        /// <summary>
        /// Optional; when null, the search uses the BaseDN from the settings and no object-class
        /// filter, only the user-ID presence test.
        /// </summary>
        private LdapSettingInfoDetail syncEntry;

        public LdapClient(LdapSettingInfo newSetting, TimeSpan? timeout = null, LdapSettingInfoDetail syncEntry = null) {

            if (newSetting == null) {
                // The argument name is passed as the exception message; no connection is created
                // when the settings are missing.
                throw new PrintAdminArgumentException("ldapSetting");
            }

            this.ldapSetting = newSetting;
            this.syncEntry = syncEntry;
            // The two false flags mark the host name as neither fully qualified nor
            // connectionless, so the connection uses TCP to HostName:Port.
            var ldapDirectoryIdentifier = new LdapDirectoryIdentifier(this.ldapSetting.HostName, this.ldapSetting.Port, false, false);
            this.ldapConnection = new LdapConnection(ldapDirectoryIdentifier);
            if (this.ldapSetting.EncryptionType == LdapSecurityProtocolType.Ssl) {
                // SSL must be set before the first request, because the session options apply when
                // the socket is opened.
                this.ldapConnection.SessionOptions.SecureSocketLayer = true;
            }

            // Referrals are returned rather than followed, so searches stay on the configured
            // server.
            this.ldapConnection.SessionOptions.ReferralChasing = ReferralChasingOptions.None;

            this.ldapConnection.SessionOptions.ProtocolVersion = 3;
            try {
                if (this.ldapSetting.EncryptionType == LdapSecurityProtocolType.StartTls) {
                    // This contacts the server, so connection and TLS failures already surface
                    // from the constructor as LdapServerUnknownException.
                    // libldap connects only on the first bind, so an anonymous bind opens the connection.
                    this.ldapConnection.AuthType = AuthType.Anonymous;
                    this.ldapConnection.Bind();
                    // TLS is negotiated on the anonymously bound connection, and the later Bind
                    // calls then send the real credentials over the encrypted channel.
                    this.ldapConnection.SessionOptions.StartTransportLayerSecurity(null);
                }
            } catch (Exception e) {
                // Any failure while binding or starting TLS is rethrown as
                // LdapServerUnknownException, with the original kept as the inner exception.
                throw new LdapServerUnknownException(e.Message, e);
            }

            if (timeout != null) {
                // Without a value, the connection keeps its library default timeout.
                this.ldapConnection.Timeout = timeout.Value;
            }

        }

        /// <summary>
        /// Chooses the modification-time attribute by server type: whenChanged for Active
        /// Directory, entryCSN for OpenLDAP, and null for any other type, in which case no such
        /// attribute is requested and LastUpdate stays null.
        /// </summary>
        protected string AttrLastUpdate {
            get {
                string attr = null;
                switch (this.ldapSetting.ServerType) {
                    case LdapServerType.ActiveDirectory:
                        attr = LdapClient.AttrWhenChanged;
                        break;
                    case LdapServerType.OpenLdap:
                        attr = LdapClient.AttrEntryCSN;
                        break;
                    default:
                        break;
                }

                return attr;
            }
        }

        public void Dispose() {
            // The true flag releases the managed connection, and SuppressFinalize follows the
            // standard dispose pattern.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Binds with the administrator DN and password from the settings. LdapException passes
        /// through unchanged, while any other failure, including the argument exception from an
        /// empty DN, is wrapped as LdapServerUnknownException.
        /// </summary>
        public virtual void Bind() {
            try {
                this.Bind(this.ldapSetting.AdministratorDN, this.ldapSetting.LdapAccountPassword);
            } catch (LdapException e) {
                throw e;
            }
              catch (Exception e) {
                throw new LdapServerUnknownException(e.Message, e);
            }

        }

        //
        // Summary:
        //     Bind with authentication information.
        //
        // Parameters:
        //   authenticationName:
        //     LDAP authentication name
        //
        //     password:
        //     LDAP authentication password
        public virtual void Bind(string authenticationName, string password) {

            // An empty name is accepted only in anonymous mode, where SetCredential ignores the
            // name anyway.
            if (string.IsNullOrEmpty(authenticationName) && !this.ldapSetting.UseAnonymousAuth) {
                PrintAdminArgumentException argEx = new PrintAdminArgumentException();
                throw argEx;
            }

            // The credential and auth type are set on the connection before Bind, so the bind and
            // every later request use this identity.
            this.SetCredential(authenticationName, password, this.ldapSetting.UseAnonymousAuth, false);

            try {
                this.ldapConnection.Bind();
            } catch (DirectoryOperationException ldapEx) {
                throw ldapEx;
            } catch (Exception ex) {
                throw ex;
            }

        }

        //
        // Summary:
        //     Gets users by directory service protocol.
        //
        // Parameters:
        //   getAll:
        //     Get all users or not.
        //
        //   usersCount:
        //     Users count to get.
        public virtual IList<LdapUserBasicInfo> GetUsers(bool getAll, int usersCount) {
            // Returns up to usersCount users, or every matching user when getAll is set; a
            // non-positive count without getAll returns an empty list without contacting the
            // server.
            Log.Info("Do GetUser");
            List<LdapUserBasicInfo> usersInfo = null;
            if (!getAll && usersCount < 1) {
                usersInfo = new List<LdapUserBasicInfo>(0);
                return usersInfo;
            }

            if (getAll) {
                usersInfo = new List<LdapUserBasicInfo>();
            } else {
                // Pre-sizes the list to the requested count, which is also the upper bound on what
                // is returned.
                usersInfo = new List<LdapUserBasicInfo>(usersCount);
            }

            SearchRequest searchRequest = this.CreateSearchRequest(getAll);

            // Current time on the accountExpires scale; GenerateUserInfo drops any entry whose
            // non-zero expiry is below this value.
            long currentTime = DateTime.Now.Ticks - ExpireStartTicks;

            // Asks the server for pages of 40 entries; the same control object is reused, and each
            // round carries the cookie returned by the previous page.
            PageResultRequestControl pageRequestControl = new PageResultRequestControl(40);
            searchRequest.Controls.Add(pageRequestControl);

            bool endPage = false;
            do {
                endPage = false;
                SearchResponse searchResponse = null;

                try {
                    searchResponse = (SearchResponse)this.ldapConnection.SendRequest(searchRequest);
                } catch (DirectoryOperationException ldapEx) {
                    // A server-reported error is turned into LdapException, carrying the numeric
                    // result code and the server's message.
                    throw new LdapException((int) ldapEx.Response.ResultCode, ldapEx.Response.ErrorMessage);
                } catch (LdapException ldapEx) {
                    throw ldapEx;
                } catch (Exception ex) {
                    throw ex;
                }


                if (searchResponse.ResultCode == ResultCode.Success) {
                    // Assumes the paging response control is the first control in the response.
                    PageResultResponseControl pageResponseControl = (PageResultResponseControl)searchResponse.Controls[0];

                    // An empty cookie marks the last page, so the loop ends once this page has
                    // been processed.
                    if (pageResponseControl.Cookie.Length == 0) {
                        endPage = true;
                    }

                    // Copying the cookie into the request control makes the next SendRequest fetch
                    // the following page.
                    pageRequestControl.Cookie = pageResponseControl.Cookie;

                    for (int i = 0; i < searchResponse.Entries.Count; i++) {
                        var result = searchResponse.Entries[i];
                        // A null result means the account has expired; it is skipped and does not
                        // count toward usersCount.
                        LdapUserBasicInfo info = this.GenerateUserInfo(result, currentTime, this.AttrLastUpdate);
                        if (info != null) {
                            usersInfo.Add(info);
                            if (!getAll && usersInfo.Count >= usersCount) {
                                // Stops both the entry loop and the paging loop once enough users
                                // are collected, so later pages are never requested.
                                endPage = true;
                                break;
                            }
                        }
                    }
                } else {
                    // A non-success result code ends the search with LdapException, discarding
                    // users gathered from earlier pages.
                    throw new LdapException((int)searchResponse.ResultCode, searchResponse.ErrorMessage);
                }
            } while (!endPage);


            // In OU pairing mode, every user's Guid is recomputed from the AssociationDn that
            // ConvertDnToUserGroupName derived.
            if (this.ldapSetting.AssociationMethod == LdapAssociationMethod.PairingWithOrganizationUnit && usersInfo != null && usersInfo.Count > 0) {
                // Caches one lookup per distinct OU DN, so users in the same OU cost a single
                // server round trip.
                Dictionary<string, string> _associationCache = new Dictionary<string, string>();

                foreach (var user in usersInfo) {
                    // Reset first, so users without an AssociationDn end with an empty Guid rather
                    // than a stale value.
                    user.Guid = string.Empty;
                    if (!string.IsNullOrEmpty(user.AssociationDn)) {
                        if (!_associationCache.ContainsKey(user.AssociationDn)) {
                            _associationCache[user.AssociationDn] = this.GetGuid(this.ldapSetting, user.AssociationDn);
                        }

                        user.Guid = _associationCache[user.AssociationDn];
                        if (string.IsNullOrEmpty(user.Guid)) {
                            // An OU with no readable GUID also clears the user's association name,
                            // keeping the name and the GUID consistent.
                            user.Association = string.Empty;
                        }
                    }
                }

            }

            return usersInfo;
        }

        /// <summary>
        /// Reads the attribute named by info.OrgUnitId from the single entry at targetOu, with a
        /// base-scope search limited to organizational-unit objects, over the connection's current
        /// binding.
        /// </summary>
        public virtual string GetGuid(LdapSettingInfo info, string targetOu) {
            string FILTER_OU_OBJECT_CLASS = "(|(objectClass=organizationalUnit)(objectCategory=organizationalUnit))";
            SearchRequest searchRequest = new SearchRequest(targetOu,
                                                FILTER_OU_OBJECT_CLASS,
                                                SearchScope.Base,
                                                new string[] { info.OrgUnitId });

            SearchResponse searchResponse = (SearchResponse)this.ldapConnection.SendRequest(searchRequest);
            if (searchResponse.Entries.Count > 0) {
                SearchResultEntry entry = searchResponse.Entries[0];
                // Returns the first value of the first returned attribute: a binary value as
                // hyphen-separated hex pairs, for example bytes 0x0A,0xFF become "0A-FF", and a
                // string value as it is.
                foreach (DirectoryAttribute attr in entry.Attributes.Values) {
                    if (attr[0] is byte[]) {
                        return BitConverter.ToString(attr[0] as byte[]);
                    } else if (attr[0] is string) {
                        return attr[0] as string;
                    }
                }
            }

            // Also the result when the DN is not an OU or the attribute is missing or of another
            // type.
            return String.Empty;
        }

        /// <summary>
        /// Rebinds with the administrator credentials, then looks up the entry whose user-ID
        /// attribute equals userId anywhere under BaseDN.
        /// </summary>
        public virtual string ConvertUserIdToDn(string userId) {
            try {
                this.Bind();

                // The value is escaped first, so for example with attribute uid the ID a*b gives
                // the filter (uid=a\2ab), an exact match rather than a wildcard.
                string filter = string.Format("({0}={1})", this.ldapSetting.SyncAttribUserId, EscapeFilterValue(userId));

                SearchRequest searchRequest = new SearchRequest();
                searchRequest. DistinguishedName = this.ldapSetting.BaseDN;
                searchRequest.Scope = SearchScope.Subtree;
                searchRequest.Filter = filter;

                SearchResponse searchResponse = (SearchResponse)this.ldapConnection.SendRequest(searchRequest);

                if (searchResponse.ResultCode != ResultCode.Success || searchResponse.Entries.Count <= 0) {
                    return userId;
                }

                // If several entries match, only the first DN is used.
                return searchResponse.Entries[0].DistinguishedName;

            } catch (Exception) {
                // Any bind or search failure falls back to the input ID, so callers always get a
                // string back and can't tell a failure apart from a missing user.
                return userId;
            }
        }

        protected virtual SearchRequest CreateSearchRequest(bool getAll) {
            // A non-empty SyncScope on the sync entry overrides the configured BaseDN as the
            // search root.
            string baseDn = this.syncEntry != null && !string.IsNullOrEmpty(this.syncEntry.SyncScope) ? this.syncEntry.SyncScope : this.ldapSetting.BaseDN;

            SearchRequest searchRequest = new SearchRequest();
            searchRequest.DistinguishedName = baseDn;
            searchRequest.Scope = SearchScope.Subtree;

            // build Search filter.
            string setFilterWithUserFilter = null;
            string userClassFilter = null;
            string userIdFilter = null;
            if (this.syncEntry != null) {
                switch (this.syncEntry.TargetUser) {
                    // All-user mode selects person user objects on Active Directory and
                    // inetOrgPerson entries on OpenLDAP.
                    case LdapSyncTargetUser.AllUser:
                        // Get all user
                        userClassFilter = this.ldapSetting.ServerType == LdapServerType.ActiveDirectory ?
                            //AD
                            "(&(objectCategory=person)(objectClass=user))" :
                            // OpenLDAP
                            "(objectclass=inetOrgPerson)";
                        break;
                    // On Active Directory this adds a bitwise-AND test on userAccountControl that
                    // excludes entries with flag value 2 set; OpenLDAP uses the same filter as
                    // all-user mode.
                    case LdapSyncTargetUser.ValidUser:
                        // Get all available user
                        userClassFilter = this.ldapSetting.ServerType == LdapServerType.ActiveDirectory ?
                            //AD
                            "(&(&(objectCategory=person)(objectClass=user))(!(userAccountControl:1.2.840.113556.1.4.803:=2)))" :
                            // OpenLDAP
                            "(objectclass=inetOrgPerson)";
                        break;
                    // Custom mode uses the sync entry's filter verbatim; an empty one leaves no
                    // class filter.
                    case LdapSyncTargetUser.Custom:
                        // Get target user by filter
                        if (!string.IsNullOrEmpty(this.syncEntry.SearchFilter))
                            userClassFilter = this.syncEntry.SearchFilter;
                        break;
                }
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserId)) {
                // Presence test for the user-ID attribute, written without parentheses, for
                // example uid=*.
                userIdFilter = string.Format("{0}=*", this.ldapSetting.SyncAttribUserId);
            }

            // Use only user class filter.
            if (!string.IsNullOrEmpty(userClassFilter)){
                setFilterWithUserFilter = userClassFilter;
            }

            // Add userId Filter.
            if (!string.IsNullOrEmpty(userIdFilter)) {
                if (string.IsNullOrEmpty(setFilterWithUserFilter)) {
                    setFilterWithUserFilter = userIdFilter;
                } else {
                    // Wraps the presence test in parentheses and ANDs it with the class filter,
                    // for example (objectclass=inetOrgPerson) and uid=* give
                    // (&(objectclass=inetOrgPerson)(uid=*)).
                    setFilterWithUserFilter = string.Format("(&{0}({1}))", setFilterWithUserFilter, userIdFilter);
                }
            }

            // Set search filter.
            if (!string.IsNullOrEmpty(setFilterWithUserFilter)) {
                // When neither part exists, the filter is left unset on the request.
                searchRequest.Filter = setFilterWithUserFilter;
            }


            // Attributes
            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserId)) {
                // Only attributes that have a configured name are requested, so GenerateUserInfo
                // never finds values for unconfigured fields.
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserId);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserMailAddress)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserMailAddress);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserName)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserName);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserCardNumber)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserCardNumber);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserIDNumber)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserIDNumber);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserDepartment)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserDepartment);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribIdAuthNumber)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribIdAuthNumber);
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserFolderPath)) {
                searchRequest.Attributes.Add(this.ldapSetting.SyncAttribUserFolderPath);
            }

            // The OU attribute is requested only when the association comes from a specific
            // attribute; in DN-based modes the association is parsed from the entry DN instead.
            if (this.ldapSetting.AssociationMethod == LdapAssociationMethod.UseSpecificAttribute && !string.IsNullOrEmpty(this.ldapSetting.OrgUnitAttributeName)) {
                searchRequest.Attributes.Add(this.ldapSetting.OrgUnitAttributeName);
            }

            string attrLastUpdate = this.AttrLastUpdate;

            if (this.ldapSetting.ServerType == LdapServerType.ActiveDirectory) {
                // Needed by GenerateUserInfo, which reads accountExpires only for Active
                // Directory.
                searchRequest.Attributes.Add(AttrUserAccountControl);
                searchRequest.Attributes.Add(AttrAccountExpires);
            }
            if (!string.IsNullOrEmpty(attrLastUpdate)) {
                searchRequest.Attributes.Add(attrLastUpdate);
            }

            return searchRequest;
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // The settings reference is dropped, so members that read the settings fail after
                // disposal.
                if (this.ldapSetting != null) {
                    this.ldapSetting = null;
                }

                // Null checks make a second Dispose call do nothing.
                if (this.ldapConnection != null) {
                    this.ldapConnection.Dispose();
                    this.ldapConnection = null;
                }
            }
        }



        /// <summary>
        /// Sets the auth type and credential used by the next bind. Anonymous mode clears the
        /// credential and ignores the other arguments, isAuthBasic forces Basic, and otherwise the
        /// configured authentication type is mapped.
        /// </summary>
        private void SetCredential(string userName, string password, bool isAnonymousAuth, bool isAuthBasic) {

            if (isAnonymousAuth) {
                this.ldapConnection.AuthType = AuthType.Anonymous;
                this.ldapConnection.Credential = new System.Net.NetworkCredential(string.Empty, string.Empty);
                return;
            }

            AuthType authType = AuthType.Basic;
            if (!isAuthBasic) {
                switch (this.ldapSetting.AuthenticationType) {
                    case LdapAuthenticationType.Anonymous:
                    // A configured Anonymous type still binds with Basic here, since true
                    // anonymous binding is chosen only by UseAnonymousAuth.
                    case LdapAuthenticationType.Plain:
                        authType = AuthType.Basic;
                        break;
                    case LdapAuthenticationType.DigestMd5:
                        authType = AuthType.Digest;
                        break;
                    case LdapAuthenticationType.Kerberos:
                        authType = AuthType.Kerberos;
                        break;

                    default:
                        authType = AuthType.Basic;
                        break;
                }
            }

            this.ldapConnection.AuthType = authType;

            if (this.ldapSetting.AuthenticationType == LdapAuthenticationType.Kerberos && this.ldapSetting.EncryptionType == LdapSecurityProtocolType.None) {
                // Kerberos without SSL or StartTLS turns on signing and sealing, so the traffic is
                // protected by the Kerberos session itself.
                this.ldapConnection.SessionOptions.Sealing = true;
                this.ldapConnection.SessionOptions.Signing = true;
            }


            this.ldapConnection.Credential = new System.Net.NetworkCredential(userName, password);
        }



        /// <summary>
        /// Builds a user from one entry, or returns null for an expired Active Directory account.
        /// Each attribute contributes only its first value, and a field whose attribute name is
        /// unset becomes null.
        /// </summary>
        private LdapUserBasicInfo GenerateUserInfo(SearchResultEntry result, long expire, string attrLastUpdate) {
            LdapUserBasicInfo info = new LdapUserBasicInfo();
            // 有効期限が切れているユーザーを除外
            if (this.ldapSetting.ServerType == LdapServerType.ActiveDirectory && result.Attributes.Contains(AttrAccountExpires)) {
                string accountExpires = result.Attributes[AttrAccountExpires][0] as string;
                long accExpFlag = 0L;
                // A value of 0, or one that doesn't parse, keeps the entry; only a parsed non-zero
                // expiry earlier than expire drops it.
                if (accountExpires != null && long.TryParse(accountExpires, out accExpFlag) && accExpFlag != 0L && accExpFlag < expire) {
                    return null;
                }

            }

            string attrOrgUnit = string.Empty;
            if (this.ldapSetting.AssociationMethod == LdapAssociationMethod.UseSpecificAttribute && !string.IsNullOrEmpty(this.ldapSetting.OrgUnitAttributeName)) {
                attrOrgUnit = this.ldapSetting.OrgUnitAttributeName;
            }

            info.DistinguishedName = result.DistinguishedName;

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserId)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserId)) {
                    info.UserID = result.Attributes[this.ldapSetting.SyncAttribUserId][0] as string;
                }
            } else {
                info.UserID = null;
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserMailAddress)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserMailAddress)) {
                    info.EmailAddress = result.Attributes[this.ldapSetting.SyncAttribUserMailAddress][0] as string;
                }
            } else {
                info.EmailAddress = null;
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserName)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserName)) {
                    info.UserName = result.Attributes[this.ldapSetting.SyncAttribUserName][0] as string;
                }
            } else {
                info.UserName = null;
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserCardNumber)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserCardNumber)) {
                    // An integer value is converted to its decimal text, and any other value is
                    // kept only if it is a string.
                    if (result.Attributes[this.ldapSetting.SyncAttribUserCardNumber][0] is int) {
                        info.CardNumber = result.Attributes[this.ldapSetting.SyncAttribUserCardNumber][0].ToString();
                    } else {
                        info.CardNumber = result.Attributes[this.ldapSetting.SyncAttribUserCardNumber][0] as string;
                    }
                }
            } else {
                info.CardNumber = null;
            }

            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserIDNumber)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserIDNumber)) {
                    // Unlike the other fields this uses ToString, so a non-string value still
                    // produces text.
                    info.IDNumber = result.Attributes[this.ldapSetting.SyncAttribUserIDNumber][0].ToString();
                } 
            } else {
                info.IDNumber = null;
            }

            // AssociationDn is filled only by the DN-based branch below, which is what GetUsers's
            // OU pairing reads.
            info.Association = null;
            info.AssociationDn = null;
            if (this.ldapSetting.AssociationMethod == LdapAssociationMethod.UseSpecificAttribute) {
                // DIVACE-186: Blank if orgUnit1 is not exist.
                if (!string.IsNullOrEmpty(this.ldapSetting.OrgUnitAttributeName) && result.Attributes.Contains(attrOrgUnit)) {
                    info.Association = result.Attributes[attrOrgUnit][0] as string;
                }
            } else {
                string[] orgUnitStrings = this.ConvertDnToUserGroupName(result.DistinguishedName, this.ldapSetting.OrgUnitHierarchyDepth);
                if (orgUnitStrings != null) {
                    // Element 0 is the slash-joined OU path and element 1 is the DN starting at
                    // the deepest OU kept in that path.
                    info.Association = orgUnitStrings[0];
                    info.AssociationDn = orgUnitStrings[1];
                }
            }

            info.LastUpdate = null;
            if (!string.IsNullOrEmpty(attrLastUpdate) && result.Attributes.Contains(attrLastUpdate)) {

                // A value that is not a string leaves LastUpdate null.
                info.LastUpdate = result.Attributes[attrLastUpdate][0] as string;
            }

            // Department.
            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserDepartment)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserDepartment)) {
                    info.Department = result.Attributes[this.ldapSetting.SyncAttribUserDepartment][0] as string;
                }
            } else {
                info.Department = null;
            }


            // ID authentication number.
            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribIdAuthNumber)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribIdAuthNumber)) {
                    info.IDAuthNumber = result.Attributes[this.ldapSetting.SyncAttribIdAuthNumber][0] as string;
                }
            } else {
                info.IDAuthNumber = null;
            }

            // DIVACE-468: Folder path.
            if (!string.IsNullOrEmpty(this.ldapSetting.SyncAttribUserFolderPath)) {
                if (result.Attributes.Contains(this.ldapSetting.SyncAttribUserFolderPath)) {
                    info.FolderPath = result.Attributes[this.ldapSetting.SyncAttribUserFolderPath][0] as string;
                }
            } else {
                info.FolderPath = null;
            }

            return info;
        }

        /// <summary>
        /// Splits the DN on commas and '=' and collects OU values, innermost first, then reverses
        /// them to go from the top down. Example:
        /// CN=user1,OU=Sales,OU=Tokyo,OU=Japan,DC=example,DC=com with depth 2 gives the list Japan,
        /// Tokyo, Sales and the association Japan/Tokyo.
        /// </summary>
        private string[] ConvertDnToUserGroupName(string dn, int hierarchyDepth) {
            string[] arrayResult;
            try {
                // Turns escaped slashes into plain ones, so an OU value can contain a slash.
                dn = dn.Replace("\\/", "/");
                var values = dn.Split(',');
                var list = new List<string>();
                foreach (var value in values) {
                    var subValues = value.Split('=');

                    // OUの取得
                    if (subValues[0].Equals("OU", StringComparison.OrdinalIgnoreCase)) {
                        list.Add(subValues[1]);
                    }
                }

                // A DN without any OU component has no association, and null is returned.
                if (list.Count <= 0) {
                    arrayResult = null;
                    return arrayResult;
                }

                list.Reverse();
                // A depth of zero or less keeps the whole path; a depth above the OU count keeps
                // every OU.
                string association = string.Join("/", list.Take(hierarchyDepth > 0 ? hierarchyDepth : list.Count).ToArray<string>());
                int remove_layers = 0;

                if (hierarchyDepth > 0) {
                    // Counts the OUs below the kept depth, 3 - 2 = 1 in the example, clamped to 0
                    // when the depth exceeds the count.
                    remove_layers = list.Count - hierarchyDepth;
                    if (remove_layers < 0) {
                        remove_layers = 0;
                    }
                }

                StringBuilder sb = new StringBuilder(dn);
                // Runs remove_layers + 1 times, each pass cutting everything before the next OU=
                // found from index 1. In the example the two passes leave
                // OU=Tokyo,OU=Japan,DC=example,DC=com, matching the Japan/Tokyo association.
                for (int i = 0; i <= remove_layers; i++) {
                    // The upper-cased copy makes the search case-insensitive, and the positions
                    // match the original because the builder text itself is left unchanged.
                    int findPos = (sb.ToString().ToUpper().IndexOf("OU=", 1));
                    sb.Remove(0, findPos);
                }

                arrayResult = new string[] { association, sb.ToString() };

            } catch (Exception) {
                // Any exception, such as an OU component without '=' or a missing OU= for Remove,
                // yields null, which GenerateUserInfo treats as no association.
                arrayResult = null;
            }

            return arrayResult;
        }

        /// <summary>
        /// Escapes the characters that are special in LDAP search filters as a backslash followed
        /// by two hex digits, for example a(b becomes a\28b; null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value) {
            if (string.IsNullOrEmpty(value)) {
                return value;
            }

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value) {
                switch (c) {
                    case '\\':
                        sb.Append("\\5c");
                        break;
                    case '*':
                        sb.Append("\\2a");
                        break;
                    case '(':
                        sb.Append("\\28");
                        break;
                    case ')':
                        sb.Append("\\29");
                        break;
                    case '\0':
                        sb.Append("\\00");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }


    }
}
