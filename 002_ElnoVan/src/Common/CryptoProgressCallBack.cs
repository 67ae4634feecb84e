/*
 * Declares a progress callback type that takes a minimum, a maximum and the current value.
 */
namespace ElnoVan.Common {
    public delegate void CryptoProgressCallBack(int min, int max, int value);
}
