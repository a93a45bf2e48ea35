using System;
using System.Xml;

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

        private XmlNode profLength_2;
        private XmlNode profHeight_2;
        private XmlNode profPush_2;
        private XmlNode profCode_2;
        private XmlNode profSpeed_2;
        private XmlNode profNoiseID_2;
    }
