/*
 * Settings panel where three sliders choose the speed, bullet and health values for a battle. The
 * chosen values live in static fields, so they outlast any one panel, and each new panel starts
 * its sliders from them. Moving a slider updates only its SliderObject and label. Nothing reaches
 * the statics until updateStaticValue copies them over, so a panel closed without that call leaves
 * the settings unchanged.
 */
using FairyGUI;

namespace Battle
{
	public class BattleSettingNode : GComponent
	{
		public	  GGraph     bg             ;
		public    GSlider    speedSlider    ;
		public    GSlider    bulletSlider   ;
		public    GSlider    healthSlider   ;
		public    GTextField titleLabel     ;
		public    GButton    backButton     ;
		public    ShootButton    okButton       ;
		public    GTextField speedLabel     ;
		public    GTextField bulletLabel    ;
		public    GTextField healthLabel    ;
		public    GTextField speedMinLabel  ;
		public    GTextField speedMaxLabel  ;
		public    GTextField bulletMinLabel ;
		public    GTextField bulletMaxLabel ;
		public    GTextField healthMinLabel ;
		public    GTextField healthMaxLabel ;
		public const string URL            = "ui://14mji3uqrs291i";

		/// <summary>
		/// Slider ranges are speed 1 to 4, bullet 5 to 20 and health 10 to 40. The minimums also
		/// seed the statics below.
		/// </summary>
		private static readonly float MinSpeed     = 1f;
		private static readonly float MaxSpeed     = 4f;
		private static readonly float MinBullet    = 5f;
		private static readonly float MaxBullet    = 20f;
		private static readonly float MinHealth    = 10f;
		private static readonly float MaxHealth    = 40f;

		public static float            Speed = MinSpeed;
		/// <summary>
		/// Bullet and Health are stored as ints while their sliders yield floats, so
		/// ObjectConvert.toInt converts them here and on every copy.
		/// </summary>
		public static int            Bullet = ObjectConvert.toInt(MinBullet);
		public static int            Health = ObjectConvert.toInt(MinHealth);

		private SliderObject           _speedObj;
		private SliderObject           _bulletObj;
		private SliderObject           _healthObj;

		public override void ConstructFromResource ()
		{
			base.ConstructFromResource ();

			// Runs after base construction, by which point ConstructFromXML has already bound the
			// slider and label fields.
			onInitSlider ();
		}

		private void onInitSlider()
		{
			_speedObj = initSlider(speedSlider, speedLabel, speedMinLabel, speedMaxLabel, MinSpeed, MaxSpeed, Speed);
			_bulletObj = initSlider(bulletSlider, bulletLabel, bulletMinLabel, bulletMaxLabel, MinBullet, MaxBullet, Bullet);
			_healthObj = initSlider(healthSlider, healthLabel, healthMinLabel, healthMaxLabel, MinHealth, MaxHealth, Health);
		}

		/// <summary>
		/// The slider starts at the value in use and shows it beside its range; a move keeps it.
		/// </summary>
		private SliderObject initSlider(GSlider slider, GTextField label, GTextField minLabel, GTextField maxLabel, float min, float max, float cur)
		{
			// The returned object holds the live value that updateStaticValue reads later.
			SliderObject sliderObj = new SliderObject { min = min, max = max, cur = cur, label = label, minLabel = minLabel, maxLabel = maxLabel };
			slider.min = min;
			slider.max = max;
			// Starts at the stored static value; for example, a Speed of 2.5 puts the thumb
			// halfway along the 1 to 4 range.
			slider.value = cur;
			minLabel.text = min.ToString();
			maxLabel.text = max.ToString();
			label.text = cur.ToString();
			slider.onChanged.Add(() =>
			{
				// GSlider reports a double, which is narrowed to float here. The label then shows
				// it through float.ToString, e.g. "12".
				sliderObj.cur = (float)slider.value;
				label.text = sliderObj.cur.ToString();
			});
			return sliderObj;
		}

		public 	void updateStaticValue ()
		{
            // Requires onInitSlider to have run, because the three SliderObjects are created
            // there. For example, a bullet slider left at 12 gives Bullet = 12.
            Speed = _speedObj.cur;
			Bullet = ObjectConvert.toInt (_bulletObj.cur);
			Health = ObjectConvert.toInt (_healthObj.cur);
		}

		public static BattleSettingNode CreateInstance()
		{
			return (BattleSettingNode)UIPackage.CreateObject("Battle", "BattleSettingNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices 0 to 15 follow the package's child order. The child at index 6 must be a
			// ShootButton in that layout.
			bg             = (GGraph)GetChildAt(0);
			speedSlider    = (GSlider)GetChildAt(1);
			bulletSlider   = (GSlider)GetChildAt(2);
			healthSlider   = (GSlider)GetChildAt(3);
			titleLabel     = (GTextField)GetChildAt(4);
			backButton     = (GButton)GetChildAt(5);
			okButton       = (ShootButton)GetChildAt(6);
			speedLabel     = (GTextField)GetChildAt(7);
			bulletLabel    = (GTextField)GetChildAt(8);
			healthLabel    = (GTextField)GetChildAt(9);
			speedMinLabel  = (GTextField)GetChildAt(10);
			speedMaxLabel  = (GTextField)GetChildAt(11);
			bulletMinLabel = (GTextField)GetChildAt(12);
			bulletMaxLabel = (GTextField)GetChildAt(13);
			healthMinLabel = (GTextField)GetChildAt(14);
			healthMaxLabel = (GTextField)GetChildAt(15);
		}
	}
}
