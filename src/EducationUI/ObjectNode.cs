using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// An object's node that flies along a locus (ObjectLocusNode.obj).
	/// </summary>
	public class ObjectNode : GComponent
	{
	}
}
