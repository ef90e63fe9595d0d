/*
 * Compresses and decompresses byte arrays with Ionic.Zlib's deflate format. Both methods write the
 * input through a DeflateStream into a MemoryStream and return that stream's contents; in
 * Decompress mode, compressed bytes written in come out decompressed.
 */
using System.IO;
using Ionic.Zlib;

/// <summary>圧縮です.</summary>
public static class CompressUtils
{
    /// <summary>バイト配列からバイト配列に圧縮を行います.</summary>
    /// <param name="bytes">圧縮するバイト配列.</param>
    public static byte[] ConvertByteCompress(byte[] bytes)
    {
        using (MemoryStream memStream = new MemoryStream())
        {
            // leaveOpen is true so that closing the deflate stream, which flushes its last block,
            // does not also close memStream before ToArray reads it.
            DeflateStream stream = new DeflateStream(memStream, CompressionMode.Compress, true);
            stream.Write(bytes, 0, bytes.Length);
            stream.Close();
            byte[] byteAry = memStream.ToArray();
            memStream.Close();

            return byteAry;
        }
    }

    /// <summary>バイト配列からバイト配列に解凍を行います.</summary>
    /// <param name="bytes">解凍するバイト配列.</param>
    public static byte[] ConvertByteDecompress(byte[] bytes)
    {
        using (MemoryStream memStream = new MemoryStream())
        {
            DeflateStream stream = new DeflateStream(memStream, CompressionMode.Decompress, true);
            stream.Write(bytes, 0, bytes.Length);
            stream.Close();
            byte[] byteAry = memStream.ToArray();
            memStream.Close();

            return byteAry;
        }
    }
}
