/*
 * Model of one stage: page count, day limit, starting money, win-condition flags, a weather
 * sequence and its events, with an XML round-trip and a readable goal text. StageInfoXML writes
 * the fields in a fixed order, and loadFromXml reads them back by tag name, so both must keep the
 * same tag names. Events go through EventInfo's own XML. ruleString turns the flags into the goal
 * shown to the player.
 */
using UnityEngine;

using System.Xml;

// stage model
public class StageInfo  {
	public string title;
	public string[] desc=new string[3];

	public int preparePageCount=0;
	public int days=5;
	public int startMoney=30;

	public bool isDaysDeadline=false;
	public bool isForBoss=false;
	public bool isForClear=false;
	public bool isEndlessMode=false;
	public bool isFightMode=false;

	public int resourcesRequest=0;

	public int weatherPoolLength=9;
	/// <summary>
	/// Holds up to 100 entries; only the first weatherPoolLength are used, so that length must stay
	/// at or below 100.
	/// </summary>
	public int[] weatherPool=new int[100];
	public bool isWeatherInCircle=false;

	public int eventCount=0;

	/// <summary>
	/// Holds up to 999 events; only the first eventCount slots are filled and serialized.
	/// </summary>
	public EventInfo[] eventList=new EventInfo[999];

	public StageInfo() {
		
		
		this.preparePageCount=0;
		this.days=5;
		this.startMoney=30;

		this.isDaysDeadline=false;
		this.isForBoss=false;
		this.isForClear=false;
		this.isEndlessMode=false;
		this.isFightMode=false;

		this.resourcesRequest=0;

		this.weatherPoolLength=9;
		// Default nine-step weather sequence, matching weatherPoolLength 9.
		this.weatherPool[0]=1;
		this.weatherPool[1]=2;
		this.weatherPool[2]=3;
		this.weatherPool[3]=4;
		this.weatherPool[4]=5;
		this.weatherPool[5]=6;
		this.weatherPool[6]=2;
		this.weatherPool[7]=3;
		this.weatherPool[8]=4;
		this.isWeatherInCircle=false;

		this.eventCount=0;
		
	}




	public string StageInfoXML {
		get{
			
			string xmlStr="<stageInfo>";
			xmlStr+="<preparePageCount>"+this.preparePageCount+"</preparePageCount>";
			xmlStr+="<days>"+this.days+"</days>";
			xmlStr+="<startMoney>"+this.startMoney+"</startMoney>";
			// Bools are written as "True" or "False", which bool.Parse accepts on load.
			xmlStr+="<isDaysDeadline>"+this.isDaysDeadline+"</isDaysDeadline>";
			xmlStr+="<isForBoss>"+this.isForBoss+"</isForBoss>";
			xmlStr+="<isForClear>"+this.isForClear+"</isForClear>";
			xmlStr+="<isEndlessMode>"+this.isEndlessMode+"</isEndlessMode>";
			xmlStr+="<isFightMode>"+this.isFightMode+"</isFightMode>";
			xmlStr+="<resourcesRequest>"+this.resourcesRequest+"</resourcesRequest>";
			xmlStr+="<weatherPoolLength>"+this.weatherPoolLength+"</weatherPoolLength>";
			for(int i=1;i<=this.weatherPoolLength;i++) {
				// Weather entries go out as bare w elements, one per used slot, and are read back
				// in the same order.
				xmlStr+="<w>"+this.weatherPool[i-1]+"</w>";
			}
			xmlStr+="<isWeatherInCircle>"+this.isWeatherInCircle+"</isWeatherInCircle>";

			xmlStr+="<eventCount>"+this.eventCount+"</eventCount>";

			for(int i=1;i<=eventCount;i++) {
				// Each event appends its own eventInfo element after the stage fields.
				xmlStr+=this.eventList[i-1].EventInfoXML;
			}
			
			xmlStr+="</stageInfo>";
			return xmlStr;
			
		}
	}
	
