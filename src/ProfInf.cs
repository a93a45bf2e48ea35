/*
 * Holds one flight profile as strings. readProfXMLToProfArrayList copies it from a ProfInfs child,
 * and submitProBatch writes it out; proSegment lists its ProfSegment entries.
 */
using System;
using System.Collections;

    public class ProfInf
    {
        public String profID;
        public String profPlaneType;
        public String profPlaneID;
        public String profPrePlaneID;
        public String profUnit;
        public String profHangji;
        public String profDay;
        public String profBetween;
        public String profNight;
        /// <summary>
        /// The initial empty list is replaced by whatever list the constructor receives.
        /// </summary>
        public ArrayList proSegment = new ArrayList();

        public ProfInf(String profID, String profPlaneType, String profPlaneID, String profPrePlaneID, String profUnit, String profHangji,
        String profDay, String profBetween, String profNight, ArrayList proSegment)
        {
            this.profID = profID;
            this.profPlaneType = profPlaneType;
            this.profPlaneID = profPlaneID;
            this.profPrePlaneID = profPrePlaneID;
            this.profUnit = profUnit;
            this.profHangji = profHangji;
            this.profDay = profDay;
            this.profBetween = profBetween;
            this.profNight = profNight;
            this.proSegment = proSegment;
        }
    }
