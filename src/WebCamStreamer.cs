/*
 * Wraps each webcam present at construction in a RemoteWebCamDevice and starts or stops streams by
 * device name.
 */
using System.Collections.Generic;
using UnityEngine;

public class WebCamStreamer
{
    private List<RemoteWebCamDevice> devices = new List<RemoteWebCamDevice>();

    public WebCamStreamer()
    {
        // The device list is a snapshot taken once. Cameras connected later are not added.
        foreach (WebCamDevice device in WebCamTexture.devices)
        {
            devices.Add(new RemoteWebCamDevice(device));
        }
    }

    public RemoteWebCamDevice[] Devices
    {
        // Returns a new array on each call, so callers cannot change the internal list.
        get { return devices.ToArray(); }
    }

    /// <summary>
    /// Linear search that returns the first device with a matching name, or null if none matches.
    /// </summary>
    private RemoteWebCamDevice GetDevice(string deviceName)
    {
        foreach (RemoteWebCamDevice device in devices)
        {
            if (device.name == deviceName)
                return device;
        }

        return null;
    }

    /// <summary>
    /// Returns false for an unknown name, in which case no stream is started.
    /// </summary>
    public bool StartStream(string deviceName, int width, int height, int fps)
    {
        RemoteWebCamDevice device = GetDevice(deviceName);
        if (device == null)
            return false;
        device.StartStream(width, height, fps);
        return true;
    }

    public void StopStream(string deviceName)
    {
        RemoteWebCamDevice device = GetDevice(deviceName);
        if (device == null)
            return;
        device.StopStream();
    }

    /// <summary>
    /// Stops every device, whether or not its stream was started.
    /// </summary>
    public void OnDisconnect()
    {
        foreach (RemoteWebCamDevice device in devices)
        {
            device.StopStream();
        }
    }
}
