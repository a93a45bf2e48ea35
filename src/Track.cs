/*
 * Holds one track's name, type, start, end and list of TrackSegment objects, built from the
 * generated XML and written out by submitTrackBatch.
 */
using System;
using System.Collections;

    public class Track
    {
        public String Trackname;
        public String TrackType;
        public String Trackstart;
        public String TrackEnd;
        /// <summary>
        /// Replaced by the constructor's list argument.
        /// </summary>
        public ArrayList Tracksegment = new ArrayList();

        public Track(String Trackname, String TrackType, String Trackstart, String TrackEnd, ArrayList Tracksegment)
        {
            this.Trackname = Trackname;
            this.TrackType = TrackType;
            this.Trackstart = Trackstart;
            this.TrackEnd = TrackEnd;
            this.Tracksegment = Tracksegment;
        }
    }
