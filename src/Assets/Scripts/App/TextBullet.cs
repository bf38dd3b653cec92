/*
 * Data for one scrolling on-screen text message, stamped with a uid from a global counter.
 */
using UnityEngine;

// 弹幕：数据模型类
public class TextBullet {
	public string text=string.Empty;
	public Rect position;
	public float speed;
	public Color color;
	public int uid;
	public TextBullet (string text1, Rect position1, Color color1,float speed1=80.0f) {
		this.text=text1;
		this.position=position1;
		this.color=color1;
		this.speed=speed1;
		this.uid=GameStatus.currentTextBulletUid;
		// The counter wraps: a counter of 2000 hands out uid 2000, steps to 2001 and is reset to
		// 1, so uids repeat after 2000 bullets.
		GameStatus.currentTextBulletUid++;
		if(GameStatus.currentTextBulletUid>2000) {
			GameStatus.currentTextBulletUid-=2000;

		}
		
	}
}
