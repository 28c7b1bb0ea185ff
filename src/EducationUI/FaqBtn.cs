/*
 * A button that opens FAQWindow through PopupManager when clicked. ConstructFromXML binds its
 * children by their fixed layout indices.
 */
using FairyGUI;

namespace EducationUI
{
	public class FaqBtn : GButton
	{
		public GGraph guideTouch;
		public GImage bg;
		public GTextField label;
		public GImage redPoint;
		public const string URL = "ui://i5c3g3lsia1utadisk";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Awake();
		}

		public override void Dispose()
		{
			base.Dispose();
		}


		private void Awake()
		{
			onClick.Add(FaqBtnEvent);
		}
		
		private void FaqBtnEvent()
		{
			SingletonData<PopupManager>.Instance.ShowWindow<FAQWindow>();
		}

		public static FaqBtn CreateInstance()
		{
			return (FaqBtn)UIPackage.CreateObject("EducationUI", "FaqBtn");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			guideTouch = (GGraph)GetChildAt(1);
			bg = (GImage)GetChildAt(2);
			label = (GTextField)GetChildAt(3);
			redPoint = (GImage)GetChildAt(4);
		}

	}
}