	public void loadFromXml(string xmlStr) {
		
		XmlDocument xmldoc=new XmlDocument();
		xmldoc.LoadXml(xmlStr);

		// GetElementsByTagName searches the whole document; stage fields come before the event
		// blocks in StageInfoXML, so [0] picks the stage's own value. A missing tag throws.
		this.preparePageCount=int.Parse(xmldoc.GetElementsByTagName("preparePageCount")[0].InnerText);
		this.days=int.Parse(xmldoc.GetElementsByTagName("days")[0].InnerText);
		this.startMoney=int.Parse(xmldoc.GetElementsByTagName("startMoney")[0].InnerText);

		this.isDaysDeadline=bool.Parse(xmldoc.GetElementsByTagName("isDaysDeadline")[0].InnerText);
		this.isForBoss=bool.Parse(xmldoc.GetElementsByTagName("isForBoss")[0].InnerText);
		this.isForClear=bool.Parse(xmldoc.GetElementsByTagName("isForClear")[0].InnerText);
		this.isEndlessMode=bool.Parse(xmldoc.GetElementsByTagName("isEndlessMode")[0].InnerText);
		this.isFightMode=bool.Parse(xmldoc.GetElementsByTagName("isFightMode")[0].InnerText);

		this.resourcesRequest=int.Parse(xmldoc.GetElementsByTagName("resourcesRequest")[0].InnerText);

		this.weatherPoolLength=int.Parse(xmldoc.GetElementsByTagName("weatherPoolLength")[0].InnerText);
		for(int i=1;i<=weatherPoolLength;i++)
		{
			this.weatherPool[i-1]=int.Parse(xmldoc.GetElementsByTagName("w")[i-1].InnerText);

		}

		this.isWeatherInCircle=bool.Parse(xmldoc.GetElementsByTagName("isWeatherInCircle")[0].InnerText);
		
		this.eventCount=int.Parse(xmldoc.GetElementsByTagName("eventCount")[0].InnerText);
		for(int i=1;i<=this.eventCount;i++) {
			// Each slot gets a new EventInfo with placeholder arguments, which loadFromXml then
			// overwrites from the i-th eventInfo element.
			this.eventList[i-1]=new EventInfo(0,1,1, BlockInfo.blockType.wind,false);
			this.eventList[i-1].loadFromXml(xmldoc.GetElementsByTagName("eventInfo")[i-1].OuterXml);
			
		}
		
		
	}








	/// <summary>
	/// Priority runs endless mode, then deadline goals, then undated goals, then plain survival.
	/// With isDaysDeadline, days 7 and resourcesRequest 50 the result is "7天内资源数量达到50"; with no
	/// flags and no request it is "存活5天" at the default 5 days.
	/// </summary>
	public string ruleString {
		get{
			string ruleStr=string.Empty;
			if(this.isEndlessMode) {
				ruleStr="挑战排行榜记录";
			}
			else if (this.isDaysDeadline) {
				// Within a deadline, boss wins over clear and clear over resource count; a
				// deadline with none of the three returns the empty string.
				if(this.isForBoss) {
					
					ruleStr=days+"天内消灭BOSS";
					
				}
				else if(this.isForClear) {
					ruleStr=days+"天内消灭所有怪";
					
				}
				else if(this.resourcesRequest>0) {
					
					ruleStr=days+"天内资源数量达到"+resourcesRequest;
					
				}
				
				
			}
			
			else if(this.isForBoss) {
				
				ruleStr="消灭BOSS";
				
			}
			else if(this.isForClear) {
				ruleStr="消灭所有怪";
				
			}
			else if(this.resourcesRequest>0) {
				
				ruleStr="资源数量达到"+resourcesRequest;
				
			}
			else{
				ruleStr="存活"+this.days+"天";
				
			}

			return ruleStr;
			

		}
	}




}
