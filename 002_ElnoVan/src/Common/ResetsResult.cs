/*
 * Reset outcome codes: Complete is 0 and each failure is negative, down to -7.
 */
namespace ElnoVan.Common {
    public enum ResetsResult
    {
        LoginSessionError = -7,
        PasswordError = -6,
        NoPassword = -5,
        OtherError = -4,
        ConnectionError = -3,
        NotSupport = -2,
        Cancel = -1,
        Complete = 0
    };
}
