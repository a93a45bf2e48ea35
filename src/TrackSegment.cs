/*
 * Holds one track segment's radius, angle, direction, straight length and total length as trimmed
 * strings, read from a Segment element and written as one line by submitTrackBatch.
 */
using System;

    public class TrackSegment
    {
        public String radius;
        public String angle;
        public String direction;
        public String Stracklength;
        public String Totallength;

        public TrackSegment(String radius, String angle, String direction, String Stracklength, String Totallength)
        {
            this.radius = radius;
            this.angle = angle;
            this.direction = direction;
            this.Stracklength = Stracklength;
            this.Totallength = Totallength;
        }
    }
