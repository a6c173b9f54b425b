using UnityEngine;

/// <summary>
/// Special fish shadow; all behaviour comes from FishShadowBase.
/// </summary>
public class SpecialFishShadow : FishShadowBase
{

}
