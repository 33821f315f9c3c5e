/*
 * Carries the fields parsed from one tracker update, plus the raw text it came from.
 */
using System;

namespace SDRSharp.DDETracker
{
    public class AdviseArrivedEventArgs : EventArgs
    {
        public String Name;
        public float Azimuth;
        public float Elevation;
        public long DownLinkFrequency;
        public String RawData;
    }

}
