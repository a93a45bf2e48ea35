/*
 * Tests for the ConsoleApplication1 conversion pipeline that run it end to end through temporary
 * files. A pipe-delimited track text file and a profile XML file are written, then parsed by
 * CreateTrackXMLByTXT or Program. The tests check the fixed-column sections those classes append
 * to an output file. Output files start with a BEFORE line, which shows that sections are appended
 * and not overwritten.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using ConsoleApplication1;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own empty temporary
    /// directory and fixture files never collide.
    /// </summary>
    private String folder = Directory.CreateTempSubdirectory().FullName;

    private String writeTracks()
    {
        String path = Path.Combine(folder, "track.txt");
        // Records are separated by a blank line and hold runway, flight number and a D or A flag.
        // After these come bracketed segments: a single number is a straight length, and a
        // three-part entry is a turn word, an angle and a radius.
        File.WriteAllText(path, "['runway: 36L'|'flightNum: CA1234'|'DorA: D'|[3000]|[you, 90, 2000]|[zuo, 45, 1500]|[5000]]\n\n"
            + "['runway: 18R'|'flightNum: MU5678'|'DorA: A'|[8000]|[zuo, 30, 2500]]\n");
        return path;
    }

    /// <summary>
    /// Segment i gets length i*1000, so segments=2 yields lengths 1000 and 2000.
    /// </summary>
    private String writeProfs(int segments)
    {
        StringBuilder xml = new StringBuilder("<ProfInfs><ProfInf><profID>P1</profID><profPlaneType>B738</profPlaneType>"
            + "<profPlaneID>737800</profPlaneID><profPrePlaneID>STANDARD</profPrePlaneID><profUnit>1</profUnit>"
            + "<proHangji>CA1234</proHangji><profDay> 10.00 </profDay><profBetween>2.00</profBetween><profNight>1.00</profNight><profSegment>");
        for (int i = 1; i <= segments; i++)
        {
            xml.Append("<Segment><profLength>" + i * 1000 + "</profLength><profHeight>1500</profHeight><profPush>90</profPush>"
                + "<profCode>C</profCode><profSpeed>180</profSpeed><profNoiseID>N1</profNoiseID></Segment>");
        }
        xml.Append("</profSegment></ProfInf></ProfInfs>");
        String path = Path.Combine(folder, "track.txt.xml");
        File.WriteAllText(path, xml.ToString());
        return path;
    }

    private String writeResult()
    {
        String path = Path.Combine(folder, "result.txt");
        // Seeded so the tests can prove that the submit methods append after existing content.
        File.WriteAllText(path, "BEFORE\n");
        return path;
    }

    [Fact]
    public void TrackTextBecomesTracksXml()
    {
        XmlDocument xml = new CreateTrackXMLByTXT(writeTracks()).ReadFileToArray();

        XmlNodeList tracks = xml.SelectNodes("/Tracks/Track");
        Assert.Equal(2, tracks.Count);
        Assert.Equal("CA1234", tracks[0]["TrackName"].InnerText);
        Assert.Equal("DEP", tracks[0]["TrackType"].InnerText);
        Assert.Equal("36L", tracks[0]["TrackStart"].InnerText);
        // A departure fills only TrackStart and an arrival only TrackEnd, as the second track
        // confirms.
        Assert.Equal("", tracks[0]["TrackEnd"].InnerText);
        Assert.Equal("ARR", tracks[1]["TrackType"].InnerText);
        Assert.Equal("", tracks[1]["TrackStart"].InnerText);
        Assert.Equal("18R", tracks[1]["TrackEnd"].InnerText);

        XmlNodeList segments = tracks[0].SelectNodes("TrackSegment/Segment");
        Assert.Equal(4, segments.Count);
        // The columns are direction, radius and angle. Straight segments carry angle 0 and their
        // length as radius, while the 'you' turn maps to R and 'zuo' to L.
        String[,] expected = { { "S", "3000", "0" }, { "R", "2000", "90" }, { "L", "1500", "45" }, { "S", "5000", "0" } };
        for (int i = 0; i < segments.Count; i++)
        {
            Assert.Equal(expected[i, 0], segments[i]["direction"].InnerText);
            // Radius text is trimmed because it may carry padding.
            Assert.Equal(expected[i, 1], segments[i]["radius"].InnerText.Trim());
            Assert.Equal(expected[i, 2], segments[i]["angle"].InnerText);
        }
        // XPath positions are 1-based, so Segment[2] is the [zuo, 30, 2500] turn of the arrival.
        Assert.Equal("2500", tracks[1].SelectSingleNode("TrackSegment/Segment[2]/radius").InnerText.Trim());
    }

    [Fact]
    public void TrackSectionIsAppendedInColumns()
    {
        Program program = new Program();
        String result = writeResult();

        program.submitTrackBatch(program.readTrackXMLToTracksArrayList(writeTracks()), result);

        String[] lines = File.ReadAllLines(result);
        // The TRACK header counts tracks. Each track row places the runway in the start or end
        // column by type, and its last column is the segment count: 4, then 2.
        Assert.Equal(new String[] {
            "BEFORE",
            "TRACK              2",
            "CA1234           DEP36L                       0.00         1         4",
            "           describe of track                                           ",
            "                3000        0S      3000      3000",
            "                2000       90R      2000      2000",
            "                1500       45L      1500      1500",
            "                5000        0S      5000      5000",
            "MU5678           ARR          18R             0.00         1         2",
            "           describe of track                                           ",
            "                8000        0S      8000      8000",
            "                2500       30L      2500      2500" }, lines);
    }

    [Fact]
    public void MissingTrackFileGivesAnEmptyTrackSection()
    {
        Program program = new Program();
        String result = writeResult();

        // This test never writes track.txt into its fresh folder, so the missing file yields an
        // empty list and a header count of 0.
        program.submitTrackBatch(program.readTrackXMLToTracksArrayList(Path.Combine(folder, "track.txt")), result);

        Assert.Equal(new String[] { "BEFORE", "TRACK              0" }, File.ReadAllLines(result));
    }

    [Fact]
    public void ProfSectionIsAppendedWithItsTail()
    {
        Program program = new Program();
        String result = writeResult();

        program.submitProBatch(program.readProfXMLToProfArrayList(writeProfs(2)), result);

        String[] lines = File.ReadAllLines(result);
        // A fixed tail of STATICAC 0, STATICPROF 0 and ENDOPS follows the profile section.
        Assert.Equal(new String[] {
            "BEFORE",
            "FLIGHTPROF         1",
            "P1        B738      737800      STANDARD                             1",
            "CA1234             0         0     10.00      2.00      1.00         1         2",
            "                                                           description",
            "                1000      1500        90         C       180                  N1",
            "                2000      1500        90         C       180                  N1",
            "STATICAC           0",
            "STATICPROF         0",
            "ENDOPS" }, lines);
    }

    [Fact]
    public void ProfileKeepsItsFirst27Segments()
    {
        ArrayList profs = new Program().readProfXMLToProfArrayList(writeProfs(30));

        ArrayList segments = ((ProfInf)profs[0]).proSegment;
        // From 30 input segments only the first 27 are kept, so index 26 has length 27*1000 =
        // 27000.
        Assert.Equal(27, segments.Count);
        Assert.Equal("27000", ((ProfSegment)segments[26]).profLength);
    }

    [Fact]
    public void NothingIsWrittenWithoutAnOutputFile()
    {
        Program program = new Program();
        // The path is never created here, and the assertion shows both submit methods skip writing
        // rather than creating the file.
        String result = Path.Combine(folder, "result.txt");

        program.submitTrackBatch(program.readTrackXMLToTracksArrayList(writeTracks()), result);
        program.submitProBatch(program.readProfXMLToProfArrayList(writeProfs(2)), result);

        Assert.False(File.Exists(result));
    }

    [Fact]
    public void ExecuteAppendsTrackThenProfSections()
    {
        String result = writeResult();

        new Program().execute(writeTracks(), writeProfs(2), result);

        String text = File.ReadAllText(result);
        int track = text.IndexOf("TRACK              2");
        int prof = text.IndexOf("FLIGHTPROF         1");
        // The index must be greater than 0, not just found, because the BEFORE line precedes the
        // section.
        Assert.True(track > 0);
        Assert.True(prof > track);
        Assert.EndsWith("ENDOPS" + Environment.NewLine, text);
    }
}
