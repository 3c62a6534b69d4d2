/*
 * Wraps one WebCamDevice and streams it into a WebCamTexture at the requested width, height and
 * frame rate. Starting again first stops the current texture and then replaces it.
 */
using UnityEngine;

public class RemoteWebCamDevice
{
    private WebCamDevice device;

    public RemoteWebCamDevice(WebCamDevice device)
    {
        this.device = device;
    }

    public string name
    {
        get { return device.name; }
    }

    public WebCamTexture texture { get; private set; }

    public void StartStream(int width, int height, int fps)
    {
        StopStream();
        texture = new WebCamTexture(device.name, width, height, fps);
        texture.Play();
    }

    public void StopStream()
    {
        if (texture != null)
            texture.Stop();
    }
}
