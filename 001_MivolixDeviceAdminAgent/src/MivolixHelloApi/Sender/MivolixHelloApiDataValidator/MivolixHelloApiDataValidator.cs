/*
 * Selects and defines the lists of required settings. CreateValidator parses the platform version
 * string and branches on the device category and the major version, and for Mfp also on the first
 * digit of the minor part. It returns one of four validators derived from
 * MivolixHelloApiDataValidatorBase. Each validator overrides only GetCheckList, returning dotted
 * property paths such as "NetworkSettings.Basic.PrimaryDNS" into the Configure settings classes,
 * where [0] picks the first list element; resolving and checking those paths is the base class's
 * job. Every unsupported combination, and every exception along the way, ends as
 * MivolixHelloApiNotSupportedException.
 */
using System;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.MivolixHelloApiDataValidator
{
    /// <summary>
    /// Stateless factory; each call builds a new validator, so no instance is shared between
    /// callers.
    /// </summary>
    public static class MivolixHelloApiDataValidatorFactory
    {
        /// <summary>
        /// Picks the required-settings validator from the device category and the interface version
        /// string. Every failure ends as MivolixHelloApiNotSupportedException, including a version
        /// string that System.Version cannot parse.
        /// </summary>
        public static MivolixHelloApiDataValidatorBase CreateValidator(string platformVersion, DeviceCategoryType category)
        {
            try
            {
                // System.Version needs two to four numeric parts: "2.10" gives Major 2 and Minor
                // 10, while "2" or "v2.0" throws here and is turned into the not-supported
                // exception below.
                var ver = new Version(platformVersion);
                // The accepted major version depends on the category: 2 for Sfp and Scanner, 1 for
                // Mfp.
                switch (category)
                {
                    case DeviceCategoryType.Sfp:
                        {
                            // The minor part is ignored here, so "2.0" and "2.99" both give
                            // ValidatorForSfpV2, while "3.0" reaches the throw.
                            if (ver.Major == 2) // API Version 2.xx
                            {
                                return new ValidatorForSfpV2();
                            }
                            else
                            {
                                throw new MivolixHelloApiNotSupportedException();
                            }
                        }
                    // Mfp is the only category that splits on the minor number. "1.0", "1.00"
                    // and "1.05" give V1, and "1.1" or "1.25" give V2.
                    case DeviceCategoryType.Mfp:
                        {
                            // Only major 1 is accepted for Mfp, so "2.0" is rejected even though
                            // the other categories require 2.
                            if (ver.Major == 1) // API Version 1.xx
                            {
                                // Version("1.05") has Minor 5, so the minor part's first digit
                                // decides: a leading zero selects V1.
                                if (platformVersion.Split('.')[1].StartsWith("0")) // API Version 1.0x
                                {
                                    // Split('.')[1] always exists here because the Version
                                    // constructor already demanded a minor part; with "1.0.5" that
                                    // part is "0", so V1 is chosen and the build number plays no
                                    // role.
                                    return new ValidatorForMfpV1();
                                }
                                else // API Version 1.1x or later
                                {
                                    // The choice reads the text, not Version.Minor: "1.10" and
                                    // "1.010" both have Minor 10, yet the first gives V2 and the
                                    // second gives V1.
                                    return new ValidatorForMfpV2();
                                }
                            }
                            else
                            {
                                // Mfp with any other major, such as "0.9" or "2.0", is
                                // unsupported.
                                throw new MivolixHelloApiNotSupportedException();
                            }
                        }
                    case DeviceCategoryType.Scanner:
                        {
                            // Same rule as Sfp: any 2.x version gives ValidatorForScannerV2.
                            if (ver.Major == 2) // API Version 2.xx
                            {
                                return new ValidatorForScannerV2();
                            }
                            else
                            {
                                throw new MivolixHelloApiNotSupportedException();
                            }
                        }
                    // Any other category value, including one cast from an undefined number, is
                    // rejected.
                    default:
                        throw new MivolixHelloApiNotSupportedException();
                }
            }
            catch (System.Exception)
            {
                // Catches everything, including the not-supported exceptions thrown inside the
                // try, and throws a fresh one, so the caller never sees the original exception,
                // its message or its stack.
                throw new MivolixHelloApiNotSupportedException();
            }
        }
    }

    /// <summary>
    /// Bコードを送信するときの必須項目チェック MFP v1.x
    /// バリデータは可変長(リストに含まれているものだけ取り出して必須かをチェックする)
    ///  MivolixHelloApiデータ側には項目を特定するのに必要な識別子(「UseBonjour」とか)がないため固定長にできない
    /// </summary>
    public class ValidatorForMfpV1 : MivolixHelloApiDataValidatorBase
    {
        /// <summary>
        /// The paths spell the settings classes' property names exactly and nothing ties them
        /// together at compile time, so renaming a property needs the same rename in these strings.
        /// </summary>
        protected override IEnumerable<string> GetCheckList()
        {
            // 22 paths: the first access-control user's name and password plus the basic mode,
            // both DNS servers, eight email server fields, the two operation-timeout fields, five
            // fields of the first server entry and two connection flags; later list entries are
            // not required.
            return new List<string>()
            {
                    "AccessControlSettings.AccessControlBasic",
                    "AccessControlSettings.AccessControlUserSetting[0].UserName",
                    "AccessControlSettings.AccessControlUserSetting[0].Password",
                    "NetworkSettings.Basic.PrimaryDNS",
                    "NetworkSettings.Basic.SecondaryDNS",
                    "NetworkSettings.EmailServer.AuthMethod",
                    "NetworkSettings.EmailServer.AuthAccount",
                    "NetworkSettings.EmailServer.AuthPassword",
                    "NetworkSettings.EmailServer.SenderAddr",
                    "NetworkSettings.EmailServer.SMTPServerAddr",
                    "NetworkSettings.EmailServer.SMTPServerPort",
                    "NetworkSettings.EmailServer.SMTPSecureConnect",
                    "NetworkSettings.EmailServer.EnableCertValidate",
                    "SystemSettings.ControlPanel.OperationTimeoutSet",
                    "SystemSettings.ControlPanel.OperationTimeout",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].InitialWebPageURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].RepresentativeWebPageURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].AccessToken",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationTimeout",
                    "OpenPlatformSettings.ServerConnection.VerifyCertForBrowser",
                    "OpenPlatformSettings.ServerConnection.EnableQuotaManagement",
            };
        }
    }

    /// <summary>
    /// Bコードを送信するときの必須項目チェック MFP v2.x
    /// バリデータは可変長(リストに含まれているものだけ取り出して必須かをチェックする)
    ///  MivolixHelloApiデータ側には項目を特定するのに必要な識別子(「UseBonjour」とか)がないため固定長にできない
    /// </summary>
    public class ValidatorForMfpV2 : MivolixHelloApiDataValidatorBase
    {
        /// <summary>
        /// Same as the MFP v1 list plus ServerConnection.PlatformVersion, making 23 paths.
        /// </summary>
        protected override IEnumerable<string> GetCheckList()
        {
            return new List<string>()
            {
                    "AccessControlSettings.AccessControlBasic",
                    "AccessControlSettings.AccessControlUserSetting[0].UserName",
                    "AccessControlSettings.AccessControlUserSetting[0].Password",
                    "NetworkSettings.Basic.PrimaryDNS",
                    "NetworkSettings.Basic.SecondaryDNS",
                    "NetworkSettings.EmailServer.AuthMethod",
                    "NetworkSettings.EmailServer.AuthAccount",
                    "NetworkSettings.EmailServer.AuthPassword",
                    "NetworkSettings.EmailServer.SenderAddr",
                    "NetworkSettings.EmailServer.SMTPServerAddr",
                    "NetworkSettings.EmailServer.SMTPServerPort",
                    "NetworkSettings.EmailServer.SMTPSecureConnect",
                    "NetworkSettings.EmailServer.EnableCertValidate",
                    "SystemSettings.ControlPanel.OperationTimeoutSet",
                    "SystemSettings.ControlPanel.OperationTimeout",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].InitialWebPageURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].RepresentativeWebPageURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].AccessToken",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationTimeout",
                    "OpenPlatformSettings.ServerConnection.VerifyCertForBrowser",
                    "OpenPlatformSettings.ServerConnection.EnableQuotaManagement",
                    "OpenPlatformSettings.ServerConnection.PlatformVersion",
            };
        }
    }

    /// <summary>
    /// Bコードを送信するときの必須項目チェック ドキュメント系スキャナー v2.x
    /// バリデータは可変長(リストに含まれているものだけ取り出して必須かをチェックする)
    ///  MivolixHelloApiデータ側には項目を特定するのに必要な識別子(「UseBonjour」とか)がないため固定長にできない
    /// </summary>
    public class ValidatorForScannerV2 : MivolixHelloApiDataValidatorBase
    {
        /// <summary>
        /// 14 paths: compared with the MFP lists it leaves out the email server, both page URLs and
        /// the browser and quota flags, and adds native screen authentication and
        /// DocumentCapturePro fields.
        /// </summary>
        protected override IEnumerable<string> GetCheckList()
        {
            // UserIDAuth and IDNumberAuth are non-nullable ints in NativeScreenAuth, so whenever
            // NativeScreenAuth exists they hold a value, 0 if never set.
            return new List<string>()
            {
                    "AccessControlSettings.AccessControlBasic",
                    "AccessControlSettings.AccessControlUserSetting[0].UserName",
                    "AccessControlSettings.AccessControlUserSetting[0].Password",
                    "NetworkSettings.Basic.PrimaryDNS",
                    "NetworkSettings.Basic.SecondaryDNS",
                    "SystemSettings.ControlPanel.OperationTimeoutSet",
                    "SystemSettings.ControlPanel.OperationTimeout",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].AccessToken",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationTimeout",
                    "OpenPlatformSettings.NativeScreenAuth.UserIDAuth",
                    "OpenPlatformSettings.NativeScreenAuth.IDNumberAuth",
                    "Services.DocumentCapturePro.DCPAuth",
                    "Services.DocumentCapturePro.ServerAddr",
            };
        }
    }

    /// <summary>
    /// Bコードを送信するときの必須項目チェック テープ印刷 v2.x
    /// バリデータは可変長(リストに含まれているものだけ取り出して必須かをチェックする)
    ///  MivolixHelloApiデータ側には項目を特定するのに必要な識別子(「UseBonjour」とか)がないため固定長にできない
    /// </summary>
    public class ValidatorForSfpV2 : MivolixHelloApiDataValidatorBase
    {
        /// <summary>
        /// 12 paths: the scanner list without its two Services.DocumentCapturePro entries.
        /// </summary>
        protected override IEnumerable<string> GetCheckList()
        {
            // No Services paths appear here, so nothing under Services is checked for Sfp.
            return new List<string>()
            {
                    "AccessControlSettings.AccessControlBasic",
                    "AccessControlSettings.AccessControlUserSetting[0].UserName",
                    "AccessControlSettings.AccessControlUserSetting[0].Password",
                    "NetworkSettings.Basic.PrimaryDNS",
                    "NetworkSettings.Basic.SecondaryDNS",
                    "SystemSettings.ControlPanel.OperationTimeoutSet",
                    "SystemSettings.ControlPanel.OperationTimeout",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].AccessToken",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationURL",
                    "OpenPlatformSettings.ServerConnection.ServerSettings[0].NotificationTimeout",
                    "OpenPlatformSettings.NativeScreenAuth.UserIDAuth",
                    "OpenPlatformSettings.NativeScreenAuth.IDNumberAuth",
            };
        }
    }
}
