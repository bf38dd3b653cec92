/*
 * Holds one recorded game action (a timestamp, the kind of action, and the fields that kind uses)
 * and converts it to and from a small XML fragment. Each constructor fills only the fields its
 * action needs, choosing the target field from the action where one argument can mean different
 * things. RecordStepXmlString writes a <step> element whose child tags depend on the action, and
 * loadFromXml reads the same tags back into this instance. The two switch statements must stay in
 * step: a tag written for an action has to be read under the same name for that action.
 */
using UnityEngine;
using System.Xml;

public class GameRecordStep
{
    /// <summary>
    /// Actions are stored as their integer value in &lt;a&gt; and cast back when read, so
    /// reordering members or inserting one before the end changes what existing records mean.
    /// </summary>
    public enum actionType
    {
        put, sell, skill, reset, loadBoard, nextDay, getEnemy, throwEnemy, storyScript, skillInOrder, buyMysEvent
    }
    public float actionTime;
    public actionType action;
    /// <summary>
    /// Rounded to the nearest integer when written, so (2.6, -1.4) comes back as (3, -1).
    /// </summary>
    public Vector2 centerPosition;
    public int lifeBlockId;
    public int resetCount;
    public int skillId;
    //敌人信息
    public int enemyId;
    public int enemyLevel;
    public float hpPct;
    public bool isBoss;
    /// <summary>
    /// Used by reset, loadBoard, nextDay, storyScript and skillInOrder steps; other actions neither
    /// write nor read it.
    /// </summary>
    public string script;
    //事件ID
    public int eventId;
    /// <summary>
    /// For steps that carry only text; the script defaults to an empty string.
    /// </summary>
    public GameRecordStep(float t1, actionType a1, string str1 = "")
    {
        this.actionTime = t1;
        this.action = a1;
        this.script = str1;
    }
    /// <summary>
    /// value1 goes to eventId for buyMysEvent and to resetCount for reset, and is dropped for any
    /// other action; script is left unset here.
    /// </summary>
    public GameRecordStep(float t1, actionType a1, int value1)
    {
        this.actionTime = t1;
        this.action = a1;
        if(a1 == actionType.buyMysEvent)
            this.eventId = value1;
        else if(a1 == actionType.reset)
            this.resetCount = value1;
    }
    public GameRecordStep(float t1, actionType a1, Vector2 p1)
    {
        this.actionTime = t1;
        this.action = a1;
        this.centerPosition = p1;
    }
    /// <summary>
    /// id1 becomes lifeBlockId for put and skillId for skill; for any other action only the time,
    /// action and position are kept.
    /// </summary>
    public GameRecordStep(float t1, actionType a1, Vector2 p1, int id1)
    {
        this.actionTime = t1;
        this.action = a1;
        this.centerPosition = p1;
        if (a1 == actionType.put)
            this.lifeBlockId = id1;
        else if (a1 == actionType.skill)
            this.skillId = id1;
    }
    /// <summary>
    /// Meant for enemy steps; hpPct defaults to 1 and isBoss to false, and throwEnemy steps do not
    /// write or read either of them.
    /// </summary>
    public GameRecordStep(float t1, actionType a1, Vector2 p1, int enemyId1 , int enemyLevel1 , float pct = 1, bool isBoss1 = false)
    {
        this.actionTime = t1;
        this.action = a1;
        this.centerPosition = p1;
        this.enemyId = enemyId1;
        this.enemyLevel = enemyLevel1;
        this.hpPct = pct;
        this.isBoss = isBoss1;
    }
    /// <summary>
    /// Rebuilt on every read. The &lt;t&gt; and &lt;a&gt; tags come first, followed by the tags
    /// that belong to the action.
    /// </summary>
    public string RecordStepXmlString
    {
        get
        {
            string s = "<step>";
            s += "<t>" + this.actionTime + "</t>";
            s += "<a>" + (int)(this.action) + "</a>";
            switch (this.action)
            {
                case actionType.put:
                    s += "<p><x>" + Mathf.RoundToInt(this.centerPosition.x) + "</x><y>" + Mathf.RoundToInt(this.centerPosition.y) + "</y></p>";
                    s += "<bId>" + this.lifeBlockId + "</bId>";
                    break;
                case actionType.sell:
                    s += "<p><x>" + Mathf.RoundToInt(this.centerPosition.x) + "</x><y>" + Mathf.RoundToInt(this.centerPosition.y) + "</y></p>";
                    break;
                case actionType.skill:
                    s += "<p><x>" + Mathf.RoundToInt(this.centerPosition.x) + "</x><y>" + Mathf.RoundToInt(this.centerPosition.y) + "</y></p>";
                    s += "<sId>" + this.skillId + "</sId>";
                    break;
                case actionType.reset:
                    s += "<c>" + this.resetCount + "</c>";
                    // Escape replaces XML special characters such as < and & so that the script
                    // text cannot break the markup; reading InnerText in loadFromXml returns the
                    // original text.
                    s += "<s>" + System.Security.SecurityElement.Escape(this.script) + "</s>";
                    break;
                case actionType.loadBoard:
                    s += "<s>" + System.Security.SecurityElement.Escape(this.script) + "</s>";
                    break;
                case actionType.nextDay:
                    s += "<s>" + System.Security.SecurityElement.Escape(this.script) + "</s>";
                    break;
                case actionType.getEnemy:
                    s += "<p><x>" + Mathf.RoundToInt(this.centerPosition.x) + "</x><y>" + Mathf.RoundToInt(this.centerPosition.y) + "</y></p>";
                    s += "<eId>" + this.enemyId + "</eId>";
                    s += "<eLv>" + this.enemyLevel + "</eLv>";
                    s += "<hpPct>" + this.hpPct + "</hpPct>";
                    // A bool concatenates as "True" or "False", and bool.Parse accepts either one
                    // when reading.
                    s += "<isBoss>" + this.isBoss + "</isBoss>";
                    break;
                case actionType.throwEnemy:
                    s += "<p><x>" + Mathf.RoundToInt(this.centerPosition.x) + "</x><y>" + Mathf.RoundToInt(this.centerPosition.y) + "</y></p>";
                    s += "<eId>" + this.enemyId + "</eId>";
                    s += "<eLv>" + this.enemyLevel + "</eLv>";
                    break;
                case actionType.storyScript:
                    s += "<s>" + System.Security.SecurityElement.Escape(this.script) + "</s>";
                    break;
                case actionType.skillInOrder:
                    s += "<s>" + System.Security.SecurityElement.Escape(this.script) + "</s>";
                    break;
                case actionType.buyMysEvent:
                    // Only the event id is written for this action; no position or time-dependent
                    // data beyond <t>.
                    s += "<event>" + this.eventId + "</event>";
                    break;
            }
            s += "</step>";
            return s;
        }
    }
    /// <summary>
    /// Parses one &lt;step&gt; fragment into this instance. It overwrites only the time, the action
    /// and that action's fields, so any other fields keep their previous values. A missing tag, or
    /// text that does not parse, makes the call throw.
    /// </summary>
    public void loadFromXml(string xmlStr)
    {
        XmlDocument xd = new XmlDocument();
        // The second document is loaded from the <p> element's OuterXml, so x and y are read from
        // that fragment alone.
        XmlDocument xd2 = new XmlDocument();
        //从字符串获取xmldocument
        xd.LoadXml(xmlStr);
        this.actionTime = float.Parse(xd.GetElementsByTagName("t")[0].InnerText);
        // The cast is not checked; a number outside the enum matches no case, so only the time and
        // action are set.
        this.action = (actionType)int.Parse(xd.GetElementsByTagName("a")[0].InnerText);
        switch (this.action)
        {
            case actionType.put:
                xd2.LoadXml(xd.GetElementsByTagName("p")[0].OuterXml);
                // Coordinates are parsed as integers, which is how RecordStepXmlString writes
                // them, and then widened into the float Vector2.
                this.centerPosition = new Vector2(int.Parse(xd2.GetElementsByTagName("x")[0].InnerText), int.Parse(xd2.GetElementsByTagName("y")[0].InnerText));
                this.lifeBlockId = int.Parse(xd.GetElementsByTagName("bId")[0].InnerText);
                break;
            case actionType.sell:
                xd2.LoadXml(xd.GetElementsByTagName("p")[0].OuterXml);
                this.centerPosition = new Vector2(int.Parse(xd2.GetElementsByTagName("x")[0].InnerText), int.Parse(xd2.GetElementsByTagName("y")[0].InnerText));
                break;
            case actionType.skill:
                xd2.LoadXml(xd.GetElementsByTagName("p")[0].OuterXml);
                this.centerPosition = new Vector2(int.Parse(xd2.GetElementsByTagName("x")[0].InnerText), int.Parse(xd2.GetElementsByTagName("y")[0].InnerText));
                this.skillId = int.Parse(xd.GetElementsByTagName("sId")[0].InnerText);
                break;
            case actionType.reset:
                this.resetCount = int.Parse(xd.GetElementsByTagName("c")[0].InnerText);
                this.script = xd.GetElementsByTagName("s")[0].InnerText;
                break;
            case actionType.loadBoard:
                this.script = xd.GetElementsByTagName("s")[0].InnerText;
                break;
            case actionType.nextDay:
                this.script = xd.GetElementsByTagName("s")[0].InnerText;
                break;
            case actionType.getEnemy:
                xd2.LoadXml(xd.GetElementsByTagName("p")[0].OuterXml);
                this.centerPosition = new Vector2(int.Parse(xd2.GetElementsByTagName("x")[0].InnerText), int.Parse(xd2.GetElementsByTagName("y")[0].InnerText));
                this.enemyId = int.Parse(xd.GetElementsByTagName("eId")[0].InnerText);
                this.enemyLevel = int.Parse(xd.GetElementsByTagName("eLv")[0].InnerText);
                // Read only for getEnemy; it is the same value the enemy constructor stored,
                // defaulting to 1.
                this.hpPct = float.Parse(xd.GetElementsByTagName("hpPct")[0].InnerText);
                this.isBoss = bool.Parse(xd.GetElementsByTagName("isBoss")[0].InnerText);
                break;
            case actionType.throwEnemy:
                xd2.LoadXml(xd.GetElementsByTagName("p")[0].OuterXml);
                this.centerPosition = new Vector2(int.Parse(xd2.GetElementsByTagName("x")[0].InnerText), int.Parse(xd2.GetElementsByTagName("y")[0].InnerText));
                this.enemyId = int.Parse(xd.GetElementsByTagName("eId")[0].InnerText);
                this.enemyLevel = int.Parse(xd.GetElementsByTagName("eLv")[0].InnerText);
                break;
            case actionType.storyScript:
                this.script = xd.GetElementsByTagName("s")[0].InnerText;
                break;
            case actionType.skillInOrder:
                this.script = xd.GetElementsByTagName("s")[0].InnerText;
                break;
            case actionType.buyMysEvent:
                this.eventId = int.Parse(xd.GetElementsByTagName("event")[0].InnerText);
                break;
        }
    }
}
