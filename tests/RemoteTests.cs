/*
 * Tests the remote-link code: PacketWriter message framing, Utils.CopyToStream, and WebCamStreamer
 * devices listed in the WEBCAM_DEVICES variable. Frames are checked byte by byte, which fixes the
 * wire layout: a one-byte message id, then a four-byte little-endian payload length, then the
 * payload.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class RemoteTests : GameTest
{
    /// <summary>
    /// Runs one BeginMessage, write, EndMessage cycle into a fresh stream and returns only that
    /// frame, so a reused writer shows whether anything from an earlier message carries over.
    /// </summary>
    static byte[] Frame(PacketWriter writer, RemoteMessage id, Action<PacketWriter> write)
    {
        MemoryStream stream = new MemoryStream();
        writer.BeginMessage(id);
        write(writer);
        writer.EndMessage(stream);
        return stream.ToArray();
    }

    [Fact]
    public void MessagesAreFramedAndReadBack()
    {
        PacketWriter writer = new PacketWriter();
        byte[] first = Frame(writer, (RemoteMessage)3, w => { w.Write(42); w.Write(true); w.Write(new byte[] { 7, 8 }); w.Write("Zoë"); });
        // The payload is 15 bytes: 4 for the int, 1 for the bool, and 2 raw array bytes with no
        // length prefix. That leaves 8 bytes for the custom string.
        Assert.Equal(new byte[] { 3, 15, 0, 0, 0 }, first.Take(5));
        BinaryReader reader = new BinaryReader(new MemoryStream(first, 5, first.Length - 5));
        Assert.Equal(42, reader.ReadInt32());
        Assert.True(reader.ReadBoolean());
        Assert.Equal(new byte[] { 7, 8 }, reader.ReadBytes(2));
        Assert.Equal("Zoë", reader.ReadCustomString());
        byte[] second = Frame(writer, (RemoteMessage)4, w => w.Write(1));
        // The second frame holds only its own 4-byte int, so EndMessage leaves the writer empty
        // for the next BeginMessage.
        Assert.Equal(new byte[] { 4, 4, 0, 0, 0, 1, 0, 0, 0 }, second);
    }

    [Fact]
    public void LengthPrefixIsLittleEndianPast255Bytes()
    {
        byte[] framed = Frame(new PacketWriter(), RemoteMessage.Invalid, w => w.Write(new byte[300]));
        // 300 is 0x012C, stored low byte first as 2C 01 00 00. The frame length is 5 header bytes
        // plus 300.
        Assert.Equal(new byte[] { 0, 0x2C, 0x01, 0, 0 }, framed.Take(5));
        Assert.Equal(305, framed.Length);
    }

    [Fact]
    public void CopyToStreamStopsAtTheEndOfItsSource()
    {
        MemoryStream target = new MemoryStream();
        // With a 3-byte buffer the seven source bytes take several reads, and the copy ends with
        // all of them in order once the source runs out.
        Utils.CopyToStream(new MemoryStream(Encoding.ASCII.GetBytes("abcdefg")), target, new byte[3], 100);
        Assert.Equal("abcdefg", Encoding.ASCII.GetString(target.ToArray()));
    }

    [Fact]
    public void CamerasStartByNameAndStop()
    {
        Environment.SetEnvironmentVariable("WEBCAM_DEVICES", "front,back");
        WebCamStreamer cameras = new WebCamStreamer();
        RemoteWebCamDevice[] devices = cameras.Devices;
        // Nulling an entry in the returned array leaves the streamer's list intact, so Devices
        // returns a copy.
        devices[0] = null;
        Assert.Equal(new[] { "front", "back" }, cameras.Devices.Select(d => d.name));
        Assert.True(cameras.StartStream("back", 640, 480, 30));
        RemoteWebCamDevice back = cameras.Devices[1];
        Assert.True(back.texture.isPlaying);
        Assert.Equal((640, 480, 30), (back.texture.width, back.texture.height, back.texture.requestedFPS));
        // For an unknown name StartStream returns false, and StopStream does not throw.
        Assert.False(cameras.StartStream("side", 640, 480, 30));
        cameras.StopStream("side");
        cameras.StopStream("back");
        Assert.False(back.texture.isPlaying);
        cameras.StartStream("front", 320, 240, 15);
        cameras.StartStream("back", 320, 240, 15);
        cameras.OnDisconnect();
        Assert.DoesNotContain(cameras.Devices, d => d.texture.isPlaying);
        Environment.SetEnvironmentVariable("WEBCAM_DEVICES", "front,back,rear");
        // The device list is read when the streamer is built, so later changes to the variable are
        // ignored.
        Assert.Equal(2, cameras.Devices.Length);
    }

    [Fact]
    public void TheFirstCameraOfAGivenNameIsStarted()
    {
        Environment.SetEnvironmentVariable("WEBCAM_DEVICES", "usb,usb");
        WebCamStreamer cameras = new WebCamStreamer();
        cameras.StartStream("usb", 640, 480, 30);
        Assert.True(cameras.Devices[0].texture.isPlaying);
        // With duplicate names only the first match starts, and a device that was never started
        // has no texture.
        Assert.Null(cameras.Devices[1].texture);
    }
}
