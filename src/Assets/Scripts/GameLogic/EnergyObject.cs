/*
 * Data component holding a default downward direction, a grid row and column, and a move cooldown.
 */
using UnityEngine;

public class EnergyObject : MonoBehaviour 
{
	public Vector3 direction = new Vector3(0,-0.96f,0);

	public int row;
	public int col;
	public float moveCD;
}
