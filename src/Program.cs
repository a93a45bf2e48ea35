/*
 * Runs the conversion end to end: tracks come from a text file that CreateTrackXMLByTXT turns into
 * XML, profiles come from an XML file, and both are written as fixed-width text to one output
 * file. execute reads and writes the tracks first and then the profiles, so the profile block and
 * its closing STATICAC, STATICPROF and ENDOPS lines land after the TRACK block. Both writers
 * append and do nothing unless the output file already exists, so each run adds another copy of
 * the blocks to that file.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Linq;


namespace ConsoleApplication1
{
    class Program
    {
        /*
            * 提交航迹文件
            * @param tracklist
            * @param outputPath
            */
        public void submitTrackBatch(ArrayList tracklist, String outputPath)
        {
            System.Console.WriteLine("OK OK submitTrackBatch");

            // Nothing is written when the output file is missing; FileMode.Append adds to the end
            // of the existing file.
            if (File.Exists(outputPath))
            {
                FileStream FS = new FileStream(outputPath, FileMode.Append);
                StreamWriter SW = new StreamWriter(FS);
                // Header line: "TRACK" left-aligned in 5 columns, 12 blank columns, then the track
                // count right-aligned in 3. In {0,n} a positive n pads on the left and a negative
                // n on the right. n is only a minimum, so a longer value widens the line and
                // shifts later columns.
                SW.WriteLine(String.Format("{0,-5}", "TRACK") + String.Format("{0,12}", " ") + String.Format("{0,3}", tracklist.Count.ToString()));

                foreach (Track tck in tracklist)
                {
                    // One line per track: name, start and end left-aligned in 10, type
                    // right-aligned in 3, the constant "0.00" and "1" fields, and the segment
                    // count in 2. Example: a track with 4 segments ends in " 4".
                    SW.WriteLine(String.Format("{0,-10}", tck.Trackname) + String.Format("{0,7}", " ") + String.Format("{0,3}", tck.TrackType)
                        + String.Format("{0,-10}", tck.Trackstart) + String.Format("{0,-10}", tck.TrackEnd) + String.Format("{0,4}", " ")
                        + String.Format("{0,6}", "0.00") + String.Format("{0,10}", "1") + String.Format("{0,8}", " ")
                        + String.Format("{0,2}", tck.Tracksegment.Count.ToString()));


                    // A fixed description line follows each track line.
                    SW.WriteLine(String.Format("{0,-11}", " ") + String.Format("{0,-60}", "describe of track"));

                    foreach (TrackSegment trackSegment in tck.Tracksegment)
                    {
                        // One line per segment after a 10-space indent: radius in 10, angle in 6,
                        // the one-letter direction, then straight and total length in 10 each, all
                        // right-aligned.
                        SW.WriteLine(String.Format("{0,-10}", " ") + String.Format("{0,10}", trackSegment.radius) +
                                 String.Format("{0,3}", " ") + String.Format("{0,6}", trackSegment.angle) + String.Format("{0,1}", trackSegment.direction) + String.Format("{0,10}", trackSegment.Stracklength) +
                                 String.Format("{0,10}", trackSegment.Totallength));
                    }
                }
                // Flushing pushes the writer's buffered text into the stream before the stream is
                // closed; without it the last lines could stay unwritten.
                SW.Flush();
                FS.Close();//关闭文件流
            }
        }
        /*
        * 提交剖面文件
        * @param profList
        * @param outputPath
        */
        public void submitProBatch(ArrayList profList, String outputPath)
        {
            // Same rule as the track writer: no output unless the file exists, and new text goes
            // to its end.
            if (File.Exists(outputPath))
            {
                FileStream FS = new FileStream(outputPath, FileMode.Append);
                StreamWriter SW = new StreamWriter(FS);
                // Header: "FLIGHTPROF" in 10 columns, 6 blanks, then the profile count
                // right-aligned in 4.
                SW.WriteLine(String.Format("{0,-10}", "FLIGHTPROF") + String.Format("{0,6}", " ") + String.Format("{0,4}", profList.Count.ToString()));
                foreach (ProfInf profInf in profList)
                {
                    // First profile line: ID, plane type and plane ID left-aligned in 10 each,
                    // profPrePlaneID right-aligned in 10, a run of blank columns, then profUnit
                    // right-aligned in 10.
                    SW.WriteLine(String.Format("{0,-10}", profInf.profID) + String.Format("{0,-10}", profInf.profPlaneType) + String.Format("{0,-10}", profInf.profPlaneID) + String.Format("{0,10}", profInf.profPrePlaneID) +
                               String.Format("{0,7}", " ") + String.Format("{0,-3}", " ") + String.Format("{0,-1}", " ") +
                               String.Format("{0,-7}", " ") + String.Format("{0,2}", " ") + String.Format("{0,10}", profInf.profUnit));

                    // Second profile line: profHangji, two constant zeros, profDay, profBetween
                    // and profNight in 8 columns each, a constant "1", and the segment count in 2.
                    SW.WriteLine(String.Format("{0,-10}", profInf.profHangji) + String.Format("{0,10}", "0") + String.Format("{0,10}", "0") +
                                String.Format("{0,2}", " ") + String.Format("{0,8}", profInf.profDay) + String.Format("{0,2}", " ") + String.Format("{0,8}", profInf.profBetween) + String.Format("{0,2}", " ") +
                                String.Format("{0,8}", profInf.profNight) + String.Format("{0,8}", " ") + String.Format("{0,2}", "1") + String.Format("{0,8}", " ") + String.Format("{0,2}", profInf.proSegment.Count.ToString()));

                    SW.WriteLine(String.Format("{0,10}", " ") + String.Format("{0,60}", "description"));

                    foreach (ProfSegment profSegment in profInf.proSegment)
                    {
                        // One line per segment; String.Format("{0,1}", "") gives a single space
                        // between height and push.
                        SW.WriteLine(String.Format("{0,10}", " ") + String.Format("{0,10}", profSegment.profLength) + String.Format("{0,10}", profSegment.profHeight) + String.Format("{0,1}", "") +
                       String.Format("{0,9}", profSegment.profPush) + String.Format("{0,2}", " ") + String.Format("{0,8}", profSegment.profCode) + String.Format("{0,7}", " ") +
                       String.Format("{0,3}", profSegment.profSpeed) + String.Format("{0,10}", " ") + String.Format("{0,10}", profSegment.profNoiseID));
                    }
                }
                // The closing lines are written once, after all profiles, which is why the profile
                // writer must run after the track writer.
                SW.WriteLine("STATICAC           0");
                SW.WriteLine("STATICPROF         0");
                SW.WriteLine("ENDOPS");
                SW.Flush();
                FS.Close();
            }
        }
        public ArrayList readProfXMLToProfArrayList(String inputProfpath)
        {

            ArrayList profList = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references such as DTDs are not fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(inputProfpath);

            // Expects a ProfInfs root whose children are each one profile. Each listed element is
            // read through InnerText without a null check, so every profile needs all of them; the
            // Hangji value comes from an element named proHangji.
            XmlNode fatherNode = xmlDoc.SelectSingleNode("ProfInfs");
            XmlNodeList childNodes = fatherNode.ChildNodes;
            foreach (XmlNode node in childNodes)
            {
                XmlNode profID_Node = node.SelectSingleNode("profID");
                XmlNode profPlaneType_Node = node.SelectSingleNode("profPlaneType");
                XmlNode profPlaneID_Node = node.SelectSingleNode("profPlaneID");
                XmlNode profPrePlaneID_Node = node.SelectSingleNode("profPrePlaneID");
                XmlNode profUnit_Node = node.SelectSingleNode("profUnit");
                XmlNode proHangji_Node = node.SelectSingleNode("proHangji");
                XmlNode profDay_Node = node.SelectSingleNode("profDay");
                XmlNode profBetween_Node = node.SelectSingleNode("profBetween");
                XmlNode profNight_Node = node.SelectSingleNode("profNight");
                XmlNode profSegment_Node = node.SelectSingleNode("profSegment");

                XmlNodeList profSegment_Nodelist = profSegment_Node.ChildNodes;
                ArrayList segmentList = new ArrayList();
                // The counter is tested before it rises, so segments 1 to 27 are kept and the loop
                // stops at the 28th. Example: with 30 segment nodes, 27 ProfSegment objects are
                // built.
                int segmentNumber = 1;
                foreach (XmlNode segment in profSegment_Nodelist)
                {
                    if (segmentNumber++ == 28)
                    {
                        break;
                    }
                    else
                    {
                        XmlNode profLength_Node = segment.SelectSingleNode("profLength");
                        XmlNode profHeight_Node = segment.SelectSingleNode("profHeight");
                        XmlNode profPush_Node = segment.SelectSingleNode("profPush");
                        XmlNode profCode_Node = segment.SelectSingleNode("profCode");
                        XmlNode profSpeed_Node = segment.SelectSingleNode("profSpeed");
                        XmlNode profNoiseID_Node = segment.SelectSingleNode("profNoiseID");

                        ProfSegment profSegment = new ProfSegment(profLength_Node.InnerText.Trim(), profHeight_Node.InnerText.Trim(), profPush_Node.InnerText.Trim(), profCode_Node.InnerText.Trim(), profSpeed_Node.InnerText.Trim(), profNoiseID_Node.InnerText.Trim());

                        segmentList.Add(profSegment);
                    }
                }

                ProfInf profInf = new ProfInf(profID_Node.InnerText.Trim(),
                                profPlaneType_Node.InnerText.Trim(), profPlaneID_Node.InnerText.Trim(), profPrePlaneID_Node.InnerText.Trim(),
                                profUnit_Node.InnerText.Trim(), proHangji_Node.InnerText.Trim(), profDay_Node.InnerText.Trim(), profBetween_Node.InnerText.Trim(), profNight_Node.InnerText.Trim(),
                                segmentList);
                profList.Add(profInf);
            }
            return profList;
        }
        public ArrayList readTrackXMLToTracksArrayList(String inputTrackpath)
        {
            // The track text is converted to XML in memory first; this is the same document
            // CreateTrackXMLByTXT saves to disk.
            XmlDocument xmlDoc = createTrackXMLByTxt(inputTrackpath);

            XmlNode fatherNode = xmlDoc.SelectSingleNode("Tracks");
            ArrayList trackList = new ArrayList();
            // A missing or empty track file gives a document with no Tracks root, handled here by
            // returning an empty list.
            if (fatherNode == null)
            {
                return trackList;
            }

            XmlNodeList childNodes = fatherNode.ChildNodes;
            foreach (XmlNode node in childNodes)
            {
                XmlNode trackName_value_Node = node.SelectSingleNode("TrackName");//TrackName
                XmlNode trackType_value_Node = node.SelectSingleNode("TrackType");//TrackType
                XmlNode TrackStart_value_Node = node.SelectSingleNode("TrackStart");//TrackStart
                XmlNode TrackEnd_value_Node = node.SelectSingleNode("TrackEnd");//TrackEnd

                ArrayList segmentList = new ArrayList();

                XmlNode TrackSegment_Node = node.SelectSingleNode("TrackSegment");//TrackSegment
                XmlNodeList segmentNodes = TrackSegment_Node.ChildNodes;
                foreach (XmlNode segment in segmentNodes)
                {
                    XmlNode radius_Node = segment.SelectSingleNode("radius");
                    XmlNode angle_Node = segment.SelectSingleNode("angle");
                    XmlNode direction_Node = segment.SelectSingleNode("direction");
                    XmlNode Stracklength_Node = segment.SelectSingleNode("Stracklength");
                    XmlNode Totallength_Node = segment.SelectSingleNode("Totallength");

                    // Values are trimmed here, which also removes the leading space the text
                    // parser leaves on turn radii.
                    TrackSegment trackSegment = new TrackSegment(radius_Node.InnerText.Trim(),
                                            angle_Node.InnerText.Trim(), direction_Node.InnerText.Trim(),
                                            Stracklength_Node.InnerText.Trim(), Totallength_Node.InnerText.Trim());
                    segmentList.Add(trackSegment);

                }
                Track track = new Track(trackName_value_Node.InnerText.Trim(), trackType_value_Node.InnerText.Trim(),
                    TrackStart_value_Node.InnerText.Trim(), TrackEnd_value_Node.InnerText.Trim(), segmentList);
                trackList.Add(track);

            }
            return trackList;
        }
        private XmlDocument createTrackXMLByTxt(String inputTrackpath)
        {
            CreateTrackXMLByTXT trackXMLByTxt = new CreateTrackXMLByTXT(inputTrackpath);
            return trackXMLByTxt.ReadFileToArray();
        }


        /// <summary>
        /// The profile XML is loaded only after the track block has been appended, so an exception
        /// while loading it leaves the track block already in the output file.
        /// </summary>
        public void execute(String inputTrackpath, String inputProfpath, String outputpath)
        {
            System.Console.WriteLine("OK OK execute OK OK OK ");
            System.Console.WriteLine(inputTrackpath);

            submitTrackBatch(readTrackXMLToTracksArrayList(inputTrackpath), outputpath);
            submitProBatch(readProfXMLToProfArrayList(inputProfpath), outputpath);

        }
        static void Main(string[] args)
        {
            //txt转化为XML的文件路径
            String path = Environment.CurrentDirectory;
            // All paths are relative to the current working directory; the profile input sits
            // beside track.txt as track.txt.xml.
            String inputTrackpath = Path.Combine(path, "TrackAndProfInformation", "track.txt");
            String inputProfpath = Path.Combine(path, "TrackAndProfInformation", "track.txt.xml");
            String outputpath = Path.Combine(path, "result.txt");


            Program program=new Program();
            program.execute(inputTrackpath, inputProfpath, outputpath);

            // Printed whenever execute returns without an exception, even if the output file did
            // not exist and nothing was written; Console.Read then waits for input before exit.
            Console.WriteLine("执行成功 ");
            Console.Read();
        }
    }
}
