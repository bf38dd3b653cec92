/*
 * Layout constants shared across scenes: the 540 by 960 reference screen, the placement grid start
 * and cell size, board offsets and camera sizing.
 */
using UnityEngine;

public class TMConst {

	public const int stdWidth=540;
	public const int stdHeight=960;
	
	public const float placingStartXPt=30;
	public const float placingStartYPt=0;
	public const float placingCellLength=96;

	public const float mainboardOffsetX=2.7f;
	public const float mainboardOffsetY=4.8f;

	public const float farCameraSize=0.55f;

	// 摄像机原本位置的上移量
	public const float cameraFixY=0.925f;







}
