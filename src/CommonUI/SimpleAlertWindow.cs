namespace CommonUI
{
	/// <summary>
	/// An alert with a title, a content and one ok button. Ok closes it, then runs the ok callback
	/// once. CheckPopup false keeps the queued popups from opening after it closes (the alerts that
	/// reload the game).
	/// </summary>
	public class SimpleAlertWindow : PopupWindow<AlertPopupWindow>
	{
		private string _title;

		private string _content;

		private AlertWindowOkEvent _okEvent;

		public AlertConfirmButton ConfirmButton;

		public bool CheckPopup = true;

		public SimpleAlertWindow(string title, string content, AlertWindowOkEvent okEvent = null)
		{
			PackageName = "CommonUI";
			ResourceName = "AlertPopupWindow";
			_title = title;
			_content = content;
			_okEvent = okEvent;
		}

		protected override void OnInit()
		{
			base.OnInit();
			ConfirmButton = _mainNode.confirmButton;
			ConfirmButton.status.selectedPage = "ok";
			ConfirmButton.onClick.Add(OkEvent);
			// One button only: the alert is answered by ok.
			_mainNode.closeButton.visible = false;
			_mainNode.titleLabel.text = _title;
			_mainNode.contentLabel.text = _content;
		}

		private void OkEvent()
		{
			CloseBtnEvent();
			if (_okEvent != null)
			{
				AlertWindowOkEvent okEvent = _okEvent;
				_okEvent = null;
				okEvent();
			}
		}
	}
}
