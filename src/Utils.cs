/*
 * Extension and helper methods for binary stream I/O.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Utils
{
	
	/// <summary>
	/// Reads a 32-bit unsigned length prefix (little-endian, as BinaryReader reads it), then that
	/// many bytes, and decodes them as UTF-8.
	/// </summary>
	public static string ReadCustomString (this BinaryReader reader)
	{
		int length = (int)reader.ReadUInt32 ();
		byte[] bytes = reader.ReadBytes (length);
		return Encoding.UTF8.GetString (bytes);
	}
		
	/// <summary>
	/// Copies up to numBytes in chunks no larger than the buffer. For example, with a 4096-byte
	/// buffer and numBytes 10000, it reads 4096, 4096 and then 1808. It stops early if the source
	/// returns 0.
	/// </summary>
	public static void CopyToStream (Stream src, Stream dst, byte[] buffer, int numBytes)
	{
		while (numBytes > 0) {
			int readLen = Math.Min (buffer.Length, numBytes);
			int recvLen = src.Read (buffer, 0, readLen);
			if (recvLen <= 0)
				break;
			dst.Write (buffer, 0, recvLen);
			numBytes -= recvLen;
		}
	}
}
