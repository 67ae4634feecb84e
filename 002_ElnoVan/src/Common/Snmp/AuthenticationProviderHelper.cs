/*
 * Checks and stamps SNMP message authentication digests through an IAuthenticationProvider. Both
 * methods skip the work when the provider is a DefaultAuthenticationProvider or the header's
 * security level lacks the Authentication flag: VerifyHash then reports success and ComputeHash
 * leaves the parameters untouched. Otherwise ComputeHash prepares the scope data through
 * PrivacyProviderHelper and writes the digest into the security parameters. VerifyHash recomputes
 * the digest over the same fields and compares it with the received one.
 */
using System;

namespace ElnoVan.Common.Snmp
{
    internal static class AuthenticationProviderHelper
    {
        public static bool VerifyHash(IAuthenticationProvider authen, VersionCode version, Header header, SecurityParameters parameters, ISnmpData scopeBytes, IPrivacyProvider privacy)
        {
            if (authen == null)
                throw new ArgumentNullException("authen");
            if (header == null)
                throw new ArgumentNullException("header");
            if (parameters == null)
                throw new ArgumentNullException("parameters");
            if (scopeBytes == null)
                throw new ArgumentNullException("scopeBytes");
            if (privacy == null)
                throw new ArgumentNullException("privacy");
            // Any null argument has already thrown above, so these early exits are reached only
            // with complete input.
            if (authen is DefaultAuthenticationProvider)
                return true;
            if ((header.SecurityLevel & Levels.Authentication) != Levels.Authentication)
                return true;

            // The digest is computed with the authentication field holding the provider's
            // CleanDigest placeholder. The received digest is saved first and restored after
            // hashing, so the caller's parameters end as they came in.
            OctetString auth = parameters.AuthenticationParameters;
            parameters.AuthenticationParameters = authen.CleanDigest;
            bool result = authen.ComputeHash(version, header, parameters, scopeBytes, privacy) == auth;
            parameters.AuthenticationParameters = auth;
            return result;
        }

        public static void ComputeHash(IAuthenticationProvider authen, VersionCode version, Header header, SecurityParameters parameters, ISegment scope, IPrivacyProvider privacy)
        {
            if (authen == null)
                throw new ArgumentNullException("authen");
            if (header == null)
                throw new ArgumentNullException("header");
            if (parameters == null)
                throw new ArgumentNullException("parameters");
            if (scope == null)
                throw new ArgumentNullException("scope");
            if (privacy == null)
                throw new ArgumentNullException("privacy");
            if (authen is DefaultAuthenticationProvider)
                return;
            if ((header.SecurityLevel & Levels.Authentication) != Levels.Authentication)
                return;

            // The scope is first turned into data for the given version and passed through the
            // privacy helper, so the digest covers that data rather than the raw segment.
            ISnmpData scopeData = PrivacyProviderHelper.GetScopeData(privacy, header, parameters, scope.GetData(version));
            // The parameters object is modified in place; anything that serializes it afterwards
            // carries this digest.
            parameters.AuthenticationParameters = authen.ComputeHash(version, header, parameters, scopeData, privacy);
        }
    }
}
