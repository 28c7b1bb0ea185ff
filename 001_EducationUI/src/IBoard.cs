using DragonBones;
using UnityEngine;
using LuaInterface;
using BDFramework.UFlux;
using FairyGUI;
using DG.Tweening;
using BDFramework.Sound;
using CalsaRa;
using Framework.BDLog;
using LitJson;
using BDFramework;

/// <summary>
/// Internal interface for objects that show an editable text value.
/// </summary>
interface IBoard
{
    void SetText(string str);

    string GetText();
}
