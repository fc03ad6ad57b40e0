using System.IO;
using System.IO.Compression;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Compression of the files exchanged with the tills and terminals (XML text as UTF-8 bytes),
    /// in the GZip format.
    /// </summary>
    public static class Zip
    {
        #region Métodos

        #region ComprimirArquivo
        /// <summary>Compresses the bytes with GZip. Null is treated as empty.</summary>
        public static byte[] ComprimirArquivo(byte[] xArquivo)
        {
            using (MemoryStream xSaida = new MemoryStream())
            {
                using (GZipStream xZip = new GZipStream(xSaida, CompressionMode.Compress, true))
                {
                    byte[] xDados = xArquivo ?? new byte[0];
                    xZip.Write(xDados, 0, xDados.Length);
                }
                return xSaida.ToArray();
            }
        }
        #endregion

        #region DescomprimirArquivo
        /// <summary>
        /// Decompresses GZip bytes made by ComprimirArquivo. Null gives null; bytes that are not
        /// GZip throw InvalidDataException, which the callers catch.
        /// </summary>
        public static byte[] DescomprimirArquivo(byte[] xArquivo)
        {
            if (xArquivo == null)
            {
                return null;
            }

            using (MemoryStream xEntrada = new MemoryStream(xArquivo))
            using (GZipStream xZip = new GZipStream(xEntrada, CompressionMode.Decompress))
            using (MemoryStream xSaida = new MemoryStream())
            {
                xZip.CopyTo(xSaida);
                return xSaida.ToArray();
            }
        }
        #endregion

        #endregion
    }
}
