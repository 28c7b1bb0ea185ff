using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using DG;
using LitJson;
using BDFramework;

public enum NTPMangerStep
{
    /// <summary>
    /// StepCheckTime is implicitly 1.
    /// </summary>
    StepNone = 0,
    StepCheckTime
}
