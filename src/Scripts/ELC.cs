/*
 * Gives the reciprocals of powers of two, from one half down to 1/256, as compile-time float
 * constants.
 */
using UnityEngine;

public class ELC {//Extreme Low Level Constants

	#region Public Fields
	public const float CELL256 = 1.0f / 256.0f;
	public const float CELL128 = 1.0f / 128.0f;
	public const float CELL64 = 1.0f / 64.0f;
	public const float CELL32 = 1.0f / 32.0f;
	public const float CELL16 = 1.0f / 16.0f;
	public const float CELL8 = 1.0f / 8.0f;
	public const float CELL4 = 1.0f / 4.0f;
	public const float CELL2 = 1.0f / 2.0f; 
	#endregion
}
