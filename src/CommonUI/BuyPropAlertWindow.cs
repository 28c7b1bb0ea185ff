/*
 * A two-choice alert: the confirm button closes and runs the ok callback, the buy-props button
 * closes and runs the cancel callback, and the close button only closes. Each callback is cleared
 * after its call, so it runs at most once. ArenaWindow uses it to let the player start a battle
 * anyway or go to the prop shop.
 */
namespace CommonUI
{
    public class BuyPropAlertWindow : PopupWindow<AlertBuyPropNode>
    {
        private string _title;
        private string _content;

        public BuyPropAlertWindow(string title, string content, AlertWindowOkEvent okEvent = null, AlertWindowOkEvent cancelEvent = null)
        {
            PackageName = "CommonUI";
            ResourceName = "AlertBuyPropNode";
            _title = title;
            _content = content;
            _okEvent = okEvent;
            _cancelEvent = cancelEvent;
        }

        public event AlertWindowOkEvent _okEvent;
        public event AlertWindowOkEvent _cancelEvent;

        /// <summary>
        /// Reads the node on every access, so it is only usable after OnInit has the main node.
        /// </summary>
        public AlertConfirmButton ConfirmButton
        {
            get { return _mainNode.confirmButton; }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void OnInit()
        {
            base.OnInit();
            _mainNode.confirmButton.status.selectedPage = "ok";
            _mainNode.confirmButton.onClick.Add(OkEvent);
            _mainNode.closeButton.onClick.Add(CloseBtnEvent);
            _mainNode.buyPropsButton.onClick.Add(CancelEvent);
            if (_title != null)
            {
                _mainNode.title.text = _title;
            }
            if (_content != null)
            {
                _mainNode.contentLabel.text = _content;
            }
        }

        /// <summary>
        /// Like ConfirmButton, this needs the main node, so call it after the window is
        /// initialized. A null content leaves the label unchanged but still clears the stored text.
        /// </summary>
        public void SetViewContent(string content)
        {
            _content = content;
            if (_content != null)
            {
                _mainNode.contentLabel.text = _content;
            }
        }

        private void OkEvent()
        {
            CloseBtnEvent();
            if (_okEvent != null)
            {
                _okEvent();
                _okEvent = null;
            }
        }

        private void CancelEvent()
        {
            CloseBtnEvent();
            if (_cancelEvent != null)
            {
                _cancelEvent();
                _cancelEvent = null;
            }
        }
    }
}
