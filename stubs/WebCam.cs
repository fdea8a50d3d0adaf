// Stand-in for the phone's cameras behind Unity's WebCamTexture: the host lists them, each camera
// delivers its own size, rotation and mirroring, and its frames are a test card computed from the
// pixel position.
using System;

namespace UnityEngine
{
    public struct WebCamDevice
    {
        public string name;
        public bool isFrontFacing;
        public int width, height, rotation;
        public bool mirrored;
    }

    public class WebCamTexture : Texture
    {
        // The phone's cameras, listed by the host.
        public static WebCamDevice[] devices = new WebCamDevice[0];

        readonly WebCamDevice device;

        // The camera delivers its own size, whatever size is asked for.
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            device = Array.Find(devices, d => d.name == deviceName);
            width = device.width;
            height = device.height;
        }

        public bool videoVerticallyMirrored => device.mirrored;

        public int videoRotationAngle => device.rotation;

        public void Play() { }

        public Color[] GetPixels()
        {
            var pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = new Color((float)(i % width) / width, (float)(i / width) / height, 0.5f);
            return pixels;
        }
    }
}
