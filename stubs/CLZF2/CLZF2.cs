// Stand-in for the CLZF2 compressor: Compress and Decompress hand on to the framework's DeflateStream.
using System.IO;
using System.IO.Compression;

public static class CLZF2
{
	public static byte[] Compress(byte[] input)
	{
		MemoryStream output = new MemoryStream();
		using (DeflateStream d = new DeflateStream(output, CompressionLevel.Optimal)) d.Write(input, 0, input.Length);
		return output.ToArray();
	}

	public static byte[] Decompress(byte[] input)
	{
		MemoryStream output = new MemoryStream();
		using (DeflateStream d = new DeflateStream(new MemoryStream(input), CompressionMode.Decompress)) d.CopyTo(output);
		return output.ToArray();
	}
}
