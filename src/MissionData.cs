/*
 * Two static rotation counters shared across the whole program.
 */
using UnityEngine;

public class MissionData
{




	public static int RightRotationCoount;
	public static int LeftRotationCount = 0;


}
