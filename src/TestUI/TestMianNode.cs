/*
 * A UI component that binds its back button and mask image from child slots 0 and 2 when built
 * from package XML, leaving slot 1 unbound.
 */
using FairyGUI;

namespace TestUI
{
	public class TestMianNode : GComponent
	{
		public GButton backButton;
		public GImage maskNode;
		public const string URL = "ui://szy81fhdsq6i2";

		public TestMianNode()
		{
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
		}

		public static TestMianNode CreateInstance()
		{
			return (TestMianNode)UIPackage.CreateObject("TestUI", "TestMianNode");
		}

		public override void ConstructFromXML(global::FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.backButton = (GButton)this.GetChildAt(0);
			this.maskNode = (GImage)this.GetChildAt(2);
		}
	}
}
