/*
 * Result codes sent with mosaic images to CMosaicImageReceive handlers.
 */
namespace MinoBex
{
    public class Mosaic
    {
        public enum EResult
        {
            OK = 0,
            Error = 1,
            Crypted = 2,
            Impossible = 3,
        }
    }
}
