using System;
using BDFramework.Sound;
using FairyGUI;
using Framework.BDLog;
using UnityEngine;
using CalsaRa;
using Random = System.Random;
using BDFramework;

/// <summary>
/// Callback that takes the affected foreman's data.
/// </summary>
public delegate void MinerAppearanceDelegate(ForemanData foremanData);
