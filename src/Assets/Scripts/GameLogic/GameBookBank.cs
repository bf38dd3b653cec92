/*
 * Holds the in-game reading material. GameBookPage stores one page as parallel lists of text
 * blocks and pictures, and writes them to and reads them from a small hand-built XML format.
 * GameBookBank keeps a static list of books and a five-slot array of date strings, one per book
 * slot. initGameBookBank creates the five books and fills their titles, coin prizes and page text,
 * so it has to run before anything indexes holyBookList. The bank's XML getters serialize the book
 * list and the date array, and loadWatchStateListFromXml restores the dates by position.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// One page of a book, held as parallel lists. Text i is drawn at textPositionList[i] with
/// fontIdList[i], and picture i uses picIdList[i] with picPositionAndSizeList[i]. loadFromXml
/// depends on this pairing, because it reads each per-text and per-picture entry with the same
/// index.
/// </summary>
public class GameBookPage {
	public int pageCD;
	public List<string> textList = new List<string> ();
	public List<Vector2> textPositionList = new List<Vector2> ();
	public List<int> fontIdList = new List<int> ();
	public List<int> picIdList = new List<int> ();
	public List<Rect> picPositionAndSizeList = new List<Rect> ();

	public GameBookPage() {
		// The default CD is 5 until a loaded page's CD element replaces it.
		pageCD = 5;
	}

	/// <summary>
	/// Builds the page XML by string concatenation. Counts are written only for texts (sCount) and
	/// pictures (pCount). Positions, font ids and rects are written without counts, and the reader
	/// uses sCount and pCount to decide how many of them to read.
	/// </summary>
	public string PageXmlString {
		get {
			string xmlStr = "<page>";

			xmlStr = xmlStr + "<sCount>" + this.textList.Count + "</sCount>";
			for (int i = 1; i <= this.textList.Count; i++) {
				xmlStr = xmlStr + "<s>" + this.textList [i - 1] + "</s>";
			}

			// Coordinates are rounded to whole numbers, e.g. (160.6, 30.2) is written as x 161 and
			// y 30. Fractional positions are therefore lost in a save and load round trip.
			for (int i = 1; i <= this.textPositionList.Count; i++) {
				xmlStr = xmlStr + "<sP>" +
				"<x>" + Mathf.RoundToInt (this.textPositionList [i - 1].x) + "</x>" +
				"<y>" + Mathf.RoundToInt (this.textPositionList [i - 1].y) + "</y>" +
				"</sP>";
			}

			for (int i = 1; i <= this.fontIdList.Count; i++) {
				xmlStr = xmlStr + "<fId>" + this.fontIdList [i - 1] + "</fId>";
			}

			xmlStr = xmlStr + "<pCount>" + this.picIdList.Count + "</pCount>";
			for (int i = 1; i <= this.picIdList.Count; i++) {
				xmlStr = xmlStr + "<pId>" + this.picIdList [i - 1] + "</pId>";
			}

			// A rect is written as four rounded integers, matching the four int.Parse calls in
			// loadFromXml.
			for (int i = 1; i <= this.picPositionAndSizeList.Count; i++) {
				xmlStr = xmlStr + "<pR>" +
				"<x>" + Mathf.RoundToInt (this.picPositionAndSizeList [i - 1].x) + "</x>" +
				"<y>" + Mathf.RoundToInt (this.picPositionAndSizeList [i - 1].y) + "</y>" +
				"<width>" + Mathf.RoundToInt (this.picPositionAndSizeList [i - 1].width) + "</width>" +
				"<height>" + Mathf.RoundToInt (this.picPositionAndSizeList [i - 1].height) + "</height>" +
				"</pR>";
			}

			xmlStr = xmlStr + "<CD>" + this.pageCD + "</CD>";

			xmlStr += "</page>";

			return xmlStr;
		}
	}

	/// <summary>
	/// Fills this page in place from XML in the PageXmlString format. Existing list entries are
	/// overwritten, missing ones are appended, and entries beyond sCount or pCount are kept as they
	/// were. A failing field is logged and replaced with a default rather than stopping the load;
	/// the final CD read is the one exception.
	/// </summary>
	public void loadFromXml(string xmlStr) {
		int sCount = 0;
		int pCount = 0;

		XmlDocument mainXml = new XmlDocument ();
		// This scratch document is reused for every sP and pR element. Reparsing the element's
		// OuterXml on its own makes the x and y lookups find that element's children, not the
		// first x in the whole page.
		XmlDocument vector2Xml = new XmlDocument ();
		// A null resolver keeps LoadXml from resolving external resources such as DTDs.
		mainXml.XmlResolver = null;
		vector2Xml.XmlResolver = null;

		mainXml.LoadXml (xmlStr);

		try{
			// If sCount is missing or not a number, it becomes 0 and the loop below skips every
			// text entry.
			sCount = int.Parse(mainXml.GetElementsByTagName("sCount") [0].InnerText);
		}catch{
			Debug.Log("sCount Error");
			sCount = 0;
		}
		// The i-th sP and fId elements are paired with the i-th s element, so all three text lists
		// end up with at least sCount entries.
		for (int i = 1; i <= sCount; i++) {
			//Load textList
			if (textList.Count < i) {
				// The list is grown to index i-1 before the assignment, because indexing past
				// Count would throw.
				textList.Add(string.Empty);
			}
			try{
				this.textList[i - 1] = mainXml.GetElementsByTagName("s")[i - 1].InnerText;
			}catch{
				Debug.Log("textList Error");
				this.textList[i - 1] = string.Empty;
			}

			//Load textPositionList
			if (textPositionList.Count < i) {
				this.textPositionList.Add(new Vector2(0, 0));
			}
			try{
				vector2Xml.LoadXml (mainXml.GetElementsByTagName("sP")[i - 1].OuterXml);
				this.textPositionList[i - 1] = new Vector2(System.Int32.Parse(vector2Xml.GetElementsByTagName ("x") [0].InnerText), System.Int32.Parse(vector2Xml.GetElementsByTagName ("y") [0].InnerText));
			}catch{
				Debug.Log("textPositionList Error");
				this.textPositionList[i - 1] = new Vector2(0, 0);
			}

			//Load fontIdList
			if (fontIdList.Count < i) {
				// The appended placeholder font id is 1, but a parse failure stores 0. A page with
				// no fId elements therefore ends up with font id 0.
				this.fontIdList.Add(1);
			}
			try{
				this.fontIdList[i - 1] = System.Int32.Parse(mainXml.GetElementsByTagName("fId")[i - 1].InnerText);
			}catch{
				Debug.Log("fontIdList Error");
				this.fontIdList[i - 1] = 0;
			}
		}

		//Load PictureList
		try{
			pCount = int.Parse(mainXml.GetElementsByTagName("pCount") [0].InnerText);
		}catch{
			Debug.Log("pCount Error");
			pCount = 0;
		}
		// Pictures use the same grow-then-overwrite pattern. A missing pId falls back to 1, and a
		// missing or invalid pR falls back to a 64x64 rect at the origin.
		for (int i = 1; i <= pCount; i++) {
			//Load picIdList
			if (this.picIdList.Count < i) {
				this.picIdList.Add(1);
			}
			try{
				this.picIdList[i - 1] = System.Int32.Parse(mainXml.GetElementsByTagName("pId")[i - 1].InnerText);
			}catch{
				Debug.Log("picIdList Error");
				this.picIdList[i - 1] = 1;
			}

			//Load picPositionAndSizeList

			if (picPositionAndSizeList.Count < i) {
				this.picPositionAndSizeList.Add(new Rect(0,0,64,64));
			}
			try{
				vector2Xml.LoadXml (mainXml.GetElementsByTagName("pR")[i - 1].OuterXml);
				this.picPositionAndSizeList[i - 1] = new Rect(System.Int32.Parse(vector2Xml.GetElementsByTagName ("x") [0].InnerText), System.Int32.Parse(vector2Xml.GetElementsByTagName ("y") [0].InnerText),System.Int32.Parse(vector2Xml.GetElementsByTagName ("width") [0].InnerText),System.Int32.Parse(vector2Xml.GetElementsByTagName ("height") [0].InnerText));
			}catch{
				Debug.Log("picPositionAndSizeList Error");
				this.picPositionAndSizeList[i - 1] = new Rect(0, 0,64,64);
			}
		}

		// This read is outside any try block. A page with no CD element, or a non-numeric one,
		// throws from here after all the lists have already been updated.
		this.pageCD = System.Int32.Parse(mainXml.GetElementsByTagName("CD") [0].InnerText);


	}

}


public class GameBookBank {

	//======List of Holy Books
	public static List<GameBook> holyBookList = new List<GameBook> ();

	/// <summary>
	/// One date string per book slot, indexed like holyBookList. Its fixed length of 5 matches the
	/// five books that initGameBookBank creates and the five date elements in the watch-state XML.
	/// </summary>
	public static string[] previousWatchDate = new string[5];


	public GameBookBank () {
	}

	/// <summary>
	/// Writes a bookCount header, then appends each book's own BookXmlString in list order.
	/// </summary>
	public static string BookXmlString {
		get{
			string xmlStr = "<bookBank>";

			xmlStr = xmlStr + "<bookCount>" + holyBookList.Count + "</bookCount>";	

			for (int i = 1; i <= holyBookList.Count; i++) {
				xmlStr = xmlStr + holyBookList [i - 1].BookXmlString;
			}

			xmlStr = xmlStr + "</bookBank>";

			return xmlStr;
		}
	}

	/// <summary>
	/// Appends five new books and clears the five date slots, then fills books 0 to 4 by fixed
	/// index. A second call would append five more books that stay blank, because these assignments
	/// still target the first five.
	/// </summary>
	public static void initGameBookBank () {

		for (int i = 1; i <= 5; i++) {
			GameBookBank.holyBookList.Add(new GameBook());
			GameBookBank.previousWatchDate [i-1] = string.Empty;
		}

		holyBookList [0].name = "海姆里克急救法";
		holyBookList [1].name = "儿童溺水征兆";
		holyBookList [2].name = "电梯突然坠落的急救";
		holyBookList [3].name = "被野生动物咬伤抓伤处理";
		holyBookList [4].name = "被性侵后艾滋病阻断处理";




		holyBookList[0].coinPrize = 10;
		holyBookList[1].coinPrize = 10;
		holyBookList[2].coinPrize = 5;
		holyBookList[3].coinPrize = 20;
		holyBookList[4].coinPrize = 20;


		//海姆里克急救法
		holyBookList[0].pageList.Add (new GameBookPage ());
		// Each first page puts the title at text index 0 and the body at index 1. Positions and
		// font ids are added in the same order, font 1 for the title and font 2 for the body,
		// which keeps the parallel lists aligned.
		holyBookList [0].pageList [0].textList.Add ("海姆里克急救法");
		holyBookList [0].pageList [0].textList.Add ("【用途】\n用于气管被阻塞时的急救。\n\n【基本原理】\n由于腹部下陷，腹腔内容上移，\n迫使膈肌上升而挤压肺及支气管，\n这样每次冲击可以为气道提供一定的\n空气量，从而将异物从气管内冲出\n\n【方法概括】\n噎住时，后方环绕抱住，双掌腹部下\n向上提压。\n\n参考来源：百度百科");
		holyBookList [0].pageList [0].textPositionList.Add (new Vector2(160,30));
		holyBookList [0].pageList [0].textPositionList.Add (new Vector2(30,100));
		holyBookList [0].pageList [0].fontIdList.Add (1);
		holyBookList [0].pageList [0].fontIdList.Add (2);


		//儿童溺水征兆
		holyBookList[1].pageList.Add (new GameBookPage ());
		holyBookList [1].pageList [0].textList.Add ("儿童溺水征兆");
		holyBookList [1].pageList [0].textList.Add ("【误区】\n大部分人总认为溺水的人会在水中激烈\n地扑打呼救，事实上只有还未溺水的\n时候人才会有激烈反应，这个反应时间\n很可能非常短。之后就会因为大脑失去\n意识而停止行动\n\n【真相】\n有些人在溺水后，并不是一动不动趴在\n水里，而是静静地直立在水中，甚至\n可能头在水上\n\n【正确做法】\n如果看到小孩子直立在水中一动不动，\n应大声询问，如果没有回应。应立刻\n实施救援！\n\n参考来源：各种微信公众号文章");
		holyBookList [1].pageList [0].textPositionList.Add (new Vector2(170,30));
		holyBookList [1].pageList [0].textPositionList.Add (new Vector2(30,100));
		holyBookList [1].pageList [0].fontIdList.Add (1);
		holyBookList [1].pageList [0].fontIdList.Add (2);

		//"电梯突然坠落的急救"
		holyBookList[2].pageList.Add (new GameBookPage ());
		holyBookList [2].pageList [0].textList.Add ("电梯突然坠落的急救");
		holyBookList [2].pageList [0].textList.Add ("1.快速按下每一层楼的按键，因为有\n可能启动紧急电源，强制停下电梯；\n2.握紧手把，固定身体，避免摔倒；\n3.背部头部成一直线紧贴墙面，可以\n保护脊椎；\n4.膝盖弯曲。可以充分利用韧带缓冲力。\n\n参考来源：\n http://www.guokr.com/post/3390/");
		holyBookList [2].pageList [0].textPositionList.Add (new Vector2(140,30));
		holyBookList [2].pageList[0].textPositionList.Add (new Vector2(30,120));
		holyBookList [2].pageList [0].fontIdList.Add (1);
		holyBookList [2].pageList [0].fontIdList.Add (2);

		//"被野生动物咬伤抓伤处理"
		holyBookList[3].pageList.Add (new GameBookPage ());
		// Long books are split over several pages. Follow-up pages hold only a body text at
		// (30,50) with font 2, so each of their lists has one entry.
		holyBookList[3].pageList.Add (new GameBookPage ());
		holyBookList[3].pageList.Add (new GameBookPage ());
		holyBookList [3].pageList [0].textList.Add ("被野生动物咬伤抓伤处理");
		holyBookList [3].pageList [0].textList.Add ("【误区与真相】\n1.人们总以为只有被动物咬出血才需要\n注射狂犬疫苗。这是大错特错。\n狂犬病毒可以通过所有破损的表皮入侵\n周边神经，等到入侵到中枢神经时已必\n死无疑。只要表皮破损，就算没有出血，\n狂犬病毒一样能够感染到神经。\n2.如果连表皮都没有破损呢？一样不能\n掉以轻心！暴露在外的完好粘膜一样能\n被病毒入侵，例如口腔、鼻腔、眼睛、\n肛门、龟头等部位。\n3.此外，即使没和带病动物直接接触也\n一样有风险。因为病毒离开活体后仍能\n存活一小段时间。这就是为什么有人没\n破损的手被舔也病发身亡的。很可能他\n在之后不长的一段时间里揉了眼睛或挖\n了鼻孔或直接拿东西吃。\n");
		holyBookList [3].pageList [1].textList.Add ("【什么样的动物有危险】\n1.规范地注射过疫苗的家养宠物几乎没\n有任何危险，被健康动物咬即使咬出血也\n没有生命危险。但是野生动物则有相当大\n的风险隐患；\n2.只有哺乳动物才会传播病毒，因为只有\n哺乳动物才有完整的脊椎系统和唾液腺。\n鸟纲动物有脊椎但没有唾液腺，所以一般\n不会传播。切记蝙蝠是哺乳动物。\n\n【正确处理方法】\n一旦被非家养哺乳动物抓伤咬伤，或粘膜\n遭受对方体液污染，应立刻用清水和肥皂\n水轮流冲洗伤口20分钟以上。然后及时\n注射疫苗（一般是4~5支，具体时间周期\n遵医嘱）。伤口严重的应同时注射被动\n免疫制剂。\n");
		holyBookList [3].pageList [2].textList.Add ("【关于十日观察法的真相】\n1.十日观察法的依据是发病动物最早能够\n在发病前3天从唾液中检测出病毒的实验。\n狂犬病大致分为潜伏期、前驱期和爆发期\n这几个阶段。潜伏期无任何症状。爆发期\n则是怕光怕水狂躁咬人的阶段。前驱期则\n表现出情绪低落烦躁不安等情绪。一旦爆\n发3天内必死。所以算上之前3天。基本可\n确定如果动物的唾液中带有病毒，10天内\n必死。但是很多人误以为可以等10天再注\n射疫苗，结果耽误了预防时机。正确做法\n是立刻进行疫苗等防护处理，同时观察动\n物。如果它10天后没事，基本可以排除感\n染风险。\n2.十日观察法可操作性不强，谁被流浪动\n物咬伤了还能去抓住它关起来观察呢？\n所以事实上只能用于宠物或家畜。\n3.十日观察法只对猫狗类动物有效。对蝙\n蝠无效。部分蝙蝠可终身携带病毒而不死\n\n参考来源：中国疾控中心");
		holyBookList [3].pageList [0].textPositionList.Add (new Vector2(100,30));
		holyBookList [3].pageList [0].textPositionList.Add (new Vector2(30,100));
		holyBookList [3].pageList [1].textPositionList.Add (new Vector2(30,50));
		holyBookList [3].pageList [2].textPositionList.Add (new Vector2(30,50));
		holyBookList [3].pageList [0].fontIdList.Add (1);
		holyBookList [3].pageList [0].fontIdList.Add (2);
		holyBookList [3].pageList [1].fontIdList.Add (2);
		holyBookList [3].pageList [2].fontIdList.Add (2);

		//"被性侵后艾滋病阻断处理"
		holyBookList[4].pageList.Add (new GameBookPage ());
		holyBookList[4].pageList.Add (new GameBookPage ());
		holyBookList [4].pageList [0].textList.Add ("被性侵后艾滋病阻断处理");
		holyBookList [4].pageList [0].textList.Add ("【阻断药的类别】\n艾滋病阻断药的原理不是杀死病毒，而\n是防止病毒的扩散。合适的药物组合是\n至少三种HIV药品，包含以下六大类中\n的至少两种：\nNNRTIs （non - nucleoside reverse \n- transcriptase inhibitor）和NRTIs\n(nucleoside analog reverse - \ntranscriptase inhibitors) 是两大类\n典型的逆转录酶抑制剂；\nPIs（protenase inhibitors）主要抑制\n蛋白转录的过程；\nFusion inhibitors和entry inhibitors\n主要抑制的是病毒颗粒和CD4细胞融合和\n进入的步骤；\nINSTIs（Integrase strand transfer \ninhibitors）主要是抑制病毒合成的cDNA\n整合到宿主基因组上的过程\n参考来源：\n1.https://www.zhihu.com/question/\n30002348/answer/136521827\n2.https://aidsinfo.nih.gov/understanding\n-hiv-aids/fact-sheets/21/51/hiv-treatment\n--the-basics/");
		holyBookList [4].pageList [1].textList.Add ("【操作方法】\nHIV是有窗口期的，大约3~6周。在此期\n间，任何检测是检验不出来的。\n如果在1-2小时期间内服用阻断药，阻断\n成功的几率高达95%。越早服用越佳，4\n小时内是最有效的，24小时成功率80%，\n72小时50%。72小时后，基本无效。\nHIV阻断药国内只提供给感染艾滋病的孕\n妇和职业暴露人群，即警察、医生等在\n工作中发生高风险感染行为的人群。普\n通民众无法在医院获取，只能通过警方\n途径购买。\n阻断药疗程大约为28天。\n窗口期过后，可去当地疾控中心或传染\n病医院进行检查。\n\n参考来源：\nhttps://www.zhihu.com/question/\n36509676/answer/171810356\n");
		holyBookList [4].pageList [0].textPositionList.Add (new Vector2(100,30));
		holyBookList [4].pageList [0].textPositionList.Add (new Vector2(30,100));
		holyBookList [4].pageList [1].textPositionList.Add (new Vector2(30,50));
		holyBookList [4].pageList [0].fontIdList.Add (1);
		holyBookList [4].pageList [0].fontIdList.Add (2);
		holyBookList [4].pageList [1].fontIdList.Add (2);
	}

	public static void loadFromXml (string xmlStr) {
		XmlDocument mainXml = new XmlDocument ();
		mainXml.XmlResolver = null;
		mainXml.LoadXml (xmlStr);
	}

	//watchStateList load and parse
	public static string WatchStateListXmlString {
		// Always writes exactly five date elements in slot order, empty slots included. This keeps
		// the positions aligned with loadWatchStateListFromXml.
		get{
			string xmlStr = "<watchStateList>";
			for (int i = 1; i <= 5; i++) {
				xmlStr = xmlStr + "<date>"+previousWatchDate[i-1]+"</date>";
			}
			xmlStr += "</watchStateList>";
			return xmlStr;
		}
	}
	
	/// <summary>
	/// Reads dates by position, putting the i-th date element into slot i-1. If there are fewer
	/// than five elements, the remaining slots are logged and set to empty strings; extra elements
	/// are ignored. Malformed XML throws from LoadXml before any slot changes.
	/// </summary>
	public static void loadWatchStateListFromXml (string xmlStr) {

		XmlDocument mainXml = new XmlDocument ();
		mainXml.XmlResolver = null;

		mainXml.LoadXml (xmlStr);
		for (int i = 1; i <= 5; i++) {
			try {
				previousWatchDate [i - 1] = mainXml.GetElementsByTagName ("date") [i - 1].InnerText;
			} catch {
				Debug.Log ("holy book state load error");
				previousWatchDate [i - 1] = string.Empty;
			}

		}
	}
		
}
