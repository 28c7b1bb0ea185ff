using DG.Tweening;
using EducationUI;
using FairyGUI;
using UnityEngine;

namespace EducationAnimation {
public class TabUnlockTab : MonoBehaviour {
}
}
