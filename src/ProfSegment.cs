/*
 * Holds one profile segment's length, height, push, code, speed and noise ID as strings, read from
 * XML and written as one fixed-width line by submitProBatch.
 */
using System;

    public class ProfSegment
    {
        public String profLength;
        public String profHeight;
        public String profPush;
        public String profCode;
        public String profSpeed;
        public String profNoiseID;

        public ProfSegment(String profLength, String profHeight, String profPush, String profCode, String profSpeed, String profNoiseID)
        {
            this.profLength = profLength;
            this.profHeight = profHeight;
            this.profPush = profPush;
            this.profCode = profCode;
            this.profSpeed = profSpeed;
            this.profNoiseID = profNoiseID;
        }
    }
