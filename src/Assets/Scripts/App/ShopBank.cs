/*
 * Static catalogue of 20 stage walkthrough recordings: names, prices, bought flags and the
 * GameRecord list, with the records and the flags each saved as an XML string and loaded back.
 * loadFromXml fills the name and price lists and pads recList to recordCount before loading, so it
 * must run before RecordBankXmlString is read. Bought flags round-trip separately through
 * shopBoughtStateXmlString and loadShopState. The lists are matched by index: item i has
 * itemName[i], itemPrice[i] and hasBoughtItem[i].
 */
using UnityEngine;
using System.Collections.Generic;

using System.Xml;

public class ShopBank  {
	
	// 录像闯关
	public static List<GameRecord> recList=new List<GameRecord>();
	public const int recordCount = 20;
	public static List<string> itemName = new List<string>();
	public static List<int> itemPrice = new List<int>();
	public const int itemCount = 20;
	

	public static string RecordBankXmlString {
		get{
			
			string xmlStr="<recordBank>";
			for(int i=1;i<=recordCount;i++) {
				// Needs at least recordCount entries in recList, which loadFromXml provides.
				xmlStr+=ShopBank.recList[i-1].RecordXmlString;
			}
			xmlStr+="</recordBank>";
			return xmlStr;
			
		}
	}
	
	public static void loadFromXml(string xmlStr) {
		
		// Add appends, so names and prices line up with item indexes only when both lists start
		// empty.
		ShopBank.itemName.Add("主线关卡1-1攻略录像");
		ShopBank.itemName.Add("主线关卡1-2攻略录像");
		ShopBank.itemName.Add("主线关卡1-3攻略录像");
		ShopBank.itemName.Add("主线关卡1-4攻略录像");
		ShopBank.itemName.Add("主线关卡2-1攻略录像");
		ShopBank.itemName.Add("主线关卡2-2攻略录像");
		ShopBank.itemName.Add("主线关卡2-3攻略录像");
		ShopBank.itemName.Add("主线关卡2-4攻略录像");
		ShopBank.itemName.Add("主线关卡3-1攻略录像");
		ShopBank.itemName.Add("主线关卡3-2攻略录像");
		ShopBank.itemName.Add("主线关卡3-3攻略录像");
		ShopBank.itemName.Add("主线关卡3-4攻略录像");
		ShopBank.itemName.Add("主线关卡4-1攻略录像");
		ShopBank.itemName.Add("主线关卡4-2攻略录像");
		ShopBank.itemName.Add("主线关卡4-3攻略录像");
		ShopBank.itemName.Add("主线关卡4-4攻略录像");
		ShopBank.itemName.Add("主线关卡5-1攻略录像");
		ShopBank.itemName.Add("主线关卡5-2攻略录像");
		ShopBank.itemName.Add("主线关卡5-3攻略录像");
		ShopBank.itemName.Add("主线关卡5-4攻略录像");

		ShopBank.itemPrice.Add(2);
		ShopBank.itemPrice.Add(3);
		ShopBank.itemPrice.Add(4);
		ShopBank.itemPrice.Add(5);

		ShopBank.itemPrice.Add(7);
		ShopBank.itemPrice.Add(9);
		ShopBank.itemPrice.Add(11);
		ShopBank.itemPrice.Add(13);
		ShopBank.itemPrice.Add(15);
		ShopBank.itemPrice.Add(17);
		ShopBank.itemPrice.Add(19);

		ShopBank.itemPrice.Add(24);

		ShopBank.itemPrice.Add(29);

		ShopBank.itemPrice.Add(34);

		ShopBank.itemPrice.Add(39);

		ShopBank.itemPrice.Add(44);

		ShopBank.itemPrice.Add(49);

		ShopBank.itemPrice.Add(54);

		ShopBank.itemPrice.Add(59);

		ShopBank.itemPrice.Add(64);





		
		XmlDocument xmldoc=new XmlDocument();
		xmldoc.LoadXml(xmlStr);
		
		
		for(int i=1;i<=ShopBank.recordCount;i++) {
			if(i>ShopBank.recList.Count) {
				// Pads with a blank record so that every index has an object to load into.
				ShopBank.recList.Add(new GameRecord("loadBlank","system",string.Empty,0));
			}
			
			try{
			// The i-th record element in document order fills slot i.
			ShopBank.recList[i-1].loadFromXml(xmldoc.GetElementsByTagName("record")[i-1].OuterXml);
			}
			catch(XmlException e)
			{
				// An XmlException for one record is shown as an on-screen text bullet, and the
				// loop goes on with the next record.
				GameStatus.playSound(2);
				GameStatus.textBulletList.Add(new TextBullet(e.Message,GameStatus.getBulletTextRect(e.Message.Length),new Color(0,0,0),80));
			}
		}
	}


	// shop购买状态及运营
	public static bool[] hasBoughtItem=new bool[itemCount]; 
	
	public static string shopBoughtStateXmlString {
		get{
			string xmlStr="<shopBoughtState>";
			for(int i=1;i<=ShopBank.itemCount;i++) {
				// A bool renders as "True" or "False", which bool.Parse reads back.
				xmlStr+="<b>"+ShopBank.hasBoughtItem[i-1]+"</b>";
			}
			xmlStr+="</shopBoughtState>";
			return xmlStr;
		}
	}
	
	public static void loadShopState(string shopStateXmlStr) {
		XmlDocument xmldoc=new XmlDocument();
		// LoadXml sits outside the try, so malformed XML throws to the caller.
		xmldoc.LoadXml(shopStateXmlStr);
		
		
		for(int i=1;i<=ShopBank.itemCount;i++) {
			
			try{
				ShopBank.hasBoughtItem[i-1]=bool.Parse(xmldoc.GetElementsByTagName("b")[i-1].InnerText);
			}
			catch
			{
			// The first missing or unreadable flag stops loading; that flag and all after it keep
			// their earlier values.
			break;
			}
		}

	}



















}
