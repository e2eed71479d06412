// Stand-in for the Unity engine's images and the phone's camera: one stand-in camera is listed,
// and starting or stopping it is written as one line on standard output.
using System;

namespace UnityEngine {
    public class Sprite : Object {
    }

    public class Texture : Object {
    }

    public class Material : Object {
        public Texture mainTexture;
    }

    public struct WebCamDevice {
        public string name;
    }

    public class WebCamTexture : Texture {
        public static WebCamDevice[] devices = { new WebCamDevice { name = "Camera 0" } };
        public bool isPlaying;
        string deviceName;

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) {
            this.deviceName = deviceName;
        }

        public void Play() {
            isPlaying = true;
            Console.WriteLine("camera started: " + deviceName);
        }

        public void Stop() {
            isPlaying = false;
            Console.WriteLine("camera stopped: " + deviceName);
        }
    }
}
