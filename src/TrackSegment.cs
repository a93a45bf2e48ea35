using System;

    public class TrackSegment
    {
        public String radius;
        public String angel;
        public String direction;
        public String Stracklength;
        public String Totallength;

        public TrackSegment(String radius, String angel, String direction, String Stracklength, String Totallength)
        {
            this.radius = radius;
            this.angel = angel;
            this.direction = direction;
            this.Stracklength = Stracklength;
            this.Totallength = Totallength;
        }
    }
