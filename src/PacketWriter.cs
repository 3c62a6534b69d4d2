/*
 * Builds framed binary messages. BeginMessage sets the message type and empties an in-memory
 * payload, the Write overloads append values through a BinaryWriter, and EndMessage sends a
 * one-byte type, a four-byte little-endian payload length and then the payload to the given
 * stream. BeginMessage has to come before the writes of each message, because it is what clears
 * the previous payload.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class PacketWriter
{
    private BinaryWriter writer;
    private MemoryStream packet;
    private RemoteMessage message;

    /// <summary>
    /// Scratch space handed to Utils.CopyToStream, allocated once and reused for every message.
    /// </summary>
    private byte[] buffer = new byte[131072];

    public PacketWriter()
    {
        packet = new MemoryStream();
        writer = new BinaryWriter(packet);
        message = RemoteMessage.Invalid;
    }

    public void BeginMessage(RemoteMessage message)
    {
        this.message = message;
        packet.Position = 0;
        packet.SetLength(0);
    }

    public void EndMessage(Stream stream)
    {
        stream.WriteByte((byte)message);

        uint protocol = (uint)packet.Length;
        // The length bytes go lowest first, so a 300-byte payload is sent as 0x2C, 0x01, 0x00,
        // 0x00.
        stream.WriteByte((byte)(protocol & 0xFF));
        stream.WriteByte((byte)((protocol >> 8) & 0xFF));
        stream.WriteByte((byte)((protocol >> 16) & 0xFF));
        stream.WriteByte((byte)((protocol >> 24) & 0xFF));

        packet.Position = 0;
        Utils.CopyToStream(packet, stream, buffer, (int)packet.Length);

        message = RemoteMessage.Invalid;
    }

    public void Write(bool value)
    {
        writer.Write(value);
    }

    public void Write(int value)
    {
        writer.Write(value);
    }

    public void Write(uint value)
    {
        writer.Write(value);
    }

    public void Write(long value)
    {
        writer.Write(value);
    }

    public void Write(ulong value)
    {
        writer.Write(value);
    }

    public void Write(float value)
    {
        writer.Write(value);
    }

    public void Write(double value)
    {
        writer.Write(value);
    }

    /// <summary>
    /// Writes the raw bytes with no length prefix, so the reader must already know the count.
    /// </summary>
    public void Write(byte[] value)
    {
        writer.Write(value);
    }

    public void Write(string value)
    {
        // The prefix counts UTF-8 bytes, so "é" gets prefix 2 followed by two bytes.
        writer.Write((uint)Encoding.UTF8.GetByteCount(value));
        writer.Write(Encoding.UTF8.GetBytes(value));
    }
}
