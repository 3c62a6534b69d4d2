/*
 * Writes two messages into one MemoryStream through a single PacketWriter, each between
 * BeginMessage and EndMessage, then rewinds the stream and reads every field back with a
 * BinaryReader in the order it was written. The reads expect each message to open with a one-byte
 * id and a 32-bit size, so any change to the write calls must be mirrored in the reads. It then
 * lists the cameras WebCamStreamer reports, starts and stops the first one if there is one, and
 * tries a camera name that does not exist.
 */
using System;
using System.IO;
using System.Text;

/// <summary>Frames two messages with PacketWriter and reads them back with Utils, then drives the cameras WebCamStreamer sees.</summary>
public static class Program
{
    public static void Main()
    {
        MemoryStream stream = new MemoryStream();
        PacketWriter writer = new PacketWriter();
        writer.BeginMessage((RemoteMessage)1);
        writer.Write(42);
        writer.Write(true);
        writer.Write(new byte[] { 7, 8, 9 });
        writer.Write("Grüße, Zoë");
        writer.EndMessage(stream);
        writer.BeginMessage((RemoteMessage)2);
        writer.Write("ok");
        writer.EndMessage(stream);

        // Rewinds to the first byte before reading, because reading from the end of the stream
        // would throw EndOfStreamException.
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
        // C# evaluates arguments left to right, so the id byte is read before the size.
        Console.WriteLine("message {0}, {1} bytes", reader.ReadByte(), reader.ReadUInt32());
        Console.WriteLine("  number: {0}", reader.ReadInt32());
        Console.WriteLine("  flag: {0}", reader.ReadBoolean());
        Console.WriteLine("  bytes: {0}", string.Join(" ", reader.ReadBytes(3)));
        Console.WriteLine("  text: {0}", reader.ReadCustomString());
        Console.WriteLine("message {0}, {1} bytes", reader.ReadByte(), reader.ReadUInt32());
        Console.WriteLine("  text: {0}", reader.ReadCustomString());

        WebCamStreamer cameras = new WebCamStreamer();
        Console.WriteLine("cameras: {0}", string.Join(", ", Array.ConvertAll(cameras.Devices, d => d.name)));
        if (cameras.Devices.Length > 0)
        {
            RemoteWebCamDevice first = cameras.Devices[0];
            Console.WriteLine("start {0} at 640x480, 30 fps: {1}", first.name, cameras.StartStream(first.name, 640, 480, 30));
            Console.WriteLine("  playing {0}x{1} at {2} fps: {3}", first.texture.width, first.texture.height, first.texture.requestedFPS, first.texture.isPlaying);
            cameras.StopStream(first.name);
            Console.WriteLine("stop {0}: playing {1}", first.name, first.texture.isPlaying);
        }
        Console.WriteLine("start no-such-camera: {0}", cameras.StartStream("no-such-camera", 640, 480, 30));
        cameras.OnDisconnect();
        Console.WriteLine("disconnected: every camera stopped");
    }
}
