/*
 * Data for one weather effect sprite: its id, screen rectangle, starting speed and g, with
 * defaults of 200 and 0.2.
 */
using UnityEngine;

// 天气弹幕 
public class WeatherEffectBullet {
	
	
	public int pId;
	public Rect position;
	
	public float startSpeed;
	public float g;
	
	public WeatherEffectBullet (int pid1, Rect position1,float g1 = 0.2f, float speed1 = 200.0f) {
		this.pId=pid1;
		this.position=position1;
		this.startSpeed=speed1;
		this.g=g1;
	}
}
