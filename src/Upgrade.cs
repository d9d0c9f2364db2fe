using UnityEngine;

/// <summary>
/// The truck chosen on the truck screen; 1, the free truck, until one is chosen.
/// </summary>
public class Upgrade {
	public static int truckNo = 1;
}
