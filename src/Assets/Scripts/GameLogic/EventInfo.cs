/*
 * Describes one special event: the day it belongs to, up to 40 blocks each with a type, level,
 * position, random-placement flag and boss flag, and a text script. It can be built with uniform
 * defaults, written to XML through EventInfoXML, and rebuilt from that XML by loadFromXml, which
 * reads the same tag layout.
 */
using UnityEngine;
using System.Xml;

public class EventInfo //特殊事件管理
{
    public int dayId;
    public int blockCount;
    public string script;

    /// <summary>
    /// Parallel arrays indexed by block number. Only the first blockCount entries are meaningful,
    /// and one event holds at most 40.
    /// </summary>
    public BlockInfo.blockType[] blockType = new BlockInfo.blockType[40];
    public int[] blockLevel = new int[40];
    public bool[] isRandomPosition = new bool[40];
    public Vector2[] blockPosition = new Vector2[40];
    public bool[] isBoss = new bool[40];

    /// <summary>
    /// Each of the first blockCount entries gets the same type, level and boss flag, a fixed
    /// position of (3, 5), and isRandomPosition set to false.
    /// </summary>
    public EventInfo(int dayid1,int blockcount1,int level1=1,BlockInfo.blockType type1=BlockInfo.blockType.wind,bool isBoss1=false)
    {
        dayId = dayid1;
        blockCount = blockcount1;

        for(int i=1;i<=blockCount;i++)
        {
            blockType[i-1] = type1;
            blockLevel[i-1] = level1;
            isRandomPosition[i-1] = false;
            blockPosition[i-1] = new Vector2(3,5);
            isBoss[i-1] = isBoss1;
        }

        script = string.Empty;
    }

    public void loadFromXml(string xmlStr)
    {
        XmlDocument xmlDoc = new XmlDocument();
        XmlDocument xmlDoc2 = new XmlDocument();

        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlStr);

        dayId = int.Parse(xmlDoc.GetElementsByTagName("dayId")[0].InnerText);
        blockCount = int.Parse(xmlDoc.GetElementsByTagName("count")[0].InnerText);
        // Values are grouped by tag, not per block: the i-th <t>, <l>, <r>, <p> and <b> elements
        // together describe block i.
        for(int i=1;i<=blockCount;i++)
        {
            blockType[i-1] = (BlockInfo.blockType)int.Parse(xmlDoc.GetElementsByTagName("t")[i-1].InnerText);
            blockLevel[i-1] = int.Parse(xmlDoc.GetElementsByTagName("l")[i-1].InnerText);
            isRandomPosition[i-1] = bool.Parse(xmlDoc.GetElementsByTagName("r")[i-1].InnerText);
            // Each <p> is loaded into a second document so that only its own x and y are found.
            xmlDoc2.LoadXml(xmlDoc.GetElementsByTagName("p")[i-1].OuterXml);
            blockPosition[i-1] = new Vector2(int.Parse(xmlDoc2.GetElementsByTagName("x")[0].InnerText),int.Parse(xmlDoc2.GetElementsByTagName("y")[0].InnerText));
            isBoss[i-1] = bool.Parse(xmlDoc.GetElementsByTagName("b")[i-1].InnerText);
        }
        // InnerText returns the script with the escaping that EventInfoXML applied undone.
        script = xmlDoc.GetElementsByTagName("s")[0].InnerText;
    }

    public string EventInfoXML
    {
        get
        {
            string str = "<eventInfo>";
            str += "<dayId>" + dayId + "</dayId>";
            str += "<count>" + blockCount + "</count>";
            for(int i=1;i<=blockCount;i++)
            {
                str += "<t>" + (int)(blockType[i-1]) + "</t>";
            }
            for(int i=1;i<=blockCount;i++)
            {
                str += "<l>" + blockLevel[i-1] + "</l>";
            }
            for(int i=1;i<=blockCount;i++)
            {
                // A bool is written as True or False, which bool.Parse reads back.
                str += "<r>" + isRandomPosition[i-1] + "</r>";
            }
            for(int i=1;i<=blockCount;i++)
            {
                // Positions are rounded to whole numbers because loadFromXml parses them with
                // int.Parse.
                str += "<p><x>" + Mathf.RoundToInt(blockPosition[i-1].x) + "</x><y>" + Mathf.RoundToInt(blockPosition[i-1].y) + "</y></p>";
            }
            for(int i=1;i<=blockCount;i++)
            {
                str += "<b>" + isBoss[i-1] + "</b>";
            }

            // Escaping keeps characters such as < and & in the script from breaking the XML.
            str += "<s>" + System.Security.SecurityElement.Escape(script) + "</s>";
            str += "</eventInfo>";

            return str;
        }
    }
}
