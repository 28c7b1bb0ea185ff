/*
 * A simple alert with a title, text, a confirm button and a close button. Confirm closes the
 * window and runs the supplied callback once; close just closes it. A null title or content leaves
 * the template's label text.
 */
namespace CommonUI
{
    public class AlertWindow : PopupWindow<AlertPopupWindow>
    {
        private string _title;
        private string _content;
        public AlertConfirmButton ConfirmButton;

        public AlertWindow(string title, string content, AlertWindowOkEvent okEvent = null)
        {
            PackageName = "CommonUI";
            ResourceName = "AlertPopupWindow";
            _title = title;
            _content = content;
            // A null content counts as not found. Every "<ENERGY>" in the text is replaced by an
            // inline image tag for the rich text label.
            int strIndex = _content != null ? _content.IndexOf("<ENERGY>") : -1;
            if (strIndex > -1)
            {
                _content = _content.Replace("<ENERGY>", "<img width=\"80\" height =\"80\" src='ui://n3jjzvw1745im'/>");
            }
            // Adding a null delegate leaves the event empty, so SureEvent then only closes the
            // window.
            _okEvent += okEvent;
        }

        public event AlertWindowOkEvent _okEvent;

        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void OnInit()
        {
            base.OnInit();
            ConfirmButton = _mainNode.confirmButton;
            ConfirmButton.status.selectedPage = "sure";
            ConfirmButton.onClick.Add(SureEvent);
            _mainNode.closeButton.onClick.Add(CloseBtnEvent);
            if (_title != null)
            {
                _mainNode.titleLabel.text = _title;
            }
            if (_content != null)
            {
                _mainNode.contentLabel.text = _content;
            }
        }

        private void SureEvent()
        {
            CloseBtnEvent();
            if (_okEvent != null)
            {
                _okEvent();
                _okEvent = null;
            }
        }
    }
}
