/*
 * A network loading overlay whose visibility follows the show property. The animated part appears
 * only after a half-second delay, so a short request shows the overlay without the animation.
 */
using FairyGUI;

namespace CommonUI
{
    /// <summary>
    /// class : NetworkLoadingNode
    /// </summary>
    public class NetworkLoadingNode : GComponent
    {
        #region default
        public Controller status;
        public GGraph background;
        public GMovieClip animation;
        public const string URL = "ui://qplaitbvhdbsta6y";

        private bool _show;
        private float _delay = 0.5f;
        /// <summary>
        /// Setting the same value does nothing, so repeated sets never reschedule the delay.
        /// </summary>
        public bool show
        {
            get
            {
                return _show;
            }
            set
            {
                if (_show == value)
                {
                    return;
                }
                // Turning the overlay off cancels a pending delayed show. Turning it on resets the
                // page to hideAnimation and schedules ShowAnimation once after _delay, so a show
                // that lasts under 0.5 s never reaches the animation page.
                if (_show)
                {
                    FairyGUI.Timers.inst.Remove(this.ShowAnimation);
                }
                else
                {
                    FairyGUI.Timers.inst.Add(_delay, 1, this.ShowAnimation);
                    this.HideAnimation();
                }

                // Visibility switches immediately in both directions; only the animation page is
                // delayed.
                _show = value;

                this.visible = _show;
                
            }
        }

        private void ShowAnimation(object param)
        {
            this.status.selectedPage = "showAnimation";

        }

        private void HideAnimation()
        {
            this.status.selectedPage = "hideAnimation";

        }

        public NetworkLoadingNode()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }
        #endregion

        void Awake()
        {

        }

        /// <summary>
        /// Cancels the delayed show so the timer cannot fire on a disposed node.
        /// </summary>
        void OnDestroy()
        {
            FairyGUI.Timers.inst.Remove(this.ShowAnimation);
        }

        public static NetworkLoadingNode CreateInstance()
        {
            return (NetworkLoadingNode)UIPackage.CreateObject("CommonUI", "NetworkLoadingNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.status = this.GetControllerAt(0);
            this.background = (FairyGUI.GGraph)this.GetChildAt(0);
            this.animation = (FairyGUI.GMovieClip)this.GetChildAt(1);
        }
    }
}
