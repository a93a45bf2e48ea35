/*
 * Turns a line-based text file of flight tracks into an in-memory XmlDocument with a Tracks root
 * and one Track element per non-blank line. getFileContent reads the file as GB2312 and returns
 * its trimmed, non-blank lines. ReadFileToArray splits each line on '|' and sends each field, by
 * the substrings it contains, into the track's name, type, start, end or a new Segment element.
 * The document is also saved to a fixed file and is returned whether or not that save works. When
 * no lines were read, it comes back with no root element.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections;
using System.IO;

    public class CreateTrackXMLByTXT
    {
        /// <summary>
        /// Path of the source text file, set once by the constructor and read only by
        /// getFileContent.
        /// </summary>
        private String path;
        public CreateTrackXMLByTXT(String path)
        {
            this.path = path;
        }

        /// <summary>
        /// Builds the XML in one pass over the lines from getFileContent. Every Track gets all five
        /// child elements up front, in the fixed order TrackName, TrackType, TrackStart, TrackEnd,
        /// TrackSegment. This holds even when the line has no field to fill some of them, so
        /// readers can always find them.
        /// </summary>
        public XmlDocument ReadFileToArray()
        {
            ArrayList fileContent = getFileContent();
            //获取数据的行数

            string[] splitInnerContent = null;
             /*
                    * 在一个指定的路径中创建一个 XML 文件
                    * */
             XmlDocument xmlOut = new XmlDocument();

             // Substrings that mark the runway field and the flight number field within a line.
             String runway = "runway";
             String flightNum = "flightNum";
             // With no lines, root creation and saving are both skipped, so callers must expect a
             // document with no Tracks node.
             if (fileContent.Count > 0)
             {
                 /*
                    * 创建根节点
                    * */
                 XmlElement root = xmlOut.CreateElement("", "Tracks", "");
                 /*
                  * 将根节点加入到 XML 中
                  * */
                 xmlOut.AppendChild(root);

                 for (int l = 0; l < fileContent.Count; l++)
                 {
                     // Reset for each line: the runway text only reaches TrackStart or TrackEnd if
                     // its field comes before the DorA field in the same line.
                     String runway_value = null;
                     XmlElement track = xmlOut.CreateElement("", "Track", "");//track
                     root.AppendChild(track);


                     XmlElement TrackName = xmlOut.CreateElement("TrackName");
                     track.AppendChild(TrackName);

                     XmlElement TrackType = xmlOut.CreateElement("TrackType");
                     track.AppendChild(TrackType);

                     XmlElement TrackStart = xmlOut.CreateElement("TrackStart");
                     track.AppendChild(TrackStart);

                     XmlElement TrackEnd = xmlOut.CreateElement("TrackEnd");
                     track.AppendChild(TrackEnd);

                     XmlElement TrackSegment = xmlOut.CreateElement("TrackSegment");
                     track.AppendChild(TrackSegment);

                     // Each stored line is already trimmed; fields are taken in order between '|'
                     // separators, and each one is tested against the rules below.
                     splitInnerContent = Convert.ToString(fileContent[l]).Trim().Split('|');
                     for (int le = 0; le < splitInnerContent.Length; le++)
                     {
                         // Kept separate from the else-if chain below, so a runway field is still
                         // checked against the other rules. Example: "['runway: 18'" gives
                         // runway_value "18".
                         if (splitInnerContent[le].IndexOf(runway) > -1)
                         {
                             runway_value = splitInnerContent[le].Replace("['runway: ", "").Replace("'", "");
                         }
                         // A field containing the flight number marker is used only as TrackName
                         // and is never tested for DorA or segments.
                         if (splitInnerContent[le].IndexOf(flightNum) > -1)
                         {
                             //数据的值
                             XmlText flightNum_value = xmlOut.CreateTextNode(splitInnerContent[le].Replace("'flightNum: ", "").Replace("'", ""));
                             TrackName.AppendChild(flightNum_value);
                         }
                         else if (splitInnerContent[le].IndexOf("DorA") > -1)
                         {
                             // A DorA field containing " D" makes a departure whose runway is the
                             // start point; any other DorA field makes an arrival whose runway is
                             // the end point. The other end gets an empty text node.
                             if (splitInnerContent[le].Contains(" D"))
                             {
                                 //数据的值
                                 XmlText TrackType_value_Text = xmlOut.CreateTextNode("DEP");
                                 TrackType.AppendChild(TrackType_value_Text);

                                 XmlText TrackStart_value_Text = xmlOut.CreateTextNode(runway_value);
                                 TrackStart.AppendChild(TrackStart_value_Text);

                                 XmlText TrackEnd_value_Text = xmlOut.CreateTextNode("");
                                 TrackEnd.AppendChild(TrackEnd_value_Text);
                             }
                             else
                             {
                                 //数据的值
                                 XmlText TrackType_value_Text = xmlOut.CreateTextNode("ARR");
                                 TrackType.AppendChild(TrackType_value_Text);

                                 XmlText TrackStart_value_Text = xmlOut.CreateTextNode("");
                                 TrackStart.AppendChild(TrackStart_value_Text);

                                 XmlText TrackEnd_value_Text = xmlOut.CreateTextNode(runway_value);
                                 TrackEnd.AppendChild(TrackEnd_value_Text);
                             }
                         }
                         else if (le != 0 && splitInnerContent[le].Contains('['))
                         {
                             //Track-Segments
                             XmlElement Segment = xmlOut.CreateElement("Segment");
                             TrackSegment.AppendChild(Segment);

                             XmlElement radius = xmlOut.CreateElement("radius");
                             Segment.AppendChild(radius);

                             XmlElement angle = xmlOut.CreateElement("angle");
                             Segment.AppendChild(angle);

                             XmlElement direction = xmlOut.CreateElement("direction");
                             Segment.AppendChild(direction);

                             XmlElement Stracklength = xmlOut.CreateElement("Stracklength");
                             Segment.AppendChild(Stracklength);

                             XmlElement Totallength = xmlOut.CreateElement("Totallength");
                             Segment.AppendChild(Totallength);

                             // Comma fields are read as turns and need at least three
                             // comma-separated parts: a direction word, an angle and a value.
                             if (splitInnerContent[le].Contains(','))
                             {
                                 //数据的值
                                 String[] InnerArray = splitInnerContent[le].Trim().Split(',');
                                 String direction_value;
                                 String radius_value;
                                 // Direction is "R" when the first part contains "you", otherwise
                                 // "L".
                                 if (InnerArray[0].Contains("you"))
                                 {
                                     direction_value = "R";
                                 }
                                 else
                                 {
                                     direction_value = "L";
                                 }
                                 // On the last field of a line "]]" is stripped, elsewhere "]".
                                 // Example: "[you, 90, 1500]" in mid-line gives direction R, angle
                                 // "90" and radius " 1500" with its leading space kept;
                                 // readTrackXMLToTracksArrayList trims that space later.
                                 if (le == splitInnerContent.Length - 1)
                                 {
                                     radius_value = InnerArray[2].Replace("]]", "");
                                 }
                                 else
                                 {
                                     radius_value = InnerArray[2].Replace("]", "");
                                 }
                                 XmlText radius_value_Text = xmlOut.CreateTextNode(radius_value);
                                 radius.AppendChild(radius_value_Text);

                                 XmlText angle_value_Text = xmlOut.CreateTextNode(InnerArray[1].TrimStart());
                                 angle.AppendChild(angle_value_Text);

                                 XmlText direction_value_Text = xmlOut.CreateTextNode(direction_value);
                                 direction.AppendChild(direction_value_Text);

                                 // The radius value is also written as both the straight length
                                 // and the total length.
                                 XmlText Stracklength_value_Text = xmlOut.CreateTextNode(radius_value);
                                 Stracklength.AppendChild(Stracklength_value_Text);

                                 XmlText Totallength_value_Text = xmlOut.CreateTextNode(radius_value);
                                 Totallength.AppendChild(Totallength_value_Text);

                             }
                             else
                             {
                                 // A field with no comma is a straight piece: all brackets are
                                 // stripped and the number fills radius, Stracklength and
                                 // Totallength, with angle "0" and direction "S". Example:
                                 // "[2000]" gives "2000" in all three.
                                 String length_value = splitInnerContent[le].Replace("[", "").Replace("]", "");

                                 //数据的值
                                 XmlText radius_value_Text = xmlOut.CreateTextNode(length_value);
                                 radius.AppendChild(radius_value_Text);
                                 XmlText angle_zero = xmlOut.CreateTextNode("0");
                                 angle.AppendChild(angle_zero);
                                 XmlText direction_straight = xmlOut.CreateTextNode("S");
                                 direction.AppendChild(direction_straight);
                                 XmlText Stracklength_value_Text = xmlOut.CreateTextNode(length_value);
                                 Stracklength.AppendChild(Stracklength_value_Text);
                                 XmlText Totallength_value_Text = xmlOut.CreateTextNode(length_value);
                                 Totallength.AppendChild(Totallength_value_Text);

                             }
                         }


                     }
                 }

                 /*
                  * 将 XML 保存到指定的路径
                  * */
                 try
                 {
                     // Save errors are only printed; the built document is still returned to the
                     // caller.
                     xmlOut.Save("E:\\Sample.xml");
                 }
                 catch (Exception e)
                 {
                     System.Console.WriteLine(e.Message);
                 }
             }


             return xmlOut;
         }

         /*
          * 存储文件中的所有信息
          * @return alList
          */
        private ArrayList getFileContent()
        {
            ArrayList alList = new ArrayList();
            System.Console.WriteLine("OK OK execute OK OreadTrackXMLToTracksArrayListK OK " + path);
            // A missing file is reported on the console and yields an empty list, which makes
            // ReadFileToArray return a rootless document.
            if (!File.Exists(path))
            {
                System.Console.WriteLine("文件[" + path + "]不存在。");
                return alList;
            }
            try
            {
                // GB2312 is only available after the code-pages provider is registered, as on .NET
                // Core; GetEncoding on the next line depends on it.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                StreamReader sr = new StreamReader(path, System.Text.Encoding.GetEncoding("gb2312"));
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Lines are trimmed and blank or whitespace-only ones are dropped, so each
                    // list entry is one non-empty track line.
                    if (!string.IsNullOrEmpty(line.Trim()))
                        alList.Add(line.Trim());
                }
                sr.Close();
            }
            catch (IOException e)
            {
                // On a read error the lines read so far are kept and returned; exception types
                // other than IOException are not caught here.
                System.Console.WriteLine("读文件出错！请检查文件能不能 正确。");
                System.Console.WriteLine(e.ToString());
            }

            return alList;
        }

    }
