/*
 * Holds a named book with a coin prize and an ordered list of pages, and converts the page list to
 * and from XML. name and coinPrize are not part of that XML.
 */
using UnityEngine;
using System.Xml;

public class GameBook 
{
    public string name;
    public int coinPrize;
    public System.Collections.Generic.List<GameBookPage> pageList = new System.Collections.Generic.List<GameBookPage>();

    public GameBook()
    {
        name = string.Empty;
        coinPrize = 0;
    }

    public string BookXmlString
    {
        get
        {
            string str = "<book>";
            str += "<pageCount>" + pageList.Count + "</pageCount>";
            for(int i=1;i<=pageList.Count;i++)
            {
                str += pageList[i-1].PageXmlString;   
            }
            str += "</book>";

            return str;
        }
    }

    /// <summary>
    /// Reads pageCount, treating a missing or unparsable value as 0, then loads the i-th
    /// &lt;page&gt; element into page i, adding pages only when the list is too short. A page that
    /// fails to load is logged and skipped, and pages beyond pageCount are left as they were.
    /// </summary>
    public void loadFromXml(string xmlStr)
    {
        int count = 0;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlStr);

        try
        {
            count = int.Parse(xmlDoc.GetElementsByTagName("pageCount")[0].InnerText);
        }
        catch
        {
            count = 0;
        }

        for(int i=1;i<=count;i++)
        {
            if(pageList.Count<i)
            {
                pageList.Add(new GameBookPage());
            }
            try
            {
                pageList[i-1].loadFromXml(xmlDoc.GetElementsByTagName("page")[i-1].OuterXml);
            }
            catch
            {
                Debug.Log("pageList error");
            }
        }
    }
}
