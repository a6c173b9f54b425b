/*
 * An empty subclass of AnimationBase that BossFish spawns from the pool when a boss dies.
 */
using UnityEngine;

public class FishAnimation : AnimationBase
{   
	
}
