/*
 * An empty MonoBehaviour component with no fields or methods of its own.
 */
using UnityEngine;

namespace EducationAnimation {
public class TabUnlockTab : MonoBehaviour {
}
}
