/*
 * Save-slot data: player name, version, progress and a ten-entry ranking of best days and times,
 * with an XML round-trip for the ranking. hasBreakTheGame is static and shared by all slots.
 */
using UnityEngine;
using System.Xml;

public class SlotStatus {
	
	// 排行榜数据
	public static bool hasBreakTheGame=false;
	public string playerName;
	public int slotVersion=1;
	public int levelProgress=1;

	public int[] bestDays=new int[10];
	public int[] bestTime=new int[10];
	
	public SlotStatus ()
	{
		this.playerName="小树魂";
		for(int i=1;i<=10;i++) {
			// Defaults descend: entry 1 is 100 days and 3000, entry 10 is 10 days and 300.
			this.bestDays[i-1]=(11-i)*10;
			this.bestTime[i-1]=(11-i)*300;
		}

	}





	public void resetRankList() {
		for(int i=1;i<=10;i++) {
			this.bestDays[i-1]=(11-i)*10;
			this.bestTime[i-1]=(11-i)*300;
		}
	}


	public string RankListXmlString {
		get{
			
			string xmlStr="<rankList>";
			for(int i=1;i<=10;i++) {
				xmlStr+="<e>";
				xmlStr+="<day>"+bestDays[i-1]+"</day>";
				xmlStr+="<time>"+bestTime[i-1]+"</time>";
				xmlStr+="</e>";
			}
			
			xmlStr+="</rankList>";
			return xmlStr;
			
		}
	}
	
	public void rankListLoadFromXml(string xmlStr) {
		
		
		XmlDocument xmldoc=new XmlDocument();
		XmlDocument entryxmldoc=new XmlDocument();
		xmldoc.LoadXml(xmlStr);
		for(int i=1;i<=10;i++) {
			// Each entry is parsed on its own so that [0] finds that entry's own day and time; ten
			// e elements are expected.
			entryxmldoc.LoadXml(xmldoc.GetElementsByTagName("e")[i-1].OuterXml);
			bestDays[i-1]=int.Parse(entryxmldoc.GetElementsByTagName("day")[0].InnerText);
			bestTime[i-1]=int.Parse(entryxmldoc.GetElementsByTagName("time")[0].InnerText);


		}

	}
	











}
