/*
 * Stores replays of play sessions. A GameRecord holds header fields, a copy of the stage rules and
 * a list of days; each GameRecordDay holds a list of steps; GameRecordBank keeps a static list of
 * records. Each level serializes itself by concatenating its children's XML strings, and
 * loadFromXml reverses this by reparsing each child element's OuterXml in a fresh document. The
 * bank reads and writes only the first trueCount records, so trueCount must be set before loading.
 * A record's size and duration are derived from its serialized string and its last step time.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class GameRecord {
	public string recordName;
	public string authorName;
	public string comment;
	public string date;
	public int type;
	public int formVersion;
	public int balanceVersion;
	public StageInfo rule;
	public bool isWin;
	public List<GameRecordDay> recDayList = new List<GameRecordDay>();

	/// <summary>
	/// Records the current format and bundle versions. When the current stage is between 1 and 21,
	/// it copies that stage's rules by reparsing the stage's XML; otherwise the rule stays a fresh
	/// StageInfo. date stays null here, and a null date is written as an empty date element.
	/// </summary>
	public GameRecord (string recordName1, string authorName1, string comment1 = "", int type1 = 0) {
		recordName = recordName1;
		authorName = authorName1;
		comment = comment1;
		type = type1;
		formVersion = GameStatus.recordFormVersion;
		balanceVersion = GameStatus.currentBundleVersion;
		rule = new StageInfo();
		if (GameStatus.currentStage >= 1 && GameStatus.currentStage <= 21) {
			rule.loadFromXml(MapBank.myMap.stageList[GameStatus.currentStage - 1].StageInfoXML);
		}
		isWin = false;
	}

	/// <summary>
	/// Text fields are escaped with SecurityElement.Escape and the rule is embedded through
	/// StageInfoXML. The days follow recDayCount, which loadFromXml uses to know how many day
	/// elements to read back.
	/// </summary>
	public string RecordXmlString {
		get{
			string xmlStr = "<record>";
			//recordName
			xmlStr = xmlStr + "<recordName>" + System.Security.SecurityElement.Escape(recordName) + "</recordName>";

			//authorName
			xmlStr = xmlStr + "<authorName>" + System.Security.SecurityElement.Escape(authorName) + "</authorName>";

			//comment
			xmlStr = xmlStr + "<comment>" + System.Security.SecurityElement.Escape(comment) + "</comment>";

			//date
			xmlStr = xmlStr + "<date>" + date + "</date>";

			//type
			xmlStr = xmlStr + "<type>" + type + "</type>";

			//formVersion
			xmlStr = xmlStr + "<formVersion>" + formVersion + "</formVersion>";

			//balanceVersion
			xmlStr = xmlStr + "<balanceVersion>" + balanceVersion + "</balanceVersion>";

			//rule
			xmlStr += rule.StageInfoXML;

			//isWin
			xmlStr = xmlStr + "<isWin>" + isWin + "</isWin>";

			//recDayCount
			xmlStr = xmlStr + "<recDayCount>" + recDayList.Count + "</recDayCount>";

			//record
			for (int i = 1; i <= recDayList.Count; i++) {
				xmlStr += recDayList[i - 1].RecordDayXmlString;
			}
			xmlStr += "</record>";
			return xmlStr;
		}
	}

	/// <summary>
	/// Header-only summary used for listings. It calls SizeKB, which builds the full
	/// RecordXmlString, so its cost grows with the size of the whole record.
	/// </summary>
	public string RecordXmlBrief {
		get{
			string xmlStr = "<recordBrief>";
			xmlStr = xmlStr + "<recordName>" + System.Security.SecurityElement.Escape(recordName) + "</recordName>";
			xmlStr = xmlStr + "<authorName>" + System.Security.SecurityElement.Escape(authorName) + "</authorName>";
			xmlStr = xmlStr + "<comment>" + System.Security.SecurityElement.Escape(comment) + "</comment>";
			xmlStr = xmlStr + "<date>" + date + "</date>";
			xmlStr = xmlStr + "<type>" + type + "</type>";
			xmlStr = xmlStr + "<formVersion>" + formVersion + "</formVersion>";
			xmlStr = xmlStr + "<balanceVersion>" + balanceVersion + "</balanceVersion>";
			xmlStr = xmlStr + "<isWin>" + isWin + "</isWin>";
			xmlStr = xmlStr + "<recDayCount>" + recDayList.Count + "</recDayCount>";
			xmlStr = xmlStr + "<sizeKB>" + SizeKB + "</sizeKB>";
			xmlStr = xmlStr + "<timeLength>" + RecordTimeLength + "</timeLength>";
			xmlStr += "</recordBrief>";
			return xmlStr;
		}
	}

	/// <summary>
	/// Required fields throw if missing: the names, comment, type, versions, isWin and recDayCount.
	/// date and stageInfo are optional. Each lookup searches the whole document and takes the first
	/// matching element in document order.
	/// </summary>
	public void loadFromXml(string xmlStr) {

		int recordDayCount = 0;

		XmlDocument mainXml = new XmlDocument ();
		mainXml.XmlResolver = null;
		mainXml.LoadXml (xmlStr);

		//recordName
		recordName = mainXml.GetElementsByTagName("recordName")[0].InnerText;

		//authorName
		authorName = mainXml.GetElementsByTagName("authorName")[0].InnerText;

		//comment
		comment = mainXml.GetElementsByTagName("comment")[0].InnerText;

		//date
		try{
			date = mainXml.GetElementsByTagName("date")[0].InnerText;
		}catch{
			// A record with no date gets a fixed placeholder label instead of throwing.
			date = "史前录像";
		}

		//type
		type = int.Parse(mainXml.GetElementsByTagName("type")[0].InnerText);

		//formVersion
		formVersion = int.Parse(mainXml.GetElementsByTagName("formVersion")[0].InnerText);

		//balanceVersion
		balanceVersion = int.Parse(mainXml.GetElementsByTagName("balanceVersion")[0].InnerText);

		//stageInfo
		try{
			// A stageInfo that is missing or fails to load is ignored, and the rule set up by the
			// constructor is kept.
			rule.loadFromXml(mainXml.GetElementsByTagName("stageInfo")[0].OuterXml);
		}catch{
		}

		//isWin
		isWin = bool.Parse(mainXml.GetElementsByTagName("isWin")[0].InnerText);

		//recDayCount
		recordDayCount = int.Parse(mainXml.GetElementsByTagName("recDayCount")[0].InnerText);

		//record
		recDayList.Clear ();
		// The days are cleared first, so a reload replaces them. The i-th day element goes to day
		// i-1, and the number of days comes from recDayCount.
		for (int i = 1; i <= recordDayCount; i++) {
			recDayList.Add(new GameRecordDay());
			recDayList[i-1].loadFromXml(mainXml.GetElementsByTagName("day")[i-1].OuterXml);
		}
	}

	public int SizeKB {
		get {
			// Divides the serialized length in characters by 1000 and rounds up, e.g. 1501
			// characters gives 2. The length counts characters, not encoded bytes.
			return Mathf.CeilToInt(RecordXmlString.Length/1000.0f);
		}
	}

	/// <summary>
	/// Formats the time of the last step. If the last day has no steps and an earlier day exists,
	/// the previous day's last step is used instead. Example: 3725.37 gives hour 1, min 62 and sec
	/// 5, shown as 1:2'5''; the fraction is dropped whenever hours are shown.
	/// </summary>
	public string RecordTimeStr {
		get {
			int dayCount;
			int stepCount;
			float timeStamp = 0;
			int sec = 0;
			int min = 0;
			int hour = 0;
			float diffTime = 0;
			dayCount = recDayList.Count;
			if (recDayList [dayCount - 1].recordStepList.Count == 0 && dayCount >= 2) {
				stepCount = recDayList [dayCount - 2].recordStepList.Count;
				timeStamp = recDayList [dayCount - 2].recordStepList [stepCount - 1].actionTime;
			} else if (recDayList [dayCount - 1].recordStepList.Count > 0) {
				stepCount = recDayList [dayCount - 1].recordStepList.Count;
				timeStamp = recDayList [dayCount - 1].recordStepList [stepCount - 1].actionTime;
			}

			// Keeps two decimals of the fractional part by truncating, e.g. 75.378 gives 0.37. In
			// the minute and second formats this value is appended with its leading "0." removed,
			// so 75.378 is shown as 1'15''37.
			diffTime = Mathf.FloorToInt((timeStamp - Mathf.FloorToInt(timeStamp)) * 100) / 100.0f;

			sec = Mathf.FloorToInt(timeStamp) % 60;
			min = Mathf.FloorToInt(timeStamp) / 60;
			hour = Mathf.FloorToInt(timeStamp) / 3600;

			if (hour > 0){
				return hour + ":" + (min % 60) + "'" + sec + "''";
			} else {
				if (min > 0) {
					if (diffTime == 0)
						return min + "'" + sec + "''";
					else
						return min + "'" + sec + "''" + diffTime.ToString().Remove(0,2);
				}else{
					if (diffTime == 0)
						return sec + "''";
					else
						return sec + "''" + diffTime.ToString().Remove(0,2);
				}
			}

		}
	}


	/// <summary>
	/// Chooses the step the same way as RecordTimeStr but returns the raw actionTime in seconds. It
	/// returns 0 when the chosen day has no steps.
	/// </summary>
	public float RecordTimeLength {
		get{
			int dayCount;
			int stepCount;
			dayCount = recDayList.Count;
			if (recDayList [dayCount - 1].recordStepList.Count == 0 && dayCount >= 2)
				dayCount--;	// 最后一天尚无步骤时取前一天，同RecordTimeStr
			stepCount = recDayList [dayCount - 1].recordStepList.Count;
			return stepCount == 0 ? 0 : recDayList [dayCount - 1].recordStepList [stepCount - 1].actionTime;
		}
	}

	public int TrueDays {
		get{
			return recDayList.Count - 1;
		}
	}
}

/// <summary>
/// trueCount, not recList.Count, decides how many records are written and loaded, so recList may
/// hold more entries than are saved.
/// </summary>
public class GameRecordBank {
	public static List<GameRecord> recList = new List<GameRecord> ();
	public static int trueCount = 0;
	public static int maxCount = 20;

	public GameRecordBank () {
	}

	public static string RecordBankXmlString {
		get{
			string xmlStr = "<recordBank>";
			for (int i = 1; i <= trueCount; i++) {
				xmlStr += recList [i - 1].RecordXmlString;
			}
			xmlStr += "</recordBank>";
			return xmlStr;
		}
	}

	public static string RecordBankBriefXML {
		get{
			string xmlStr = "<recordBankBrief>";

			// Only the brief writes trueCount. The full bank XML has no count, which is why
			// trueCount must be set before loadFromXml.
			xmlStr = xmlStr + "<trueCount>" + trueCount + "</trueCount>";

			//record
			for (int i = 1; i <= trueCount; i++) {
				xmlStr += recList [i - 1].RecordXmlBrief;
			}
			xmlStr += "</recordBankBrief>";
			return xmlStr;
		}
	}


	/// <summary>
	/// Loads the first trueCount record elements into recList by position, appending placeholder
	/// records when the list is too short. A placeholder runs GameRecord's constructor, which reads
	/// game status and may copy the current stage's rules before loadFromXml overwrites them.
	/// </summary>
	public static void loadFromXml (string xmlStr) {
		XmlDocument mainXml = new XmlDocument ();
		mainXml.XmlResolver = null;
		mainXml.LoadXml (xmlStr);
		for (int i = 1; i <= trueCount; i++) {
			if (i > recList.Count) {
				recList.Add(new GameRecord("loadBlank", "system", string.Empty, 0));
			}
			recList[i-1].loadFromXml(mainXml.GetElementsByTagName("record")[i - 1].OuterXml);

		}
	}

}

public class GameRecordDay {
	public int weather;
	public int startMoney;
	public List<GameRecordStep> recordStepList;

	public GameRecordDay () {
		weather = 1;
		// The starting money is taken from the player's money at the moment the day object is
		// created. A loaded day overwrites it from the startMoney element.
		startMoney = GameStatus.playerStatus.money;
		recordStepList = new List<GameRecordStep>();
	}

	public string RecordDayXmlString {
		get{
			string xmlStr = "<day>";

			//weather
			xmlStr = xmlStr + "<weather>" + weather + "</weather>";

			//startMoney
			xmlStr = xmlStr + "<startMoney>" + startMoney + "</startMoney>";

			//stepCount
			xmlStr = xmlStr + "<stepCount>" + recordStepList.Count + "</stepCount>";

			//step
			for (int i = 1; i <= recordStepList.Count; i++) {
				xmlStr += recordStepList[i - 1].RecordStepXmlString;
			}
			xmlStr += "</day>";
			return xmlStr;
		}
	}

	/// <summary>
	/// Clears the steps, then creates each one with a placeholder storyScript action. Each
	/// placeholder is overwritten from the i-th step element, and stepCount gives how many steps
	/// there are.
	/// </summary>
	public void loadFromXml(string xmlStr) {
		int recordStepCount = 0;

		XmlDocument mainXml = new XmlDocument ();
		mainXml.XmlResolver = null;
		mainXml.LoadXml (xmlStr);

		//weather
		weather = int.Parse(mainXml.GetElementsByTagName("weather")[0].InnerText);
		
		//startMoney
		startMoney = int.Parse(mainXml.GetElementsByTagName("startMoney")[0].InnerText);

		//stepCount
		recordStepCount = int.Parse(mainXml.GetElementsByTagName("stepCount")[0].InnerText);

		//step
		recordStepList.Clear ();
		for (int i = 1; i <= recordStepCount; i++) {
			recordStepList.Add(new GameRecordStep(0,GameRecordStep.actionType.storyScript,string.Empty));
			recordStepList[i-1].loadFromXml(mainXml.GetElementsByTagName("step")[i - 1].OuterXml);
		}
	}

}
