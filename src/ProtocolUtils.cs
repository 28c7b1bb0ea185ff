/*
 * Frames GZip data with a 4-byte length prefix. Compress stores the original length, written by
 * BitConverter in machine byte order, and then the compressed bytes. Decompress reads that prefix,
 * inflates at most that many bytes and throws if the result differs in length.
 */
using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// 协议相关的工具类
/// </summary>
public class ProtocolUtils : SingletonData<ProtocolUtils>
{

    public static byte[] Compress(byte[] buffer)
    {
        try
        {
            MemoryStream mStream = new MemoryStream();
            // leaveOpen is true, so closing the gzip stream flushes its trailer into mStream
            // without closing mStream, which is then read back.
            GZipStream zipStream = new GZipStream(mStream, CompressionMode.Compress, true);
            zipStream.Write(buffer, 0, buffer.Length);
            zipStream.Close();
            mStream.Position = 0;
            byte[] zipData = new byte[mStream.Length];
            mStream.Read(zipData, 0, zipData.Length);
            // For example, a 100-byte input that compresses to 30 bytes gives a 34-byte array,
            // with bytes 0–3 holding 100.
            byte[] splitBuffer = new byte[zipData.Length + 4];
            Buffer.BlockCopy(zipData, 0, splitBuffer, 4, zipData.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length)
                , 0, splitBuffer, 0, 4);
            return splitBuffer;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception carrying the original exception's text.
            throw new Exception(ex.ToString());
        }
    }

    public static byte[] Decompress(byte[] gzBuffer)
    {
        try
        {
            MemoryStream ms = new MemoryStream();
            int msgLen = BitConverter.ToInt32(gzBuffer, 0);
            if (msgLen < 0)
            {
                throw new InvalidDataException("Invalid message length: " + msgLen);
            }
            ms.Write(gzBuffer, 4, gzBuffer.Length - 4);
            ms.Position = 0;
            GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress);
            MemoryStream output = new MemoryStream();
            byte[] chunk = new byte[4096];
            int read;
            // Each read is capped at the bytes still owed, so the output never exceeds msgLen. A
            // stream that ends early exits the loop and fails the length check below.
            while (output.Length < msgLen && (read = zipStream.Read(chunk, 0, (int)Math.Min(chunk.Length, msgLen - output.Length))) > 0)
            {
                output.Write(chunk, 0, read);
            }
            if (output.Length != msgLen)
            {
                throw new InvalidDataException("Decompressed length does not match message length: " + msgLen);
            }
            return output.ToArray();
        }
        catch (Exception ex)
        {
            throw new Exception(ex.ToString());
        }
    }

    protected override void OnInit()
    {

    }

    public void battleClear()
    {
    }
}
