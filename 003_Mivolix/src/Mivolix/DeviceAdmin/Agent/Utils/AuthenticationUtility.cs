/*
 * Derives two fixed secrets from the words of the executing assembly's product name. GetPassword
 * returns a 32-character lowercase hex string, which DBAccessUtility.GetConnection sets on every
 * connection it opens. GetPasswordForOption returns a raw 16-byte MD5 digest. Both are computed
 * once, in static field initializers. Each word is hashed with MD5, some digests have their case
 * changed, a prefix is taken from each with its length read from another digest, and the joined
 * prefixes are hashed again.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    internal static class AuthenticationUtility
    {
        /// <summary>
        /// Must stay declared above _password: static initializers run in text order, so moving it
        /// below would leave it 0 while CreatePassword runs.
        /// </summary>
        private static readonly int                 CRYPTO_ELEMENT_COUNT        = 4;

        /// <summary>
        /// Computed once when the class is first used; every later call returns this same string.
        /// </summary>
        private static readonly String              _password                   = CreatePassword();

        private static String CreatePassword()
        {
            String retVal;

            // Slots not filled by a word stay as empty strings, so a product name with fewer than
            // four words hashes an empty string for each missing word.
            String[]                                productArray                = new String[CRYPTO_ELEMENT_COUNT];
            for ( int i = 0 ; i < productArray.Length ; i ++ )
            {
                productArray[i]                         = "";
            }
            // Words come from splitting on single spaces, so two spaces in a row produce an empty
            // word between them.
            String[]                                productSplit                = ( (AssemblyProductAttribute)Attribute.GetCustomAttribute( Assembly.GetExecutingAssembly(), typeof( AssemblyProductAttribute ) ) ).Product.Split( ' ' );
            for ( int i = 0 ; i < productSplit.Length ; i ++ )
            {
                productArray[i]                         = productSplit[i];
            }
            String[]                                hashs                       = new String[CRYPTO_ELEMENT_COUNT];
            using ( var crypto = new MD5CryptoServiceProvider() )
            {
                for ( int i = 0 ; i < CRYPTO_ELEMENT_COUNT ; i ++ )
                {
                    var hash = crypto.ComputeHash( Encoding.UTF8.GetBytes( productArray[i] ) );
                    // Hex without dashes, in lowercase, so each entry is 32 characters long.
                    hashs[i] = BitConverter.ToString( hash ).ToLower().Replace( "-", "" );
                }
                crypto.Clear();
            }

            // Only the first and third digests are uppercased; the fourth stays lowercase and also
            // supplies the prefix lengths below.
            hashs[0] = hashs[0].ToUpper();
            hashs[2] = hashs[2].ToUpper();

            int[]                                   mojisu                      = new int[CRYPTO_ELEMENT_COUNT];
            // Each of the first four characters of the fourth digest is read as a decimal digit,
            // so it must be 0 to 9 for int.Parse to succeed, giving a prefix length of 0 to 9.
            mojisu[0]                               = int.Parse( hashs[3][0].ToString() );
            mojisu[1]                               = int.Parse( hashs[3][1].ToString() );
            mojisu[2]                               = int.Parse( hashs[3][2].ToString() );
            mojisu[3]                               = int.Parse( hashs[3][3].ToString() );
            StringBuilder                           sb                          = new StringBuilder();
            // Example: if the fourth digest begins with 4071, the builder gets 4 characters of the
            // first digest, none of the second, 7 of the third and 1 of the fourth.
            for ( int i = 0 ; i < CRYPTO_ELEMENT_COUNT ; i ++ )
            {
                sb.Append( hashs[i].Substring( 0, mojisu[i] ) );
            }
            using ( var crypto = new MD5CryptoServiceProvider() )
            {
                var hash = crypto.ComputeHash( Encoding.UTF8.GetBytes( sb.ToString() ) );
                // The password is the lowercase hex MD5 of the joined prefixes.
                retVal = BitConverter.ToString( hash ).ToLower().Replace( "-", "" );
                crypto.Clear();
            }

            return retVal;
        }

        public static String GetPassword()
        {
            return _password;
        }

        private enum TIMES : int
        {
            OPTION      = 0,
        }

        /// <summary>
        /// Declared above _pass for the same initializer-order reason as CRYPTO_ELEMENT_COUNT.
        /// </summary>
        private static readonly int     CRYPTO_ELEMENT_COUNT_CLIENT     = 3;

        /// <summary>
        /// TIMES.OPTION is 0, so MakeFunctionHash adds no extra rounds of hashing for this value.
        /// </summary>
        private static readonly byte[]  _pass                           = MakeFunctionHash( (int)TIMES.OPTION );

        public static byte[] GetPasswordForOption()
        {
            return _pass;
        }

        /// <summary>
        /// Same scheme as CreatePassword, but with three words instead of four. Each word's digest
        /// is rehashed times more times, and only the second digest is uppercased. Prefix lengths
        /// come from the third digest read as hexadecimal, so each is 0 to 15. The result is the
        /// raw 16-byte digest, not a hex string.
        /// </summary>
        private static byte[] MakeFunctionHash( int times )
        {
            // Sized by CRYPTO_ELEMENT_COUNT, four, though only the first three words are hashed
            // below.
            String[]                                productArray                = new String[CRYPTO_ELEMENT_COUNT];
            for ( int i = 0 ; i < productArray.Length ; i ++ )
            {
                productArray[i]                             = "";
            }
            String[]                                productSplit                = ( (AssemblyProductAttribute)Attribute.GetCustomAttribute( Assembly.GetExecutingAssembly(), typeof( AssemblyProductAttribute ) ) ).Product.Split( ' ' );
            for ( int i = 0 ; i < productSplit.Length ; i ++ )
            {
                productArray[i]                             = productSplit[i];
            }
            String[]                                hashs                       = new String[CRYPTO_ELEMENT_COUNT_CLIENT];
            using ( var crypto = new MD5CryptoServiceProvider() )
            {
                for ( int i = 0 ; i < CRYPTO_ELEMENT_COUNT_CLIENT ; i ++ )
                {
                    var hash = crypto.ComputeHash( Encoding.UTF8.GetBytes( productArray[i] ) );
                    for ( int j = 0 ; j < times ; j ++ )
                    {
                        hash = crypto.ComputeHash( hash );
                    }
                    hashs[i] = BitConverter.ToString( hash ).ToLower().Replace( "-", "" );
                }
                crypto.Clear();
            }

            hashs[1] = hashs[1].ToUpper();
            int[]                                   mojisu                      = new int[CRYPTO_ELEMENT_COUNT_CLIENT];
            // Base 16 here, unlike the decimal parse in CreatePassword: a character such as c
            // gives a prefix of 12 characters.
            mojisu[0]                               = Convert.ToInt32( hashs[2][0].ToString(), 16 );
            mojisu[1]                               = Convert.ToInt32( hashs[2][1].ToString(), 16 );
            mojisu[2]                               = Convert.ToInt32( hashs[2][2].ToString(), 16 );
            StringBuilder                           sb                          = new StringBuilder();
            for ( int i = 0 ; i < CRYPTO_ELEMENT_COUNT_CLIENT ; i ++ )
            {
                sb.Append( hashs[i].Substring( 0, mojisu[i] ) );
            }
            byte[] retVal = new byte[0];
            using ( var crypto = new MD5CryptoServiceProvider() )
            {
                retVal = crypto.ComputeHash( Encoding.UTF8.GetBytes( sb.ToString() ) );
            }

            return retVal;
        }
    }
}
