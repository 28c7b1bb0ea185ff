/*
 * Pop-up that hosts the battle settings panel. OK applies the panel's values and restarts the
 * battle; back closes without applying them. SliderObject is the per-slider record the panel
 * keeps: its range, current value and labels. Button handlers are added in OnInit and removed in
 * Dispose before the base cleanup runs.
 */
using FairyGUI;

namespace Battle
{
    public class SliderObject
    {
        public float max;
        public float min;
        public float cur;
        public string labelString;
        public string labelSuffixString;
        public GTextField label;
        public GTextField maxLabel;
        public GTextField minLabel;
    }

	public class BattleSettingWindow : PopupWindow<BattleSettingNode>
	{
        /// <summary>
        /// The opener must set this before OK is pressed, because okButtonEvent calls restartGame
        /// on it.
        /// </summary>
        public BattleNode battleNode;

        public BattleSettingWindow()
        { 
        	PackageName = "Battle";
            ResourceName = "BattleSettingNode";
        }

        protected override void OnInit()
        {
            base.OnInit();

            _mainNode.backButton.onClick.Add(backButtonEvent);
            _mainNode.okButton.onClick.Add(okButtonEvent);
        }

		public override void Dispose ()
		{
            _mainNode.okButton.onClick.Remove(okButtonEvent);
            _mainNode.backButton.onClick.Remove(backButtonEvent);

            battleNode = null;

			base.Dispose ();
		}

        private void backButtonEvent()
        {
            CloseBtnEvent();
        }

        private void okButtonEvent()
        {
            // The values are copied to the statics first, so the restart reads the new settings.
            _mainNode.updateStaticValue();
            battleNode.restartGame();

            CloseBtnEvent();
        }
	}
}
