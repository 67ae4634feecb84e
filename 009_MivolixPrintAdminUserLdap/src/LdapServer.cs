/*
 * Connects to a directory server through LdapClient to test a configuration or fetch its users,
 * and turns failures into statuses or exceptions. Each public entry point rejects a null setting,
 * opens a client in a using block, calls Bind before GetUsers, and disposes the client on every
 * exit path. TestConnection records failures as a status and message in an
 * LdapTestConnectionResult instead of throwing them. GetAllLdapUsers and GetLdapUsers wrap
 * LdapException in LdapServerException and other errors in LdapServerUnknownException.
 * ReplaceFilter builds the user-facing text for non-LDAP errors, swapping a parenthesized span in
 * an ArgumentException message for the search filter the sync entry selects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.DirectoryServices.Protocols;
using System.Net.NetworkInformation;
using Mivolix.PrintAdmin.LdapServer;
using Mivolix.PrintAdmin.LdapServer.Internal;
using Mivolix.PrintAdmin.Common.Exception;
using Mivolix.PrintAdmin.User.Ldap.Models;
using Mivolix.PrintAdmin.User.Ldap.Exception;
using Mivolix.PrintAdmin.User.Ldap.Internal;

namespace Mivolix.PrintAdmin.User.Ldap
{
    /// <summary>
    /// Class for dealing with LDAP Server
    /// </summary>
    public class LdapServer
    {
        // On Ldap connection, unreached host case - holding off for a certain interval improved its performance as compared to quick LDAP_TIMEOUT 3 minutes for Windows.
        private static readonly TimeSpan TestConnectTimeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Filters that ReplaceFilter substitutes into error messages; the valid-user variant is
        /// the Active Directory all-user filter with an added negated userAccountControl clause.
        /// </summary>
        public const string SearchFilterAdValidUser = "(&(&(objectCategory=person)(objectClass=user))(!(userAccountControl:1.2.840.113556.1.4.803:=2)))";
        public const string SearchFilterAdAllUser = "(&(objectCategory=person)(objectClass=user))";
        public const string SearchFilterLdapAllUser = "(objectclass=inetOrgPerson)";

        /// <summary>
        /// LDAP result code grouped with the other authentication-related codes in TestConnection
        /// to report an authentication failure.
        /// </summary>
        private const int ErrCodeInvalidCredentials = 49;
        private const int LdapSettingId = 0;

        /// <summary>
        ///  Tests a LDAP connection using some LDAP server
        /// </summary>        
        /// <param name="ldapSetting"> LDAP Setting entity</param>
        /// <param name="recordsCount"> Count the number of records for display</param>
        /// <param name="syncEntry"> LDAP Setting entity Detail</param>        
        /// <returns>Returns a LdapTestConnectionResult with all the information.</returns>
        public static LdapTestConnectionResult TestConnection(LdapSettingInfo ldapSetting, int recordsCount, LdapSettingInfoDetail syncEntry = null)
        {
            // Checked outside the try block, so this exception reaches the caller directly instead
            // of becoming a status.
            if(ldapSetting == null)
            {
                throw new PrintAdminArgumentException();
            }

            LdapTestConnectionResult result = new LdapTestConnectionResult();

            try
            {
                // Passes the fixed TestConnectTimeout instead of the setting's own TimeOut.
                using (LdapClient client = new LdapClient(ldapSetting, TestConnectTimeout, syncEntry))
                {
                    // Bind must run before GetUsers; if it throws, Success is never set and the
                    // catch blocks decide the status.
                    client.Bind();
                    result.UsersInfo = client.GetUsers(false, recordsCount);

                    result.ConnectionStatus = Models.LdapConnectionStatus.Success;
                }
            }
            catch (LdapException ex)
            {
                // Authentication-related codes map to LdapAuthenticationFailed and every other
                // LDAP code to LdapConnectionFailed; in both cases the raw exception message
                // becomes Details unchanged.
                if (ex.ErrorCode == 7   // LDAP_AUTH_METHOD_NOT_SUPPORTED
                    || ex.ErrorCode == 48   // LDAP_INAPPROPRIATE_AUTH
                    || ex.ErrorCode == 8    // LDAP_STRONG_AUTH_REQUIRED
                    || ex.ErrorCode == ErrCodeInvalidCredentials)
                {
                    result.ConnectionStatus = Models.LdapConnectionStatus.LdapAuthenticationFailed;
                }
                else
                {
                    result.ConnectionStatus = Models.LdapConnectionStatus.LdapConnectionFailed;
                }

                String message = ex.Message;
                result.Details = message;
            }
            catch (System.Exception ex)
            {
                // Non-LDAP errors go through ReplaceFilter with testFlg true, so a message without
                // a replaceable filter becomes the could-not-get-users text rather than the
                // connection-failure text.
                result.ConnectionStatus = Models.LdapConnectionStatus.LdapServerUnknownState;
                result.Details = ReplaceFilter(ex, ldapSetting, syncEntry, true);
            }

            return result;
        }

        /// <summary>
        /// Gets all the users of an LDAP server, wether they are valid or not.
        /// </summary>
        /// <returns>List with all the users found.</returns>
        public static IList<LdapUserBasicInfo> GetAllLdapUsers(LdapSettingInfo ldapSetting, LdapSettingInfoDetail syncEntry = null)
        {
            if(ldapSetting == null)
            {
                throw new PrintAdminArgumentException();
            }

            try
            {
                // A null timeout is passed here, unlike the other two entry points.
                using (LdapClient client = new LdapClient(ldapSetting, null, syncEntry))
                {
                    client.Bind();
                    // The same GetUsers(true, 1) call that GetLdapUsers makes when RecordsCount is
                    // 0.
                    IList<LdapUserBasicInfo> users = client.GetUsers(true, 1);
                    return users;
                }
            }
            catch (LdapException ex)
            {
                throw new LdapServerException(ex.Message, ex);
            }
            catch (LdapServerUnknownException ex)
            {
                // Caught ahead of the general handler so an LdapServerUnknownException raised
                // inside is rethrown instead of being wrapped a second time.
                throw ex;
            }
            catch (System.Exception ex)
            {
                // ReplaceFilter runs with testFlg false, so an unmatched message becomes the
                // generic connection-failure text.
                throw new LdapServerUnknownException(ReplaceFilter(ex, ldapSetting, syncEntry), ex);
            }
        }

        /// <summary>
        /// Gets the users of an LDAP server, according to the sync settings of LdapSetting.
        /// </summary>
        /// <returns>List with all the LDAP users.</returns>
        public static IList<LdapUserBasicInfo> GetLdapUsers(LdapSettingInfo ldapSetting, LdapSettingInfoDetail syncEntry = null)
        {
            if (ldapSetting == null)
            {
                throw new PrintAdminArgumentException();
            }

            // Written only if Log.setLogger or Log.getLogger has already created the logger;
            // otherwise Log.Info does nothing.
            Log.Info("Do Bind");

            try
            {
                // Uses the setting's own nullable TimeOut.
                using (LdapClient client = new LdapClient(ldapSetting, ldapSetting.TimeOut, syncEntry))
                {
                    client.Bind();

                    IList<LdapUserBasicInfo> users = null;

                    // A RecordsCount of 0 selects the GetUsers(true, 1) call; any other value,
                    // including a negative one, is passed through as the record count.
                    if (ldapSetting.RecordsCount != 0)
                    {
                        users = client.GetUsers(false, ldapSetting.RecordsCount);
                    }
                    else
                    {
                        users = client.GetUsers(true, 1);
                    }
                    return users;
                }
            }
            catch (LdapException ex)
            {
                Log.Error(String.Format("Ldap Exceprion ERRORCode : {0} Message : {1}", ex.ErrorCode.ToString(), ex.Message));
                throw new LdapServerException(ex.Message, ex);
            }
            catch (LdapServerUnknownException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new LdapServerUnknownException(ReplaceFilter(ex, ldapSetting, syncEntry), ex);
            }
        }
        /// <summary>
        /// Builds the user-facing message for a non-LDAP exception. An empty message gives the
        /// connection-failure text. For an ArgumentException whose message has a '(' before a later
        /// ')', the span from the first '(' to the last ')' is replaced by the filter chosen from
        /// syncEntry.TargetUser and ServerType, and that edited message is returned; every other
        /// case returns a fixed text chosen by testFlg.
        /// </summary>
        private static String ReplaceFilter(System.Exception ex, LdapSettingInfo ldapSetting, LdapSettingInfoDetail syncEntry, bool testFlg = false)
        {
            String msg = ex.Message;
            if (String.IsNullOrEmpty(msg))
            {
                return "LDAPサーバーへの接続に失敗しました。\r\nLDAPサーバーの設定を確認してください。";
            }

            bool replaceFilterFlg = false;
            if (ex is ArgumentException)
            {
                // Example: for "bad filter (x=1) given", startIndex is 11 and endIndex 15, so 5
                // characters are removed and the chosen filter is inserted at 11; using the last
                // ')' also swallows nested parentheses.
                int startIndex = msg.IndexOf("(");
                if (startIndex >= 0)
                {
                    int endIndex = msg.LastIndexOf(")");
                    if(startIndex < endIndex)
                    {
                        // Stays empty when syncEntry is null, when a Custom entry has no
                        // SearchFilter, or when TargetUser matches no case; the parenthesized span
                        // is then simply removed.
                        string strInput = string.Empty;
                        if (syncEntry != null)
                        {
                            switch (syncEntry.TargetUser)
                            {
                                case LdapSyncTargetUser.AllUser:
                                    if (ldapSetting.ServerType == LdapServerType.ActiveDirectory)
                                    {
                                        strInput = SearchFilterAdAllUser;
                                    }
                                    else
                                    {
                                        strInput = SearchFilterLdapAllUser;
                                    }
                                    break;
                                // For servers that are not Active Directory, ValidUser uses the
                                // same inetOrgPerson filter as AllUser.
                                case LdapSyncTargetUser.ValidUser:
                                    if (ldapSetting.ServerType == LdapServerType.ActiveDirectory)
                                    {
                                        strInput = SearchFilterAdValidUser;
                                    }
                                    else
                                    {
                                        strInput = SearchFilterLdapAllUser;
                                    }
                                    break;
                                case LdapSyncTargetUser.Custom:
                                    if (!String.IsNullOrEmpty(syncEntry.SearchFilter))
                                    {
                                        strInput = syncEntry.SearchFilter;
                                    }
                                    break;
                            }
                        }
                        var builder = new StringBuilder(msg);
                        builder.Remove(startIndex, endIndex - startIndex + 1);
                        builder.Insert(startIndex, strInput);
                        msg = builder.ToString();
                        replaceFilterFlg = true; 
                    }
                }
            }

            // Once a filter has been substituted, the edited message is returned whatever testFlg
            // is.
            if (replaceFilterFlg)
            {
                return msg;
            }

            if (testFlg)
            {
                return "ユーザーを取得できませんでした。設定を確認してください。";
            }

            return "LDAPサーバーへの接続に失敗しました。\r\nLDAPサーバーの設定を確認してください。";
        }
    }
}
