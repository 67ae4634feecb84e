/*
 * Runs LdapServer and LdapClient against the slapd shared by the "slapd" collection, whose entries
 * sit under Tokyo, Osaka and AD branches of the base DN. Setting builds a plain admin bind to the
 * fixture's port, maps uid, cn, mail, employeeNumber and departmentNumber onto the user fields,
 * and pairs users with their organization unit. Each test changes one field of it and passes an
 * Entry that picks the target users, an optional filter and an optional search scope. LdapServer
 * turns bind failures into LdapServerException or a status value, while LdapClient lets the raw
 * LdapException through.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;
using Mivolix.PrintAdmin.User.Ldap;
using Mivolix.PrintAdmin.User.Ldap.Exception;
using Mivolix.PrintAdmin.User.Ldap.Internal;
using Mivolix.PrintAdmin.User.Ldap.Models;
using Xunit;

namespace Ldap.Tests
{
	/// <summary>
	/// Joins the collection whose fixture starts one slapd for all its tests; xUnit runs the tests
	/// of one collection one at a time.
	/// </summary>
	[Collection("slapd")]
	public class LdapServerTests
	{
		private readonly SlapdFixture slapd;

		public LdapServerTests(SlapdFixture slapd)
		{
			this.slapd = slapd;
		}

		private LdapSettingInfo Setting(string baseDn = SlapdFixture.BaseDn, LdapServerType type = LdapServerType.OpenLdap)
		{
			return new LdapSettingInfo {
				ServerType = type,
				HostName = "127.0.0.1",
				Port = slapd.Port,
				EncryptionType = LdapSecurityProtocolType.None,
				AuthenticationType = LdapAuthenticationType.Plain,
				BaseDN = baseDn,
				AdministratorDN = SlapdFixture.AdminDn,
				LdapAccountPassword = SlapdFixture.AdminPassword,
				SyncAttribUserId = "uid",
				SyncAttribUserName = "cn",
				SyncAttribUserMailAddress = "mail",
				SyncAttribUserIDNumber = "employeeNumber",
				SyncAttribUserDepartment = "departmentNumber",
				AssociationMethod = LdapAssociationMethod.PairingWithOrganizationUnit,
				OrgUnitId = "objectGUID",
				TimeOut = TimeSpan.FromSeconds(10),
			};
		}

		/// <summary>
		/// The tests give a filter only with the Custom target, and a scope DN to narrow the search
		/// to one subtree.
		/// </summary>
		private static LdapSettingInfoDetail Entry(LdapSyncTargetUser target, string filter = null, string scope = null)
		{
			return new LdapSettingInfoDetail { TargetUser = target, SearchFilter = filter, SyncScope = scope };
		}

		/// <summary>
		/// Builds the dash-separated hex form that OU GUIDs come back in, varying the second group.
		/// For example, Guid(2) gives "FF-02-02-03-...-0F"; only a single-digit ou keeps every
		/// group two digits long.
		/// </summary>
		private static string Guid(int ou)
		{
			return "FF-0" + ou + "-02-03-04-05-06-07-08-09-0A-0B-0C-0D-0E-0F";
		}

		[Fact]
		public void GetLdapUsers_MapsAttributesAndOuOfEachUser()
		{
			var users = LdapServer.GetLdapUsers(Setting("ou=Tokyo," + SlapdFixture.BaseDn), Entry(LdapSyncTargetUser.AllUser));

			Assert.Equal(new[] { "alice", "bob", "carol" }, users.Select(u => u.UserID).OrderBy(u => u));
			var alice = users.Single(u => u.UserID == "alice");
			Assert.Equal("uid=alice,ou=Sales,ou=Tokyo,dc=example,dc=test", alice.DistinguishedName);
			Assert.Equal("Alice Sato", alice.UserName);
			Assert.Equal("alice@example.test", alice.EmailAddress);
			Assert.Equal("1001", alice.IDNumber);
			Assert.Equal("Sales", alice.Department);
			// Association joins the OU names from the top down, Tokyo then Sales. AssociationDn
			// and Guid belong to alice's parent OU, ou=Sales.
			Assert.Equal("Tokyo/Sales", alice.Association);
			Assert.Equal("ou=Sales,ou=Tokyo,dc=example,dc=test", alice.AssociationDn);
			Assert.Equal(Guid(2), alice.Guid);
			Assert.False(string.IsNullOrEmpty(alice.LastUpdate));  // entryCSN
		}

		[Fact]
		public void GetLdapUsers_OuDepthOne_KeepsTopOu()
		{
			var setting = Setting("ou=Tokyo," + SlapdFixture.BaseDn);
			// Depth 1 cuts the OU path after its first level, so association, DN and Guid all come
			// from ou=Tokyo.
			setting.OrgUnitHierarchyDepth = 1;

			var carol = LdapServer.GetLdapUsers(setting, Entry(LdapSyncTargetUser.AllUser)).Single(u => u.UserID == "carol");

			Assert.Equal("Tokyo", carol.Association);
			Assert.Equal("ou=Tokyo,dc=example,dc=test", carol.AssociationDn);
			Assert.Equal(Guid(1), carol.Guid);
		}

		[Fact]
		public void GetLdapUsers_SpecificAttribute_TakesAssociationFromIt()
		{
			var setting = Setting("ou=Osaka," + SlapdFixture.BaseDn);
			// With UseSpecificAttribute the association is read from the departmentNumber value.
			// No OU entry is looked up, so AssociationDn and Guid stay null.
			setting.AssociationMethod = LdapAssociationMethod.UseSpecificAttribute;
			setting.OrgUnitAttributeName = "departmentNumber";

			var dave = LdapServer.GetLdapUsers(setting, Entry(LdapSyncTargetUser.AllUser)).Single();

			Assert.Equal("Osaka", dave.Association);
			Assert.Null(dave.AssociationDn);
			Assert.Null(dave.Guid);
		}

		[Fact]
		public void GetLdapUsers_RecordsCount_StopsThere()
		{
			var setting = Setting();
			// RecordsCount caps the result even though the whole base holds 48 users, as the
			// paging test below shows.
			setting.RecordsCount = 7;

			Assert.Equal(7, LdapServer.GetLdapUsers(setting, Entry(LdapSyncTargetUser.AllUser)).Count);
		}

		[Fact]
		public void GetLdapUsers_SyncEntryFilterAndScope()
		{
			// The Custom target applies the given filter. A scope DN with AllUser limits the
			// search to that subtree, which holds only dave.
			var users = LdapServer.GetLdapUsers(Setting(), Entry(LdapSyncTargetUser.Custom, "(departmentNumber=Sales)"));
			var osaka = LdapServer.GetLdapUsers(Setting(), Entry(LdapSyncTargetUser.AllUser, scope: "ou=Osaka," + SlapdFixture.BaseDn));

			Assert.Equal(new[] { "alice", "bob" }, users.Select(u => u.UserID).OrderBy(u => u));
			Assert.Equal(new[] { "dave" }, osaka.Select(u => u.UserID));
		}

		[Fact]
		public void GetLdapUsers_ActiveDirectory_DropsDisabledAndExpiredAccounts()
		{
			// In ActiveDirectory mode the ValidUser target leaves out addisabled but keeps
			// adfuture and advalid; AllUser returns all three.
			var setting = Setting("ou=AD," + SlapdFixture.BaseDn, LdapServerType.ActiveDirectory);

			var valid = LdapServer.GetLdapUsers(setting, Entry(LdapSyncTargetUser.ValidUser));
			var all = LdapServer.GetLdapUsers(setting, Entry(LdapSyncTargetUser.AllUser));

			Assert.Equal(new[] { "adfuture", "advalid" }, valid.Select(u => u.UserID).OrderBy(u => u));
			Assert.Equal(new[] { "addisabled", "adfuture", "advalid" }, all.Select(u => u.UserID).OrderBy(u => u));
			Assert.All(valid, u => Assert.Equal("20240102030405Z", u.LastUpdate));
		}

		[Fact]
		public void GetAllLdapUsers_ReadsPastOnePage()
		{
			// The 48 users span more than one page, and the Distinct check fails if a page is read
			// twice.
			var users = LdapServer.GetAllLdapUsers(Setting(), Entry(LdapSyncTargetUser.AllUser));

			Assert.Equal(48, users.Count);
			Assert.Equal(48, users.Select(u => u.DistinguishedName).Distinct().Count());
		}

		[Fact]
		public void GetLdapUsers_WrongPassword_ThrowsLdapServerException()
		{
			var setting = Setting();
			setting.LdapAccountPassword = "wrong";

			var ex = Assert.Throws<LdapServerException>(() => LdapServer.GetLdapUsers(setting, Entry(LdapSyncTargetUser.AllUser)));
			// LDAP result code 49 is invalidCredentials; LdapServer keeps the LdapException as the
			// inner exception.
			Assert.Equal(49, ((LdapException)ex.InnerException).ErrorCode);
		}

		[Fact]
		public void TestConnection_ReturnsFirstUsers()
		{
			// The 5 caps how many users come back with a successful status.
			var result = LdapServer.TestConnection(Setting(), 5, Entry(LdapSyncTargetUser.AllUser));

			Assert.Equal(LdapConnectionStatus.Success, result.ConnectionStatus);
			Assert.Equal(5, result.UsersInfo.Count);
		}

		[Fact]
		public void TestConnection_WrongPassword_IsAuthenticationFailed()
		{
			var setting = Setting();
			setting.LdapAccountPassword = "wrong";

			// Without an Entry only the status is checked; a bad password maps to
			// LdapAuthenticationFailed instead of throwing.
			Assert.Equal(LdapConnectionStatus.LdapAuthenticationFailed, LdapServer.TestConnection(setting, 5).ConnectionStatus);
		}

		[Fact]
		public void TestConnection_ClosedPort_IsConnectionFailed()
		{
			var setting = Setting();
			// FreePort hands back a port it has just released, so nothing listens on it and the
			// connect fails.
			setting.Port = SlapdFixture.FreePort();

			Assert.Equal(LdapConnectionStatus.LdapConnectionFailed, LdapServer.TestConnection(setting, 5).ConnectionStatus);
		}

		[Fact]
		public void TestConnection_Ldaps()
		{
			var setting = Setting();
			setting.Port = slapd.SslPort;
			// The server certificate is checked against the CA file the fixture put in
			// LDAPTLS_CACERT.
			setting.EncryptionType = LdapSecurityProtocolType.Ssl;

			var result = LdapServer.TestConnection(setting, 5, Entry(LdapSyncTargetUser.AllUser));

			Assert.Equal(LdapConnectionStatus.Success, result.ConnectionStatus);
			Assert.Equal(5, result.UsersInfo.Count);
		}

		[Fact]
		public void TestConnection_StartTls()
		{
			var setting = Setting();
			// StartTls upgrades the connection on the plain port, so Port stays slapd.Port.
			setting.EncryptionType = LdapSecurityProtocolType.StartTls;

			var result = LdapServer.TestConnection(setting, 5, Entry(LdapSyncTargetUser.AllUser));

			Assert.Equal(LdapConnectionStatus.Success, result.ConnectionStatus);
		}

		[Fact]
		public void Client_Bind_ChecksUserPassword()
		{
			using (var client = new LdapClient(Setting()))
			{
				client.Bind("uid=alice,ou=Sales,ou=Tokyo,dc=example,dc=test", "alicepw");
				// Unlike LdapServer, LdapClient.Bind throws the LdapException itself.
				var ex = Assert.Throws<LdapException>(() => client.Bind("uid=alice,ou=Sales,ou=Tokyo,dc=example,dc=test", "bad"));
				Assert.Equal(49, ex.ErrorCode);
			}
		}

		[Fact]
		public void Client_AnonymousBind_ReadsUsers()
		{
			var setting = Setting("ou=Osaka," + SlapdFixture.BaseDn);
			setting.UseAnonymousAuth = true;
			setting.AdministratorDN = null;

			using (var client = new LdapClient(setting))
			{
				client.Bind();
				Assert.Equal("dave", client.GetUsers(true, 1).Single().UserID);
			}
		}

		[Fact]
		public void Client_ConvertUserIdToDn()
		{
			using (var client = new LdapClient(Setting()))
			{
				Assert.Equal("uid=bob,ou=Sales,ou=Tokyo,dc=example,dc=test", client.ConvertUserIdToDn("bob"));
				// A user ID that matches no entry comes back unchanged, wildcard included.
				Assert.Equal("nobody*", client.ConvertUserIdToDn("nobody*"));
			}
		}

		[Fact]
		public void Client_GetGuid_FormatsBinaryId()
		{
			using (var client = new LdapClient(Setting()))
			{
				client.Bind();
				// GetGuid reads the binary id of the given OU and formats it the same way as the
				// Guid helper.
				Assert.Equal(Guid(4), client.GetGuid(Setting(), "ou=Osaka,dc=example,dc=test"));
			}
		}
	}
}
