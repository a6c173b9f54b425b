/*
 * Plain fish shadow with no behavior beyond FishShadowBase; ShoalOfFish spawns it for shoal fish.
 */
using UnityEngine;


public class FishShadow : FishShadowBase
{

}
